/*
 * Moves shelf items with the pointer and snaps them back on release. BeginDrag records the start
 * position and lifts an Items1 to Items12 image into its grandparent, Drag makes it follow the
 * mouse, and EndDrag tweens it home and restores its parent. Only one image moves at a time,
 * tracked in imageToMove.
 */
using UnityEngine;

public class ItemsDrag : MonoBehaviour {

    GameObject imageToMove;
    Vector3 ItemPos;
    GameObject ParentObj;
    void Start () {
	}
	
	// Update is called once per frame
	void Update () {
	
	}
    public void BeginDrag(RectTransform image)
    {
        // Items tagged NotMove never move, and a second BeginDrag is ignored until EndDrag clears
        // imageToMove.
        if (image.gameObject.tag != "NotMove" && imageToMove == null)
        {
            ItemPos = image.transform.localPosition;
            imageToMove = image.gameObject;
            if (image.name == "Items1" || image.name == "Items2" || image.name == "Items3" || image.name == "Items4" ||
            image.name == "Items5" || image.name == "Items6" || image.name == "Items7" || image.name == "Items8" ||
            image.name == "Items9" || image.name == "Items10" || image.name == "Items11" || image.name == "Items12")
            {
                ParentObj = imageToMove.transform.parent.gameObject;
                imageToMove.transform.SetParent(image.transform.parent.parent.gameObject.transform);
            }
        }
    }
    public void Drag(RectTransform image)
    {
        if (image.tag != "NotMove")
        {
            if (imageToMove)
            { 
            // A z of 100 sets the distance from the camera used for the screen-to-world
            // conversion.
            imageToMove.transform.position = Camera.main.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, 100));
        }
        }

    }
    public void EndDrag(RectTransform image)
    {
        if (image.tag != "NotMove")
        {
            if (imageToMove != null)
            {
      
                // ItemPos is in the original parent's local space, and that parent is restored
                // below in the same call, so the local tween lands the image back in its slot.
                iTween.MoveTo(imageToMove, iTween.Hash("position", ItemPos, "time", 0.25f, "easeType", iTween.EaseType.linear, "islocal", true));
            }
        }
        if (image.name == "Items1" || image.name == "Items2" || image.name == "Items3" || image.name == "Items4" ||
          image.name == "Items5" || image.name == "Items6" || image.name == "Items7" || image.name == "Items8" ||
          image.name == "Items9" || image.name == "Items10" || image.name == "Items11" || image.name == "Items12")
        {
            if (ParentObj != null)
            {
                imageToMove.transform.SetParent(ParentObj.gameObject.transform);

            }
            ParentObj = null;
        }
        imageToMove = null;
    }
    
}
