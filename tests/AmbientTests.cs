using System.Globalization;
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;

public class AmbientTests
{
	static Game Playing ()
	{
		Game g = new Game ();
		g.ToLevel (1, 1);
		g.StartLevel ();
		return g;
	}

	static float X (Game g, string name)
	{
		// Takes the x of the first "position (x," in the show output. The invariant culture keeps
		// the decimal point parsing the same in any locale.
		return float.Parse (Regex.Match (g.Show (name), "position \\((-?[0-9.]+),").Groups [1].Value, CultureInfo.InvariantCulture);
	}

	[Fact]
	public void PauseResumeAndSettings ()
	{
		Game g = Playing ();
		g.Do ("tap PauseBtn", "wait 1");
		Assert.Contains ("position (0.0, 0.0, 0.0)", g.Show ("PausePopup"));
		Assert.Equal (0f, Time.timeScale);
		Assert.True (StaticVariables.PauseGamePlay && StaticVariables.PauseBelt);
		// While paused, the rate tap prints nothing. The store link appears only after resume lets
		// time run again.
		Assert.Equal ("", g.Do ("tap RateBtn", "wait 0.4"));
		g.Do ("tap ResumeBtn");
		Assert.Contains ("details?id=com.syrinia.highschool.cafe.manager", g.Do ("wait 0.4"));
		Assert.False (g.Active ("PausePopup") || g.Active ("TransBG"));
		Assert.Equal (1f, Time.timeScale);
		Assert.False (StaticVariables.PauseGamePlay);
		g.Do ("tap SettingBtn", "wait 0.3");
		Assert.Contains ("position (-10.0, -65.0, 0.0)", g.Show ("MusicBtn"));
		g.Do ("tap MusicBtn");
		Assert.Contains ("not playing", g.Show ("BackgroundMusic"));
		Assert.Contains ("image MusicOff", g.Show ("MusicBtn"));
		// A stored 1 goes with music turned off, and the same holds for sound below.
		Assert.Equal (1, PlayerPrefs.GetInt ("Music"));
		g.Do ("tap MusicBtn");
		Assert.Contains (", playing", g.Show ("BackgroundMusic"));
		g.Do ("tap SoundBtn");
		Assert.Equal (1, PlayerPrefs.GetInt ("Sound"));
		Assert.Contains ("image Sound_off", g.Show ("SoundBtn"));
		g.Do ("tap SettingBtn", "wait 0.3");
		Assert.False (g.Active ("MusicBtn") || g.Active ("settingHomeBtn"));
		g.Do ("tap PauseBtn", "wait 1", "tap CloseButtonPause", "wait 1");
		Assert.Contains ("position (0.0, -800.0, 0.0)", g.Show ("PausePopup"));
		Assert.Equal (1f, Time.timeScale);
	}

	[Fact]
	public void RestartHomeAndBackToTheLevels ()
	{
		Game g = Playing ();
		Assert.Contains ("Scene loaded: GamePlay", g.Do ("tap PauseBtn", "wait 1", "tap RestartBtn", "wait 0.1"));
		Assert.Equal (0, StaticVariables.CustomerDonePurchasing);
		g = Playing ();
		g.Do ("tap PauseBtn", "wait 1", "tap HomeBtn");
		Assert.True (g.Active ("LoadingScreen"));
		Assert.Contains ("Scene loaded: SelectionScene", g.Do ("wait 1.6"));
		g = Playing ();
		Assert.Contains ("Scene loaded: SelectionScene", g.Do ("tap BackBtn", "wait 1.6"));
		g = new Game ();
		Game.SaveAllUnlocked ();
		Game.Save ("Robot1", 2);
		g.ToLevel (1, 1);
		g.StartLevel ();
		g.Do ("tap RobotTopBtn", "wait 8", "tap RobotTopBtn", "wait 10");
		Assert.Contains ("Scene loaded: SelectionScene", g.Do ("tap LevelsBtn", "wait 1.6"));
		Assert.True (StaticVariables.LevelSelectBtnPress);
	}

	[Fact]
	public void FacesFollowPatienceUntilHome ()
	{
		Game g = Playing ();
		string customer = g.Customer ();
		Assert.Matches ("image Gameplay/CHaracter_\\d/Happy/", g.Show (customer));
		// Faces go Happy, then Normal by 25 s, then Angry by 49 s, when the patience bar turns
		// red.
		g.Do ("wait 25");
		Assert.Matches ("image Gameplay/CHaracter_\\d/Normal/", g.Show (customer));
		g.Do ("wait 24");
		Assert.Matches ("image Gameplay/CHaracter_\\d/Angry/", g.Show (customer));
		Assert.Contains ("colour RGBA(1.000, 0.000, 0.000", g.Show ("Patience"));
		// After leaving for home, the face must stay fixed even as time runs.
		g.Do ("tap SettingBtn", "wait 0.3", "tap settingHomeBtn");
		string face = Regex.Match (g.Show (customer), "image \\S+").Value;
		g.Do ("wait 1");
		Assert.Equal (face, Regex.Match (g.Show (customer), "image \\S+").Value);
	}

	[Fact]
	public void BeltsShineAndWalkersMove ()
	{
		Game g = new Game ();
		g.ToLevel (1, 1);
		Assert.Equal (0f, X (g, "belt1"));
		Assert.NotEqual (0f, X (g, "Walker1"));
		Assert.DoesNotContain ("rotation (0.0, 0.0, 0.0)", g.Show ("Shine"));
		g.StartLevel ();
		float x = X (g, "belt1");
		Assert.InRange (x, 200f, 240f);
		g.Do ("wait 1");
		// The belt moves about 60 units per second.
		Assert.InRange (X (g, "belt1") - x, 59f, 61f);
		g.Do ("wait 10");
		Assert.InRange (X (g, "belt1"), -800f, -700f);
		Assert.Contains ("scale (-1.0, 1.0, 1.0)", g.Show ("Walker1"));
		Assert.Contains ("scale (-1.0, 1.0, 1.0)", g.Show ("Walker2"));
		g.Do ("tap PauseBtn");
		x = X (g, "belt1");
		// The pause tap alone freezes the belt, with no wait needed.
		g.Do ("wait 2");
		Assert.Equal (x, X (g, "belt1"));
	}

	[Fact]
	public void ScreensAndAdsAreReported ()
	{
		Game g = new Game ();
		g.ToLevel (1, 1);
		g.Do ("tap storeBtn", "wait 4", "tap CloseButtonStore", "wait 1");
		g.StartLevel ();
		g.Do ("tap FreeCoinsBtn", "tap PauseBtn");
		// The first two interstitials come before any screen is logged. The pause tap asks for one
		// more.
		Assert.Equal (new[] { "ShowInterstitial 0", "ShowInterstitial 1", "LogScreen Splash", "LogScreen Selection", "LogScreen Category1Level1",
			"LogScreen Store", "ShowRewardedVideo 3", "ShowInterstitial 1" }, ConsoliAds.Instance.asked);
		// The platform is reset in finally so later tests still run as Android. In the editor,
		// only the two interstitials are asked for.
		try {
			Application.platform = RuntimePlatform.WindowsEditor;
			g = new Game ();
			g.ToSelection ();
			Assert.Equal (new[] { "ShowInterstitial 0", "ShowInterstitial 1" }, ConsoliAds.Instance.asked);
		} finally {
			Application.platform = RuntimePlatform.Android;
		}
	}
}
