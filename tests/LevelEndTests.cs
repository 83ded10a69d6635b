using UnityEngine;
using Xunit;

public class LevelEndTests
{
	static Game AtLevel (int level)
	{
		Game g = new Game ();
		Game.SaveAllUnlocked ();
		// Levels 3 to 8 are saved with 3 stars and levels 1, 2, 9 and 10 with none. Eight robots
		// let a whole level be served.
		PlayerPrefsX.SetIntArray ("Catergory1", new[] { 0, 0, 3, 3, 3, 3, 3, 3, 0, 0 });
		Game.Save ("Robot1", 8);
		Game.Save ("Candy1", 1);
		Game.Save ("NFC1", 1);
		g.ToLevel (1, level);
		g.StartLevel ();
		return g;
	}

	static void RobotAfter (Game g, float seconds)
	{
		g.Do ("wait " + seconds, "tap RobotTopBtn", "wait 7");
	}

	[Fact]
	public void LevelOnePlayedToCompleteUnlocksLevelTwo ()
	{
		Game g = new Game ();
		g.ToLevel (1, 1);
		g.StartLevel ();
		g.Serve ();
		g.Serve ();
		g.Do ("wait 3");
		Assert.Contains ("ShowInterstitial 2", ConsoliAds.Instance.asked);
		Assert.Contains ("position (0.0, 0.0, 0.0)", g.Show ("LevelComplete"));
		// Level 1 earns 50 coins and 2 stars. Two of the 5 bags are used, leaving 3.
		Assert.Equal ("50", g.Text ("CoinsGotText"));
		Assert.Contains ("scale (1.0, 1.0, 1.0)", g.Show ("Star2"));
		Assert.Contains ("scale (0.0, 0.0, 0.0)", g.Show ("Star3"));
		Assert.Equal ("2,0,0,0,0,0,0,0,0,0", PlayerPrefs.GetString ("Catergory1"));
		Assert.Equal ("1,1,0,0,0,0,0,0,0,0", PlayerPrefs.GetString ("Catergory1Unlock"));
		Assert.Equal (3, PlayerPrefs.GetInt ("Bags1"));
		Assert.Equal ("100", g.Text ("TotalCoins"));
		g.Do ("tap LevelsBtn", "wait 2", "tap DrinksItemCategory1", "wait 1.5");
		Assert.Contains ("button on", g.Show ("Level2"));
		Assert.Contains ("image LevelsClear1", g.Show ("Level1"));
		Assert.Contains ("Scene loaded: GamePlay", g.Do ("tap Level2", "wait 2.1"));
	}

	[Fact]
	public void CoinsFollowPatienceAndStarsTheShareOfCoins ()
	{
		Game g = AtLevel (2);
		RobotAfter (g, 0);
		// CustomerCoins adds up: 80 after 0 s, then +40 after 14 s, then +26 after 30 s, so 146.
		Assert.Equal (80, StaticVariables.CustomerCoins);
		RobotAfter (g, 14);
		Assert.Equal (120, StaticVariables.CustomerCoins);
		RobotAfter (g, 30);
		Assert.Equal (146, StaticVariables.CustomerCoins);
		g.Do ("wait 3");
		Assert.Contains ("position (0.0, 0.0, 0.0)", g.Show ("LevelComplete"));
		Assert.Equal (2, StaticVariables.CategoryArray1 [1]);

		g = AtLevel (1);
		RobotAfter (g, 0);
		RobotAfter (g, 0);
		// Two instant serves on level 1 give 3 stars. Two served after 37 s earn 32 coins and 1
		// star.
		Assert.Equal (3, StaticVariables.CategoryArray1 [0]);

		g = AtLevel (1);
		RobotAfter (g, 37);
		RobotAfter (g, 37);
		Assert.Equal (32, StaticVariables.CustomerCoins);
		Assert.Equal (1, StaticVariables.CategoryArray1 [0]);
	}

	[Fact]
	public void LevelFailsBelowItsCoinsTarget ()
	{
		Game g = AtLevel (2);
		RobotAfter (g, 30);
		RobotAfter (g, 30);
		// Three slow serves stay under the level 2 coins target.
		Assert.Contains ("Target Fail78", g.Do ("wait 30", "tap RobotTopBtn", "wait 7"));
		g.Do ("wait 1");
		Assert.Contains ("position (0.0, 0.0, 0.0)", g.Show ("LevelFailed"));
		Assert.Contains ("ShowInterstitial 2", ConsoliAds.Instance.asked);
		Assert.Equal (0f, Time.timeScale);
		Assert.Contains ("Scene loaded: GamePlay", g.Do ("tap RetryBtn", "wait 0.1"));
		// Retry leaves the saved stars as they were.
		Assert.Equal ("0,0,3,3,3,3,3,3,0,0", PlayerPrefs.GetString ("Catergory1"));
	}

