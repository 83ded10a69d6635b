using UnityEngine;


/// <summary>
/// Drives a one-second linear zoom: ZoomInStart and ZoomOutStart tween the same objects toward
/// opposite targets, so calling them in turn switches between the zoomed and normal views.
/// </summary>
public class ZoomControlScript : MonoBehaviour {
	public GameObject popup1;
	public GameObject zoomObject;
	public GameObject ItemsCounter;
	public GameObject BG;
	public GameObject RightCounter;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
				
	}

	public void ZoomInStart()
	{
		// Every tween here uses a time of 1 and linear easing so the pieces move in step;
		// "islocal" makes the positions relative to each object's parent.
		iTween.MoveTo (ItemsCounter.gameObject, iTween.Hash ("x", -1550, "time", 1f, "easeType", iTween.EaseType.linear, "islocal", true));
		// Scales x and y by 3 and leaves z at 1.
		iTween.ScaleTo(zoomObject.gameObject,iTween.Hash("time",1.0f, "scale",new Vector3(3f,3f,1f), "easeType", iTween.EaseType.linear));
		iTween.MoveTo (zoomObject.gameObject, iTween.Hash("position",new Vector3(-1740f,315f,0) ,"time", 1f, "easeType", iTween.EaseType.linear, "islocal", true));

		// The background gets the same 3x scale as zoomObject, so both stay in proportion.
		iTween.ScaleTo(BG.gameObject,iTween.Hash("time",1.0f, "scale",new Vector3(3f,3f,1f), "easeType", iTween.EaseType.linear));
		iTween.MoveTo (BG.gameObject, iTween.Hash("position",new Vector3(-700f,0,0) ,"time", 1f, "easeType", iTween.EaseType.linear, "islocal", true));
	}

	public void ZoomOutStart()
	{
		// Only x is tweened, so the counter's y and z stay where they are.
		iTween.MoveTo (ItemsCounter.gameObject, iTween.Hash ("x", 0, "time", 1f, "easeType", iTween.EaseType.linear, "islocal", true));
		iTween.ScaleTo(zoomObject.gameObject,iTween.Hash("time",1.0f, "scale",new Vector3(1f,1f,1f), "easeType", iTween.EaseType.linear));
		// Returns zoomObject from (-1740, 315) at scale 3 to (-595, -9) at scale 1.
		iTween.MoveTo (zoomObject.gameObject, iTween.Hash("position",new Vector3(-595f,-9f,0) ,"time", 1f, "easeType", iTween.EaseType.linear, "islocal", true));
		
		iTween.ScaleTo(BG.gameObject,iTween.Hash("time",1.0f, "scale",new Vector3(1f,1f,1f), "easeType", iTween.EaseType.linear));
		iTween.MoveTo (BG.gameObject, iTween.Hash("position",new Vector3(0f,0,0) ,"time", 1f, "easeType", iTween.EaseType.linear, "islocal", true));

		// The third child (index 2) is untagged only when RightCounter has exactly three children;
		// any other count leaves all tags as they are.
		if (RightCounter.transform.childCount == 3) {
						RightCounter.transform.GetChild (2).tag = "Untagged";
				} 
	}
}
