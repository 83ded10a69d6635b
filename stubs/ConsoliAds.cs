// Stand-in for the ConsoliAds ad-mediation and analytics SDK: prints and records what is asked; no ad is shown, no reward is given.
using System.Collections.Generic;
using UnityEngine;

public class ConsoliAds
{
	public static ConsoliAds Instance = new ConsoliAds ();
	public List<string> asked = new List<string> ();

	public void ShowInterstitial (int sceneIndex)
	{
		Ask ("ShowInterstitial " + sceneIndex);
	}

	public void ShowRewardedVideo (int sceneIndex)
	{
		Ask ("ShowRewardedVideo " + sceneIndex);
	}

	public void LogScreen (string screenName)
	{
		Ask ("LogScreen " + screenName);
	}

	void Ask (string request)
	{
		asked.Add (request);
		Debug.Log ("ConsoliAds: " + request);
	}
}
