using System.Collections.Generic;
using UnityEngine;
using Xunit;

public class CounterTests
{
	[Fact]
	public void StartBringsACustomerWithAnOrder ()
	{
		Game g = new Game ();
		g.ToLevel (1, 1);
		g.Do ("tap StartBtn");
		Assert.False (g.Active ("LevelTargetPopup") || g.Active ("TransBG"));
		string arrival = g.Do ("wait 4");
		Assert.Contains ("Payment Type::1", arrival);
		Assert.Matches ("Item Order By Customer([1-9]|1[0-2])\\b", arrival);
		Assert.Matches ("image CustomerItems/Category1/Item([1-9]|1[0-2]) ", g.Show ("OrderItem"));
		Assert.Contains ("scale (1.0, 1.0, 1.0)", g.Show ("Order"));
		Assert.True (g.Active ("ItemDragHint"));
		// Level 1 caps each customer at 2 orders.
		Assert.Equal (2, StaticVariables.restrictNoOfOrdersForCustomer);
		g.Do ("wait 3");
		// Three seconds after arrival, patience is still above 0.9.
		Assert.Matches ("fill 0\\.9[0-9]* ", g.Show ("Patience"));
	}

	[Fact]
	public void PaymentTypeFollowsTheLevelAndTheMachinesOwned ()
	{
		Game g = new Game ();
		g.ToLevel (1, 1);
		GameManageScript manager = Object.FindObjectOfType<GameManageScript> ();
		// Sets the level and draws 60 payment types. With the fixed seed, the draws repeat from
		// run to run.
		System.Func<int, HashSet<int>> draw = level => {
			StaticVariables.CurrentLevel = level;
			HashSet<int> types = new HashSet<int> ();
			for (int i = 0; i < 60; i++) {
				manager.SetPaymentTypeSelection ();
				types.Add (StaticVariables.PaymentType);
			}
			return types;
		};
		Game.Save ("AtmCard1", 1);
		Game.Save ("NFC1", 1);
		// Cards need AtmCard1 and level 7 or above. NFC needs NFC1 and level 8 or above.
		Assert.Equal (new HashSet<int> { 1 }, draw (2));
		Assert.Equal (new HashSet<int> { 1, 2 }, draw (7));
		Assert.Equal (new HashSet<int> { 1, 2, 3 }, draw (8));
		Game.Save ("NFC1", 0);
		Assert.Equal (new HashSet<int> { 1, 2 }, draw (8));
		Game.Save ("AtmCard1", 0);
		Assert.Equal (new HashSet<int> { 1 }, draw (3));
	}

	[Fact]
	public void OnlyTheOrderedItemGoesOnTheBelt ()
	{
		Game g = new Game ();
		g.ToLevel (1, 1);
		// One second after start, no customer has ordered yet, so no item can be picked.
		Assert.Contains ("can't be picked up", g.Do ("tap StartBtn", "wait 1", "drag Items1 BeltDrop"));
		g.Do ("wait 3");
		int ordered = g.Ordered ();
		// Drags the next item instead, wrapping 1 to 12: for example, 5 gives 6 and 12 gives 1. A
		// wrong item must not reach the belt.
		g.Do ("drag Items" + (ordered % 12 + 1) + " BeltDrop", "wait 1.5");
		Assert.False (g.Active ("ItemOnBelt1"));
		Assert.False (g.Active ("popup1"));
		g.Pick ();
		Assert.True (g.Active ("ItemOnBelt1"));
		Assert.Contains ("image ItemsBeltSprC1" + ordered + " ", g.Show ("ItemOnBelt1"));
		Assert.True (g.Active ("popup1"));
		Assert.Contains ("scale (3.0, 3.0, 1.0)", g.Show ("BG"));
		Assert.Contains ("collider off", g.Show ("BeltDrop"));
	}

	[Fact]
	public void RingingUpAddsThePriceInEveryCategory ()
	{
		for (int category = 1; category <= 3; category++) {
			Game g = new Game ();
			Game.SaveAllUnlocked ();
			g.ToLevel (category, 1);
			g.StartLevel ();
			g.Pick ();
			string price = g.Price (StaticVariables.RandomItem);
			Assert.True (g.Active ("HintObj"));
			g.Ring ();
			Assert.Equal (price, g.Text ("BillTextShow"));
			Assert.Equal (price, g.Text ("BillTextScreen"));
			Assert.False (g.Active ("popup1"));
			Assert.Contains ("collider on", g.Show ("ShopperBag"));
			Assert.Contains ("scale (1.0, 1.0, 1.0)", g.Show ("BG"));
			Assert.True (g.Active ("ShopperHint"));
		}
	}

