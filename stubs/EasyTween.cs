// Stand-in for the EasyTween plug-in: opens and closes the object it sits on.
using UnityEngine;

public class EasyTween : MonoBehaviour
{
	public void OpenCloseObjectAnimation ()
	{
		gameObject.SetActive (!gameObject.activeSelf);
	}
}