	[Fact]
	public void LastLevelOfACategoryUnlocksTheNext ()
	{
		Game g = AtLevel (10);
		for (int i = 0; i < 8; i++)
			RobotAfter (g, 0);
		g.Do ("wait 3");
		Assert.Equal (1, PlayerPrefs.GetInt ("SecondCategory"));
		// Reset so the selection screen shows the unlock coming from this win alone.
		Game.Save ("SecondCategory", 0);
		g = AtLevel (10);
		for (int i = 0; i < 8; i++)
			RobotAfter (g, 0);
		g.Do ("tap LevelsBtn", "wait 2");
		Assert.Contains ("button on", g.Show ("SweetsItemCategory2"));
	}

	[Fact]
	public void CandyRefillsAndRobotServesOrTheStoreOpens ()
	{
		Game g = AtLevel (1);
		g.Do ("wait 10", "tap CandyTopBtn");
		Assert.Contains ("fill 1 ", g.Show ("Patience"));
		Assert.Equal ("0", g.Text ("TopCandiesText"));
		g.Do ("wait 5.1", "tap CandyTopBtn", "wait 1");
		Assert.Contains ("position (0.0, 0.0, 0.0)", g.Show ("StorePopup"));
		Assert.True (g.Active ("PowerUpMain"));
		g.Do ("tap CloseButtonStore", "wait 1");
		g.Do ("tap RobotTopBtn");
		Assert.Equal ("7", g.Text ("TopRobotsText"));
		Assert.Equal ("1", g.Text ("NoOfCustomersDoneText"));
	}

	[Fact]
	public void SaveMePopupSavesWithCandyOrLosesTheCustomer ()
	{
		Game g = AtLevel (1);
		// After 58 s the save-me popup shows and freezes time. A candy refills patience.
		g.Do ("wait 58");
		Assert.Contains ("position (0.0, 0.0, 0.0)", g.Show ("SaveMePopup"));
		Assert.Equal (0f, Time.timeScale);
		Assert.Matches ("fill 0\\.[1-9]", g.Show ("GreenBar"));
		g.Do ("tap SaveBtn");
		Assert.Contains ("fill 1 ", g.Show ("Patience"));
		g.Do ("wait 1");
		Assert.Equal (1f, Time.timeScale);
		Assert.Contains ("position (0.0, -800.0, 0.0)", g.Show ("SaveMePopup"));
		Assert.Equal (0, PlayerPrefs.GetInt ("Candy1"));
		// With no candy left, saving opens the store instead.
		g.Do ("wait 58", "tap SaveBtn", "wait 1");
		Assert.Contains ("position (0.0, 0.0, 0.0)", g.Show ("StorePopup"));
		Assert.True (StaticVariables.StoreFromSavePopup);

		g = AtLevel (1);
		// Left alone for 65 s, the customer is lost with no coins, and a new one orders.
		g.Do ("wait 65");
		Assert.Contains ("position (0.0, -800.0, 0.0)", g.Show ("SaveMePopup"));
		Assert.Equal (1, StaticVariables.CustomerDonePurchasing);
		Assert.Equal (0, StaticVariables.CustomerCoins);
		Assert.Contains ("Item Order By Customer", g.Do ("wait 5"));
	}

	[Fact]
	public void LosingCustomersFailsLevelsSixEightAndTen ()
	{
		int[] levels = { 6, 8, 10 };
		int[] losses = { 2, 2, 3 };
		for (int i = 0; i < 3; i++) {
			Game g = AtLevel (levels [i]);
			// Waits 64 s per lost customer, stopping one short of the loss that fails the level.
			for (int lost = 1; lost < losses [i]; lost++)
				g.Do ("wait 64");
			Assert.Contains ("position (0.0, -800.0, 0.0)", g.Show ("LevelFailed"));
			g.Do ("wait 64");
			Assert.Contains ("position (0.0, 0.0, 0.0)", g.Show ("LevelFailed"));
		}
	}

	[Fact]
	public void TimedLevelFailsWhenTheClockRunsOut ()
	{
		Game g = AtLevel (4);
		// Level 4 starts at 03:16. The clock stops while paused.
		Assert.Equal ("03:16", g.Text ("TimerText"));
		Assert.DoesNotContain ("hidden", g.Show ("LevelTimer"));
		g.Do ("wait 5");
		Assert.Equal ("03:11", g.Text ("TimerText"));
		g.Do ("tap PauseBtn", "wait 5", "tap ResumeBtn");
		Assert.Equal ("03:11", g.Text ("TimerText"));
		g.Do ("wait 300");
		Assert.Equal ("00:00", g.Text ("TimerText"));
		Assert.Contains ("position (0.0, 0.0, 0.0)", g.Show ("LevelFailed"));
		Assert.Equal (0f, Time.timeScale);
	}
}
