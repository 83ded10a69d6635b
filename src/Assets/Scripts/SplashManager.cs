/*
 * Plays or pauses the object named BackgroundMusic by the saved Music flag (0 plays, 1 pauses),
 * grants 50 coins on the first run only, and loads build scene 1 after 3.5 seconds.
 */
using UnityEngine;
using System.Collections;

public class SplashManager : MonoBehaviour {
	// Use this for initialization
	void Start () {
		if(PlayerPrefs.GetInt ("Music") == 0)
		{
			GameObject.Find("BackgroundMusic").GetComponent<AudioSource>().Play();
		}
		else if(PlayerPrefs.GetInt ("Music") == 1)
		{
			GameObject.Find("BackgroundMusic").GetComponent<AudioSource>().Pause();
		}
		
		if(PlayerPrefs.GetInt("CoinsGiveOnce")==0)
		{
			PlayerPrefs.SetInt("CoinsGiveOnce",1);
			PlayerPrefs.SetInt("TotalCoins",50);
		}
		StartCoroutine(loadScene ());
	}
	IEnumerator loadScene()
	{
		yield return new WaitForSeconds(3.5f);
		Application.LoadLevel(1);
	}
	
	// Update is called once per frame
	void Update () {
	

	}
}
