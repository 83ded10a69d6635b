/*
 * Acts as the belt's drop trigger. When a dragged shelf item enters it and that item is the one
 * the current customer ordered, it moves a copy of the item onto the belt and then sets up the
 * next checkout step. The match compares the Items1 to Items12 name with
 * StaticVariables.RandomItem; any other item is ignored and goes back to its shelf through
 * ItemsDrag. The category's BarCode flag picks the next step: keyed entry through
 * calculationScript when the flag is 0, or the barcode scanner when it is 1.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class ItemCollideWithBelt : MonoBehaviour {

    ZoomControlScript _zoomManage;
    calculationScript _calculationScript;
    GameManageScript _game_manager;

    public Sprite[] ItemsBeltSprC1;
    public Sprite[] ItemsBeltSprC2;
    public Sprite[] ItemsBeltSprC3;
    public GameObject ItemBeltC1;
    public GameObject ItemBeltC2;
    public GameObject ItemBeltC3;
    public GameObject popup1;
    public GameObject BarCodeScanner;
    public GameObject ItemDragHint;
    public GameObject BarCodeHint;
	void Start () {
        // Writes 0 to the same BarCode key that GameManageScript.Start reads, so each load begins
        // in keyed-entry mode unless the flag is set to 1 afterwards.
        PlayerPrefs.SetInt("BarCode" + StaticVariables.CategorySelect, 0);
        _calculationScript = GameObject.FindObjectOfType<calculationScript>();
        _zoomManage = GameObject.FindObjectOfType<ZoomControlScript>();
        _game_manager = GameObject.FindObjectOfType<GameManageScript>();
    }
	
	// Update is called once per frame
	void Update () {
	
	}
    /// <summary>
    /// The iTween.Count check skips items that are still tweening, such as one sliding back to its
    /// shelf after a drop, so passing over the belt on the way home doesn't count as a delivery.
    /// </summary>
    void OnTriggerEnter2D(Collider2D collisionObject)
    {
        // Each branch accepts an item only when its number equals the order; for example, Items7
        // starts the animation only while RandomItem is 7.
        if (collisionObject.name == "Items1" && iTween.Count(collisionObject.gameObject) <= 0)
        {
            if (StaticVariables.RandomItem == 1)
            {
                StartCoroutine(ItemAnimation(collisionObject.gameObject));
            }
        }
        else if (collisionObject.name == "Items2"&& iTween.Count(collisionObject.gameObject) <= 0)
        {
            if (StaticVariables.RandomItem == 2)
            {
                StartCoroutine(ItemAnimation(collisionObject.gameObject));
            }
        }
        else if (collisionObject.name == "Items3"&& iTween.Count(collisionObject.gameObject) <= 0)
        {
            if (StaticVariables.RandomItem == 3)
            {
                StartCoroutine(ItemAnimation(collisionObject.gameObject));
            }
        }
        else if (collisionObject.name == "Items4"&& iTween.Count(collisionObject.gameObject) <= 0)
        {
            if (StaticVariables.RandomItem == 4)
            {
                StartCoroutine(ItemAnimation(collisionObject.gameObject));
            }
        }
        else if (collisionObject.name == "Items5"&& iTween.Count(collisionObject.gameObject) <= 0)
        {
            if (StaticVariables.RandomItem == 5)
            {
                StartCoroutine(ItemAnimation(collisionObject.gameObject));
            }
        }
        else if (collisionObject.name == "Items6"&& iTween.Count(collisionObject.gameObject) <= 0)
        {
            if (StaticVariables.RandomItem == 6)
            {
                StartCoroutine(ItemAnimation(collisionObject.gameObject));
            }
        }
        else if (collisionObject.name == "Items7"&& iTween.Count(collisionObject.gameObject) <= 0 )
        {
            if (StaticVariables.RandomItem == 7)
            {
                StartCoroutine(ItemAnimation(collisionObject.gameObject));
            }
        }
        else if (collisionObject.name == "Items8"&& iTween.Count(collisionObject.gameObject) <= 0)
        {
            if (StaticVariables.RandomItem == 8)
            {
                StartCoroutine(ItemAnimation(collisionObject.gameObject));
            }
        }
        else if (collisionObject.name == "Items9"&& iTween.Count(collisionObject.gameObject) <= 0)
        {
            if (StaticVariables.RandomItem == 9)
            {
                StartCoroutine(ItemAnimation(collisionObject.gameObject));
            }
        }
        else if (collisionObject.name == "Items10"&& iTween.Count(collisionObject.gameObject) <= 0)
        {
            if (StaticVariables.RandomItem == 10)
            {
                StartCoroutine(ItemAnimation(collisionObject.gameObject));
            }
        }
        else if (collisionObject.name == "Items11"&& iTween.Count(collisionObject.gameObject) <= 0)
        {
            if (StaticVariables.RandomItem == 11)
            {
                StartCoroutine(ItemAnimation(collisionObject.gameObject));
            }
        }
        else if (collisionObject.name == "Items12"&& iTween.Count(collisionObject.gameObject) <= 0)
        {
            if (StaticVariables.RandomItem == 12)
            {
                StartCoroutine(ItemAnimation(collisionObject.gameObject));
            }
        }
    }
    /// <summary>
    /// Plays the delivery onto the belt and then hands control on to keyed entry or the scanner.
    /// </summary>
    IEnumerator ItemAnimation(GameObject obj)
    {
        ItemDragHint.SetActive(false);
        // Disabling the belt's own collider blocks a second delivery for this customer until
        // GameManageScript.NewCustomerComeNow turns it back on. The shelf item's collider and
        // image go off so the item seems to leave the shelf.
        GetComponent<BoxCollider2D>().enabled = false;
        obj.GetComponent<BoxCollider2D>().enabled = false;
        obj.GetComponent<Image>().enabled = false;
        if (StaticVariables.CategorySelect == 1)
        {
            // The sprite index is RandomItem - 1, so each category's sprite array needs 12 entries
            // ordered like Items1 to Items12. The copy moves to local (-796, 345) over 0.2 s and
            // then slides along x to -210 over 0.5 s.
            ItemBeltC1.GetComponent<Image>().sprite = ItemsBeltSprC1[StaticVariables.RandomItem - 1];
            ItemBeltC1.SetActive(true);
            iTween.MoveTo(ItemBeltC1.gameObject, iTween.Hash("position", new Vector3(-796, 345f, 0), "time", 0.2f, "easeType", iTween.EaseType.linear, "islocal", true));
            yield return new WaitForSeconds(0.2f);
            iTween.MoveTo(ItemBeltC1.gameObject, iTween.Hash("x", -210, "time", 0.5f, "easeType", iTween.EaseType.linear, "islocal", true));
        }
        else if (StaticVariables.CategorySelect == 2)
        {
            ItemBeltC2.GetComponent<Image>().sprite = ItemsBeltSprC2[StaticVariables.RandomItem - 1];
            ItemBeltC2.SetActive(true);
            iTween.MoveTo(ItemBeltC2.gameObject, iTween.Hash("position", new Vector3(-796, 345f, 0), "time", 0.2f, "easeType", iTween.EaseType.linear, "islocal", true));
            yield return new WaitForSeconds(0.2f);
            iTween.MoveTo(ItemBeltC2.gameObject, iTween.Hash("x", -210, "time", 0.5f, "easeType", iTween.EaseType.linear, "islocal", true));
        }
        else if (StaticVariables.CategorySelect == 3)
        {
            ItemBeltC3.GetComponent<Image>().sprite = ItemsBeltSprC3[StaticVariables.RandomItem - 1];
            ItemBeltC3.SetActive(true);
            iTween.MoveTo(ItemBeltC3.gameObject, iTween.Hash("position", new Vector3(-796, 345f, 0), "time", 0.2f, "easeType", iTween.EaseType.linear, "islocal", true));
            yield return new WaitForSeconds(0.2f);
            iTween.MoveTo(ItemBeltC3.gameObject, iTween.Hash("x", -210, "time", 0.5f, "easeType", iTween.EaseType.linear, "islocal", true));
        }
        // The Animator runs for 0.5 s, the length of the slide. Categories other than 1 to 3 show
        // no belt copy but still reach this point.
        GetComponent<Animator>().enabled = true;
        yield return new WaitForSeconds(0.5f);
        GetComponent<Animator>().enabled = false;
        _zoomManage.ZoomInStart();
        // The popup appears only in keyed-entry mode.
        if (PlayerPrefs.GetInt("BarCode" + StaticVariables.CategorySelect) == 0)
        {
            popup1.SetActive(true);
        }
        // The shelf item is shown again about 0.7 s after the drop, while its copy stays on the
        // belt.
        obj.GetComponent<BoxCollider2D>().enabled = true;
        obj.GetComponent<Image>().enabled = true;
        if (PlayerPrefs.GetInt("BarCode" + StaticVariables.CategorySelect) == 0)
        {
            _calculationScript.ResetButtonTouch();
            _calculationScript.PlusAndClearEnable();
        }
        else if (PlayerPrefs.GetInt("BarCode" + StaticVariables.CategorySelect) == 1)
        {
            // In scanner mode the belt pauses. After a second the hint appears, and the scanner is
            // untagged and its collider enabled so scanning can begin.
            StaticVariables.PauseBelt = true;
            yield return new WaitForSeconds(1);
            BarCodeHint.SetActive(true);
            BarCodeScanner.tag = "Untagged";
            BarCodeScanner.GetComponent<BoxCollider2D>().enabled = true;
        }
    }
}
