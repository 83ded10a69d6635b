/*
 * Fills the third child's Image from its current amount to full, adding 0.009 every 0.01 s, then
 * stops repeating.
 */
using UnityEngine;
using UnityEngine.UI;

public class LoadingScript : MonoBehaviour
{
	void Start ()
	{
		InvokeRepeating ("FillAmountFunction", 0f, 0.01f);
	}

	void FillAmountFunction ()
	{
		if (gameObject.transform.GetChild (2).GetComponent<Image> ().fillAmount < 1f) {
			gameObject.transform.GetChild (2).GetComponent<Image> ().fillAmount += 0.009f;
		}else {
			CancelInvoke ("FillAmountFunction");
		}
	}
	void Update ()
	{

	}
}
