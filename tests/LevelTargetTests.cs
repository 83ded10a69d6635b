using GSSAndroidInApp;
using UnityEngine;
using Xunit;

public class LevelTargetTests
{
	static Game AtLevel (int level, int coins)
	{
		Game g = new Game ();
		Game.SaveAllUnlocked ();
		Game.Save ("TotalCoins", coins);
		g.ToLevel (1, level);
		return g;
	}

	[Fact]
	public void LevelTargetShowsTheLevel ()
	{
		Game g = new Game ();
		g.ToLevel (1, 1);
		Assert.Contains ("position (0.0, 0.0, 0.0)", g.Show ("LevelTargetPopup"));
		Assert.Equal ("1", g.Text ("LevelNo"));
		// Level 1 needs 30 coins from 2 customers. It gives 5 bags, 1 robot and 1 candy.
		Assert.Equal ("30", g.Text ("CoinsTarget1"));
		Assert.Equal ("2", g.Text ("CustomerTarget1"));
		Assert.Equal ("5", g.Text ("BagsText"));
		Assert.Equal ("1", g.Text ("RobotText"));
		Assert.Equal ("1", g.Text ("CandiesText"));
		Assert.Equal ("5", g.Text ("TopBagsText"));
		Assert.Contains ("button on", g.Show ("StartBtn"));
		Assert.Contains ("image MusicOn", g.Show ("MusicBtn"));
		Assert.Contains ("image Sound_on", g.Show ("SoundBtn"));
		Assert.False (g.Active ("unlockPopup"));
	}

	[Fact]
	public void TimedLevelsShowCustomersAndMinutes ()
	{
		Game g = AtLevel (4, 0);
		Assert.True (g.Active ("TargetText2"));
		Assert.False (g.Active ("TargetText1"));
		Assert.Equal ("4", g.Text ("CustomerTarget2"));
		Assert.Equal ("3.33", g.Text ("TimeAllowed"));
	}

	[Fact]
	public void StartNeedsABagForEachCustomer ()
	{
		Game g = new Game ();
		Game.SaveAllUnlocked ();
		Game.Save ("Bags1", 1);
		Game.Save ("TotalCoins", 50);
		g.ToLevel (1, 1);
		// One bag for two customers keeps Start off. A bag costs 10 coins: 50 becomes 40.
		Assert.Contains ("button off", g.Show ("StartBtn"));
		Assert.Contains ("colour RGBA(0.392", g.Show ("BagBtn"));
		g.Do ("tap BagBtn");
		Assert.Equal ("2", g.Text ("BagsText"));
		Assert.Equal ("40", g.Text ("TotalCoins"));
		Assert.Contains ("button on", g.Show ("StartBtn"));
	}

	[Fact]
	public void PowerUpsCostCoins ()
	{
		Game g = AtLevel (1, 650);
		g.Do ("tap RobotPlus");
		Assert.Equal ("1", g.Text ("RobotText"));
		g.Do ("tap CandyPlus");
		Assert.Equal ("1", g.Text ("CandiesText"));
		// The two buys take 600 of the 650 coins. With 50 left, either buy shows NotEnoughObj and
		// spends nothing.
		Assert.Equal ("50", g.Text ("TotalCoins"));
		Assert.Equal ("1", g.Text ("TopCandiesText"));
		g.Do ("tap CandyPlus");
		Assert.True (g.Active ("NotEnoughObj"));
		g.Do ("tap CloseNotEnough", "tap RobotPlus");
		Assert.True (g.Active ("NotEnoughObj"));
		g.Do ("tap CloseNotEnough");
		Assert.Equal ("50", g.Text ("TotalCoins"));
		Assert.Equal (1, PlayerPrefs.GetInt ("Robot1"));
	}

