using UnityEngine;
using Xunit;

public class PaymentTests
{
	static Game Ready (int seed)
	{
		Game g = new Game (seed);
		g.ToLevel (1, 1);
		g.StartLevel ();
		g.FillOrder ();
		return g;
	}

	static Game ReadyToPayWith (int paymentType, int level)
	{
		Game g = new Game ();
		Game.SaveAllUnlocked ();
		Game.Save ("AtmCard1", 1);
		Game.Save ("NFC1", 1);
		g.ToLevel (1, level);
		g.StartLevel ();
		StaticVariables.PaymentType = paymentType;
		g.FillOrder ();
		return g;
	}

	[Fact]
	public void CashCustomerPayingExactlyIsServed ()
	{
		Game g = Ready (4);
		Assert.Equal ("10", g.Text ("BillTextShow"));
		g.Do ("tap " + g.Customer (), "wait 3");
		Assert.Contains ("position (-200.0, 150.0, 0.0), scale (1.0, 1.0, 1.0)", g.Show ("Wallet"));
		Assert.True (g.Active ("Amount10"));
		Assert.Contains ("button off", g.Show ("TotalButtonObj"));
		g.Type ("10");
		Assert.Contains ("button on", g.Show ("TotalButtonObj"));
		g.Do ("tap TotalButtonObj", "wait 1");
		Assert.Contains ("scale (1.0, 1.0, 1.0)", g.Show ("CashBox"));
		Assert.Contains ("CustomerAmountCount10          CustomerHave10", g.Do ("drag 10 10Dollar", "wait 1"));
		Assert.True (g.Active ("CashSlip"));
		Assert.False (g.Active ("popup4"));
		g.Do ("drag CashSlip Wallet");
		Assert.Equal ("1", g.Text ("NoOfCustomersDoneText"));
		Assert.Contains ("Item Order By Customer", g.Do ("wait 7"));
		Assert.Equal (1, g.Show ("CustomersList").Split ("(Clone)").Length - 1);
	}

	[Fact]
	public void CashCustomerGetsHisChange ()
	{
		Game g = Ready (7);
		Assert.Equal ("6.5", g.Text ("BillTextShow"));
		g.Do ("tap " + g.Customer (), "wait 3");
		g.Type ("10");
		g.Do ("tap TotalButtonObj", "wait 1");
		Assert.Equal ("", g.Do ("drag 10 20Dollar", "wait 0.6"));
		Assert.Contains ("tag Untagged", g.Show ("10"));
		g.Do ("drag 10 10Dollar", "wait 1");
		Assert.False (g.Active ("CashSlip"));
		Assert.True (g.Active ("popup4"));
		Assert.Equal ("3.5", g.Text ("ReturnTextObj"));
		g.Do ("drag 5D(Clone) Wallet");
		Assert.Contains ("colour RGBA(0.686, 0.392, 0.392", g.Show ("Wallet"));
		g.Do ("wait 0.6");
		Assert.Contains ("colour RGBA(1.000, 1.000, 1.000", g.Show ("Wallet"));
		Assert.Equal ("3.5", g.Text ("ReturnTextObj"));
		g.Do ("drag 2D(Clone) Wallet", "wait 1.1");
		Assert.Equal ("1.5", g.Text ("ReturnTextObj"));
		g.Do ("drag 25C(Clone) Wallet", "wait 1.1");
		Assert.Equal ("1.25", g.Text ("ReturnTextObj"));
		g.Do ("drag 5D(Clone) Wallet", "wait 0.6");
		Assert.Equal ("1.25", g.Text ("ReturnTextObj"));
		g.Do ("drag 1D(Clone) Wallet", "wait 1.1", "drag 25C(Clone) Wallet", "wait 1");
		Assert.Equal ("0", g.Text ("ReturnTextObj"));
		Assert.False (g.Active ("popup4"));
		Assert.True (g.Active ("CashSlip"));
		g.Do ("drag CashSlip Wallet", "wait 1");
		Assert.Equal ("1", g.Text ("NoOfCustomersDoneText"));
	}

	[Fact]
	public void CustomerHoldsTheNextFiveAboveTheBill ()
	{
		Game g = Ready (6);
		Assert.Equal ("5", g.Text ("BillTextShow"));
		g.Do ("tap " + g.Customer (), "wait 3");
		Assert.True (g.Active ("Amount5") && g.Active ("Cash5"));
		g = Ready (8);
		Assert.Equal ("5.5", g.Text ("BillTextShow"));
		g.Do ("tap " + g.Customer (), "wait 3");
		Assert.True (g.Active ("Amount10") && g.Active ("Cash10"));
		Assert.False (g.Active ("Amount5"));
	}

	[Fact]
	public void CardCustomerPaysAtTheAtm ()
	{
		Game g = ReadyToPayWith (2, 3);
		Assert.True (g.Active ("popup5"));
		string bill = g.Text ("BillTextShow");
		g.Do ("tap " + g.Customer (), "wait 1.5");
		Assert.True (g.Active ("CreditCard") && g.Active ("creditCardHint"));
		g.Do ("drag CreditCard ATMScannerMachine");
		Assert.False (g.Active ("CreditCard"));
		Assert.True (g.Active ("ATMCard"));
		g.Do ("wait 2.2");
		Assert.True (g.Active ("AtmCalculator"));
		g.Type ("1", "Atm", "AtmDot");
		g.Do ("tap AtmOK");
		Assert.Equal ("Wrong Amount", g.Text ("AtmTextOBj"));
		g.Type ("9");
		g.Do ("tap AtmClear");
		Assert.Equal ("0", g.Text ("AtmTextOBj"));
		g.Type (bill, "Atm", "AtmDot");
		g.Do ("tap AtmOK", "wait 1.5");
		Assert.False (g.Active ("AtmCalculator"));
		Assert.True (g.Active ("CreditCardReturnHint"));
		g.Do ("drag CreditCard3(Clone) Wallet", "wait 1");
		Assert.True (g.Active ("CashSlip2"));
		g.Do ("drag CashSlip2 Wallet");
		Assert.Equal ("1", g.Text ("NoOfCustomersDoneText"));
		Assert.Contains ("Item Order By Customer", g.Do ("wait 7"));
	}

	[Fact]
	public void PhoneCustomerPaysAtTheNfcMachine ()
	{
		Game g = ReadyToPayWith (3, 8);
		Assert.True (g.Active ("popup6"));
		g.Do ("tap " + g.Customer (), "wait 1");
		Assert.True (g.Active ("NFCMobile") && g.Active ("nfcMobileHint"));
		g.Do ("drag NFCMobile NFCMAchine", "wait 5");
		Assert.Equal ("1", g.Text ("NoOfCustomersDoneText"));
		Assert.Contains ("Item Order By Customer", g.Do ("wait 7"));
	}
}