	[Fact]
	public void KeypadRefusesWrongPrices ()
	{
		Game g = new Game ();
		g.ToLevel (1, 1);
		g.StartLevel ();
		g.Pick ();
		string price = g.Price (StaticVariables.RandomItem);
		// Makes the first digit wrong, using 8 only when the price itself starts with 9.
		string wrong = price [0] == '9' ? "8" : "9";
		g.Type (wrong);
		Assert.True (g.Active ("WrongAmountText"));
		g.Do ("tap PlusButtonObj");
		Assert.Contains ("collider off", g.Show ("ShopperBag"));
		g.Do ("tap ClearButtonOBj");
		Assert.False (g.Active ("WrongAmountText"));
		Assert.Equal ("0", g.Text ("TextObj"));
		// Ten times the price, with every digit right, must still be refused.
		g.Type (price + "0");
		Assert.True (g.Active ("WrongAmountText"));
		g.Do ("tap ClearButtonOBj");
		// The price with its last digit cut off is refused too, and nothing is billed.
		g.Type (price.Substring (0, price.Length - 1));
		g.Do ("tap PlusButtonObj");
		Assert.Contains ("collider off", g.Show ("ShopperBag"));
		Assert.Equal ("", g.Text ("BillTextShow"));
		g.Ring ();
		Assert.Equal (price, g.Text ("BillTextShow"));
	}

	[Fact]
	public void HintsOnlyOnTheFirstTwoLevels ()
	{
		Game g = new Game ();
		Game.SaveAllUnlocked ();
		Game.Save ("AtmCard1", 1);
		g.ToLevel (1, 3);
		g.StartLevel ();
		g.Pick ();
		Assert.False (g.Active ("HintObj"));
		// From level 3 on there is no hint, and Button5 is enabled.
		Assert.Contains ("button on", g.Show ("Button5"));
	}

	[Fact]
	public void BarcodeScannerPricesTheItem ()
	{
		Game g = new Game ();
		Game.SaveAllUnlocked ();
		// 800 coins are enough for the barcode machine offered on level 5.
		Game.Save ("TotalCoins", 800);
		g.ToLevel (1, 5);
		g.Do ("tap BuyNowBtn", "wait 1");
		g.StartLevel ();
		g.Pick ();
		Assert.False (g.Active ("popup1"));
		g.Do ("wait 1");
		Assert.True (g.Active ("BarCodeHint"));
		string price = g.Price (StaticVariables.RandomItem);
		g.Do ("drag ItemOnBelt1 BarCodeOff", "wait 1");
		Assert.Equal (price, g.Text ("ItemPriceText"));
		Assert.Equal (price, g.Text ("TotalPriceText"));
		Assert.Contains ("collider on", g.Show ("ShopperBag"));
		g.Bag ();
		Assert.True (g.Active ("Tray1"));
	}

	[Fact]
	public void BaggingFillsTheTrayThenAsksForPayment ()
	{
		Game g = new Game ();
		g.ToLevel (1, 1);
		g.StartLevel ();
		int first = g.Ordered ();
		g.Pick ();
		g.Ring ();
		g.Bag ();
		Assert.False (g.Active ("ItemOnBelt1"));
		Assert.Contains ("image ItemsTraySprC1" + first + " ", g.Show ("Tray1"));
		Assert.NotEqual (first, g.Ordered ());
		Assert.False (g.Active ("popup2"));
		Assert.Contains ("button off", g.Show (g.Customer ()));
		g.Pick ();
		g.Ring ();
		g.Bag ();
		Assert.True (g.Active ("Tray2"));
		Assert.True (g.Active ("popup2"));
		Assert.True (g.Active ("CustomerPoint"));
		Assert.Contains ("scale (0.0, 0.0, 0.0)", g.Show ("Order"));
		Assert.Contains ("button on", g.Show (g.Customer ()));
	}
}