	[Fact]
	public void UnlockPopupOffersTheMachineOfTheLevel ()
	{
		Game g = AtLevel (3, 400);
		// 400 coins cannot buy the ATM, so buying coins is offered. The target popup waits
		// off-screen.
		Assert.True (g.Active ("unlockPopup") && g.Active ("AtmMenu") && g.Active ("CoinsBuyBtn") && g.Active ("NotEnoughText"));
		Assert.False (g.Active ("AtmBuy") || g.Active ("BuyNowBtn"));
		Assert.Contains ("position (0.0, -800.0, 0.0)", g.Show ("LevelTargetPopup"));

		g = AtLevel (5, 800);
		Assert.True (g.Active ("BarCodeMenu") && g.Active ("BarCodeBuy") && g.Active ("BuyNowBtn"));

		g = AtLevel (8, 800);
		Assert.True (g.Active ("NFCMEnu") && g.Active ("CoinsBuyBtn"));
		Assert.False (g.Active ("NFCBuy") || g.Active ("BuyNowBtn"));

		g = new Game ();
		Game.SaveAllUnlocked ();
		Game.Save ("AtmCard1", 1);
		g.ToLevel (1, 3);
		Assert.False (g.Active ("unlockPopup"));
		Assert.True (g.Active ("ATMIcon"));
		Assert.Contains ("position (0.0, 0.0, 0.0)", g.Show ("LevelTargetPopup"));
	}

	[Fact]
	public void SpecialOfferButtonOnTheChosenLevel ()
	{
		Game g = new Game ();
		Game.SaveAllUnlocked ();
		// Category1Random 2 puts the special offer on level 2 only.
		Game.Save ("Category1Random", 2);
		g.ToLevel (1, 2);
		Assert.True (g.Active ("specialBtn"));
		g.Do ("tap specialBtn", "wait 1");
		Assert.Contains ("position (0.0, 0.0, 0.0)", g.Show ("SpecialPopup"));
		g.Do ("tap CloseButtonSpecial", "wait 1");
		Assert.Contains ("position (0.0, -800.0, 0.0)", g.Show ("SpecialPopup"));
		Assert.True (g.Active ("LevelTargetPopup"));

		g = new Game ();
		Game.SaveAllUnlocked ();
		Game.Save ("Category1Random", 2);
		g.ToLevel (1, 1);
		Assert.False (g.Active ("specialBtn"));
	}

	[Fact]
	public void BuyNowTakesTheCoinsAndShowsTheMachine ()
	{
		Game g = AtLevel (3, 600);
		g.Do ("tap BuyNowBtn", "wait 1");
		// ATM costs 500 (600 to 100), barcode 700 (800 to 100), NFC 1000 (1200 to 200).
		Assert.Equal ("100", g.Text ("TotalCoins"));
		Assert.Equal (1, PlayerPrefs.GetInt ("AtmCard1"));
		Assert.True (g.Active ("ATMIcon"));
		Assert.False (g.Active ("unlockPopup"));
		Assert.Contains ("position (0.0, 0.0, 0.0)", g.Show ("LevelTargetPopup"));

		g = AtLevel (5, 800);
		g.Do ("tap BuyNowBtn");
		Assert.Equal ("100", g.Text ("TotalCoins"));
		Assert.True (g.Active ("BarCodeMachine"));
		Assert.False (g.Active ("ScreenMonitor"));

		g = AtLevel (8, 1200);
		g.Do ("tap BuyNowBtn");
		Assert.Equal ("200", g.Text ("TotalCoins"));
		Assert.Equal (1, PlayerPrefs.GetInt ("NFC1"));
		Assert.True (g.Active ("NFCIcon"));
	}

	[Fact]
	public void BuyLaterAndBuyCoins ()
	{
		Game g = AtLevel (3, 0);
		g.Do ("tap BuyLaterBtn", "wait 1");
		Assert.False (g.Active ("unlockPopup"));
		Assert.Contains ("position (0.0, 0.0, 0.0)", g.Show ("LevelTargetPopup"));

		g = AtLevel (5, 300);
		g.Do ("tap CoinsBuyBtn", "wait 1");
		Assert.Contains ("position (0.0, 0.0, 0.0)", g.Show ("SpecialPopup"));
		g.Do ("tap CoinsBuyBtn", "wait 1");
		Assert.Contains ("position (0.0, 0.0, 0.0)", g.Show ("StorePopup"));
		g.Do ("tap Coin2");
		// The pack counts only once billing confirms. After that, the barcode machine can be
		// bought.
		AndroidInAppPurchases.ConfirmPending ();
		Assert.True (g.Active ("BuyNowBtn") && g.Active ("BarCodeBuy"));
		Assert.False (g.Active ("CoinsBuyBtn"));
	}

