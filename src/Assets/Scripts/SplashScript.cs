/*
 * Drives the title screen: a fade and a staggered slide-in of the title art and buttons, then the
 * button handlers. Play shows the loading screen and loads SelectionScene asynchronously after 1.5
 * seconds. The more, rate and privacy buttons play a sound and open a web page 0.3 seconds later.
 * An interstitial ad is requested on start and on Play, and a rewarded video from the watch
 * button.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class SplashScript : MonoBehaviour {

	public GameObject rateUsBtn;
	public GameObject moreBtn;
	public GameObject FAdeObj;
	public GameObject PlayBtn;
	public GameObject HighSchool;
	public GameObject Cafe;
	public GameObject Manager;
	public GameObject RewardBtn;
	public GameObject logo;
	public GameObject PrivacyBtn;
	public GameObject TapSound;
	public GameObject MGAndRate;
	public GameObject LoadingScreen;
	private bool CallBackBool;
	// Use this for initialization
	void Start () {

		FAdeObj.GetComponent<EasyTween>().OpenCloseObjectAnimation();
		StartCoroutine(StartAnim());
		ConsoliAds.Instance.ShowInterstitial( 0 );
	}

	/// <summary>
	/// Staggers the entrances with gaps of 0.5, 0.1, 0.3, 0.3, 0.2 and 0.2 seconds, about 1.6
	/// seconds in all, and starts the analytics session only when the play button begins moving.
	/// </summary>
	IEnumerator StartAnim()
	{
		yield return new WaitForSeconds(0.5f);
		Cafe.GetComponent<TweenScale>().PlayForward();
		yield return new WaitForSeconds(0.1f);
		Manager.GetComponent<TweenPosition>().PlayForward();
		yield return new WaitForSeconds(0.3f);
		HighSchool.GetComponent<TweenPosition>().PlayForward();
		yield return new WaitForSeconds(0.3f);
		moreBtn.GetComponent<TweenPosition>().PlayForward();
		rateUsBtn.GetComponent<TweenPosition>().PlayForward();
		logo.GetComponent<TweenPosition>().PlayForward();
		yield return new WaitForSeconds(0.2f);
		RewardBtn.GetComponent<TweenPosition>().PlayForward();
		PrivacyBtn.GetComponent<TweenPosition>().PlayForward();
		yield return new WaitForSeconds(0.2f);
		PlayBtn.GetComponent<TweenPosition>().PlayForward();
		FlurryAnalyticsCheck.StartFlurry("Splash");
	}

	// Update is called once per frame
	void Update () {
	}
	public void playClicked()
	{
		if(PlayerPrefs.GetInt("Sound")==0)
		{
			TapSound.GetComponent<AudioSource>().Play();
		}
		LoadingScreen.SetActive(true);
		StartCoroutine(LoadNewScene());
		ConsoliAds.Instance.ShowInterstitial( 1 );
	}
	/// <summary>
	/// Waits 1.5 seconds so the loading screen and tap sound show, ends the analytics session as
	/// loading begins, and yields each frame until the load is done.
	/// </summary>
	IEnumerator LoadNewScene()
	{
		yield return new WaitForSeconds(1.5f);
		AsyncOperation async=Application.LoadLevelAsync("SelectionScene");
		FlurryAnalyticsCheck.EndSessionFlurry();
		while(!async.isDone)
		{
			yield return null;
		}
	}
	public void MoreClicked()
	{
		if(PlayerPrefs.GetInt("Sound")==0)
		{
			MGAndRate.GetComponent<AudioSource>().Play();
		}
		StartCoroutine("MoreClickedDelay");
	}
	/// <summary>
	/// The 0.3 second delay gives the button sound time to play before the page opens; the rate and
	/// privacy handlers use the same delay.
	/// </summary>
	IEnumerator MoreClickedDelay()
	{
		yield return new WaitForSeconds(0.3f);
		Application.OpenURL(AdNetworkID_Android.MORE_APPS_URL);
	}
	public void RateUsClicked()
	{
		if(PlayerPrefs.GetInt("Sound")==0)
		{
			MGAndRate.GetComponent<AudioSource>().Play();
		}
		StartCoroutine("RateClickedDelay");
	}
	IEnumerator RateClickedDelay()
	{
		yield return new WaitForSeconds(0.3f);
		Application.OpenURL(AdNetworkID_Android.RateApp_URL);
	}
	public void PrivacyClicked()
	{
		if(PlayerPrefs.GetInt("Sound")==0)
		{
			MGAndRate.GetComponent<AudioSource>().Play();
		}
		StartCoroutine("PrivacyClickedDelay");
	}
	IEnumerator PrivacyClickedDelay()
	{
		yield return new WaitForSeconds(0.3f);
		Application.OpenURL("http://bellavo.com/privacy.html");
	}

	public void WatchNowPress()
	{		

		ConsoliAds.Instance.ShowRewardedVideo(3);		
	}
}
