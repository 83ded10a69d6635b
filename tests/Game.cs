using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.Loader;
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior (DisableTestParallelization = true)]

// A new game in the example host, started at the first command after the saved game is set, played through its commands, with what the game printed since the last call.
public class Game
{
	/// <summary>
	/// A second copy of the game assembly in its own load context keeps StaticVariables at its
	/// start values for resetting. Tests share these statics, so parallel runs are off.
	/// </summary>
	static readonly Type pristine = new AssemblyLoadContext (null).LoadFromAssemblyPath (typeof(StaticVariables).Assembly.Location).GetType ("StaticVariables");
	readonly StringWriter log = new StringWriter ();
	int read;
	bool started;

	public Game (int seed = 7)
	{
		PlayerPrefs.DeleteAll ();
		ConsoliAds.Instance.asked.Clear ();
		foreach (FieldInfo f in typeof(StaticVariables).GetFields (BindingFlags.Static | BindingFlags.Public)) {
			object value = pristine.GetField (f.Name).GetValue (null);
			// Arrays are cloned so a test that writes into one leaves the pristine copy unchanged.
			f.SetValue (null, value is Array ? ((Array)value).Clone () : value);
		}
		// A fixed seed makes customers and orders repeat from run to run.
		UnityEngine.Random.InitState (seed);
		Engine.Out = log;
	}

	public string Do (params string[] commands)
	{
		// The host starts at the first command, so prefs saved after the constructor are in place
		// before the game reads them.
		if (!started)
			Host.Start (null);
		started = true;
		foreach (string c in commands)
			Host.Do (c);
		// Returns only what was printed since the previous call.
		string said = log.ToString ().Substring (read);
		read = log.ToString ().Length;
		return said;
	}

	public static void Save (string key, int value)
	{
		PlayerPrefs.SetInt (key, value);
	}

	public static void SaveAllUnlocked ()
	{
		Save ("CoinsGiveOnce", 1);
		Save ("FirstTimeRun", 1);
		Save ("SecondCategory", 1);
		Save ("ThirdCategory", 1);
		for (int c = 1; c <= 3; c++) {
			PlayerPrefsX.SetIntArray ("Catergory" + c, new[] { 3, 3, 3, 3, 3, 3, 3, 3, 3, 3 });
			PlayerPrefsX.SetIntArray ("Catergory" + c + "Unlock", new[] { 1, 1, 1, 1, 1, 1, 1, 1, 1, 1 });
			Save ("FirstTimeCategory" + c, 1);
			Save ("Bags" + c, 20);
		}
	}

	public string Show (string name)
	{
		return Do ("show " + name);
	}

	public bool Active (string name)
	{
		return Show (name).Contains (": active");
	}

	public string Text (string name)
	{
		return Regex.Match (Show (name), "text \"([^\"]*)\"").Groups [1].Value;
	}

	public void ToSelection ()
	{
		Do ("wait 4", "tap PlayBtn", "wait 2");
	}

	public void ToLevel (int category, int level)
	{
		ToSelection ();
		Do ("tap " + new[] { "DrinksItemCategory1", "SweetsItemCategory2", "SnacksItemCategory3" } [category - 1], "wait 1", "tap Level" + level, "wait 3");
	}

	public void StartLevel ()
	{
		Do ("tap StartBtn", "wait 4");
	}

	public string Customer ()
	{
		return Regex.Match (Show ("CustomersList"), "Customer\\d\\(Clone\\)").Value;
	}

	public int Ordered ()
	{
		return int.Parse (Regex.Match (Show ("OrderItem"), "Item(\\d+) ").Groups [1].Value);
	}

	public string Price (int item)
	{
		string[][] lists = { StaticVariables.DrinksPriceList, StaticVariables.SweetsPriceList, StaticVariables.SnacksPriceList };
		// Item numbers start at 1, and CategorySelect picks one of the three lists.
		return lists [StaticVariables.CategorySelect - 1] [item - 1];
	}

	public void Type (string keys, string pad = "Button", string dot = "ButtonDot")
	{
		foreach (char c in keys)
			Do ("tap " + (c == '.' ? dot : pad + c));
	}

	public void Pick ()
	{
		Do ("drag Items" + Ordered () + " BeltDrop", "wait 2");
	}

	public void Ring ()
	{
		Type (Price (Ordered ()));
		Do ("tap PlusButtonObj", "wait 1");
	}

	public void Bag ()
	{
		Do ("drag ItemOnBelt" + StaticVariables.CategorySelect + " ShopperBag", "wait 3.5");
	}

	public void FillOrder ()
	{
		// Stops at 8 items or as soon as popup2, popup5 or popup6 shows.
		for (int item = 0; item < 8 && !Active ("popup2") && !Active ("popup5") && !Active ("popup6"); item++) {
			Pick ();
			Ring ();
			Bag ();
		}
	}

	public void PayCash ()
	{
		Do ("tap " + Customer (), "wait 3");
		// The first of 5, 10, …, 50 whose Amount object is active.
		int have = Enumerable.Range (1, 10).Select (i => i * 5).First (n => Active ("Amount" + n));
		Type (have.ToString ());
		Do ("tap TotalButtonObj", "wait 1");
		foreach (string note in Regex.Match (Show ("Cash" + have), "children (.*)").Groups [1].Value.Split (' '))
			Do ("drag " + note + " " + note + "Dollar", "wait 0.6");
		Do ("wait 1");
	}

	public void GiveChange ()
	{
		decimal owed = decimal.Parse (Text ("ReturnTextObj"), System.Globalization.CultureInfo.InvariantCulture);
		// Largest first, in decimal so cents add up exactly: 0.35 gives 25C then 10C.
		foreach (string coin in new[] { "100D", "50D", "20D", "10D", "5D", "2D", "1D", "50C", "25C", "10C", "5C", "1C" }) {
			decimal value = coin.EndsWith ("D") ? decimal.Parse (coin.TrimEnd ('D')) : decimal.Parse (coin.TrimEnd ('C')) / 100;
			for (; owed >= value; owed -= value)
				Do ("drag " + coin + "(Clone) Wallet", "wait 1.1");
		}
	}

	public void Serve ()
	{
		FillOrder ();
		PayCash ();
		// Change is given only when no CashSlip shows.
		if (!Active ("CashSlip"))
			GiveChange ();
		Do ("drag CashSlip Wallet", "wait 10");
	}
}