	[Fact]
	public void StoreSellsMachinesAndPowerUps ()
	{
		Game g = AtLevel (1, 610);
		g.Do ("tap storeBtn", "wait 1");
		Assert.Contains ("position (0.0, 0.0, 0.0)", g.Show ("StorePopup"));
		g.Do ("tap MachinesTab", "tap ATmBtn");
		// In the store, ATM costs 500 (610 to 110) and a bag 10 (110 to 100, 20 bags to 21).
		Assert.Equal ("110", g.Text ("TotalCoins"));
		Assert.True (g.Active ("ATMIcon"));
		g.Do ("tap NFCBtn");
		Assert.True (g.Active ("NotEnoughObj"));
		g.Do ("tap CloseNotEnough", "tap PowerUpsTab", "tap BagsBtn");
		Assert.Equal ("100", g.Text ("TotalCoins"));
		Assert.Equal ("21", g.Text ("TopBagsText"));
		Assert.Contains ("image MenuPopup2", g.Show ("MainIcon"));
		g.Do ("tap CandyBtn");
		Assert.True (g.Active ("NotEnoughObj"));
	}

	[Fact]
	public void StoreOpensFromTheTopBarAndClosingResumes ()
	{
		Game g = AtLevel (1, 100);
		g.StartLevel ();
		g.Do ("tap CoinsBtn", "wait 1");
		Assert.Contains ("position (0.0, 0.0, 0.0)", g.Show ("StorePopup"));
		Assert.True (g.Active ("InAppMain"));
		// Opening the store in play freezes time, and closing it restores it.
		Assert.Equal (0f, Time.timeScale);
		g.Do ("tap CloseButtonStore", "wait 1");
		Assert.Equal (1f, Time.timeScale);
		Assert.Contains ("position (0.0, -800.0, 0.0)", g.Show ("StorePopup"));
		g.Do ("tap BagsTopBtn", "wait 1");
		Assert.True (g.Active ("PowerUpMain"));
		Assert.False (g.Active ("InAppMain"));
	}

	[Fact]
	public void CoinPacksAreCreditedOnlyWhenTheBillingConfirms ()
	{
		Game g = AtLevel (1, 100);
		g.Do ("tap storeBtn", "wait 1");
		string[] packs = { "Coin1", "Coin2", "Coin3" };
		int[] credit = { 100, 500, 1000 };
		int coins = 100;
		for (int i = 0; i < 3; i++) {
			// Nothing is credited until the pending purchase is confirmed.
			Assert.Contains ("Billing: purchase of com.syrinia.highschool.cafe.manager." + credit [i] + "coins asked, not paid", g.Do ("tap " + packs [i], "wait 2"));
			Assert.Equal (coins.ToString (), g.Text ("TotalCoins"));
			AndroidInAppPurchases.ConfirmPending ();
			coins += credit [i];
			Assert.Equal (coins.ToString (), g.Text ("TotalCoins"));
		}
		Assert.Contains ("manager.special asked", g.Do ("tap SpecialBuy"));
		AndroidInAppPurchases.ConfirmPending ();
		// The special pack adds 700 coins and ends with 25 bags, 3 robots and 3 candies.
		Assert.Equal ((coins + 700).ToString (), g.Text ("TotalCoins"));
		Assert.Equal ("25", g.Text ("TopBagsText"));
		Assert.Equal ("3", g.Text ("TopRobotsText"));
		Assert.Equal ("3", g.Text ("TopCandiesText"));
	}
}
