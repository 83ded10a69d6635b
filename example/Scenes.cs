// Builds the four scenes in code with what the scripts use from them, as Unity would load them from the scene files, which are not written. Art is blank.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
using UnityEngine;
using UnityEngine.UI;

public static class Scenes
{
	/// <summary>
	/// The index order is the scene index, so Build(0) is Intro and Build(3) is GamePlay;
	/// Application.LoadLevel(string) turns a name into its position here through Engine.SceneNames.
	/// </summary>
	public static readonly string[] Names = { "Intro", "Splash", "SelectionScene", "GamePlay" };

	/// <summary>
	/// Maps a name that a field or call uses to the object actually built, ignoring case, so Wire
	/// filling a field named TotalCoinsText gets TotalCoins; several keys share a target, as
	/// ItemBeltCollider and itemCollideWithBeltObj both give BeltDrop.
	/// </summary>
	static readonly Dictionary<string, string> Alias = new Dictionary<string, string> (StringComparer.OrdinalIgnoreCase) {
		{ "TotalCoinsText", "TotalCoins" }, { "BagsTopText", "TopBagsText" }, { "RobotTopText", "TopRobotsText" },
		{ "CandyTopText", "TopCandiesText" }, { "BagsTargetText", "BagsText" }, { "LevelTarget", "LevelTargetPopup" },
		{ "CustomerList", "CustomersList" }, { "CalculationObj", "belt1" }, { "GOBJ", "GameManager" },
		{ "ReturnAmountParent", "ReturnRupees" }, { "ItemBeltC1", "ItemOnBelt1" }, { "ItemBeltC2", "ItemOnBelt2" },
		{ "ItemBeltC3", "ItemOnBelt3" }, { "ItemBeltCollider", "BeltDrop" }, { "itemCollideWithBeltObj", "BeltDrop" },
		{ "BarCodeScanner", "BarCodeOff" }, { "CreditSlip2", "CashSlip2" }, { "LevelFail", "LevelFailed" },
		{ "creditCard2", "ATMCard" }, { "BarCodeMachineIcon", "BarCodeMachine" }, { "ClearButton", "ClearButtonOBj" },
		{ "TextObject", "TextObj" }, { "ReturnTextCal", "ReturnCalText" }, { "ReturnTextCalShow", "ReturnTextObj" },
		{ "ReturnTextMachine", "ReturnTextObj" }, { "ReturnTextBarCode", "ReturnBarCodeText" },
		{ "NoOfCustomersDone", "NoOfCustomersDoneText" }, { "Dollar1", "1D" }, { "Dollar2", "2D" }, { "Dollar5", "5D" },
		{ "Dollar10", "10D" }, { "Dollar20", "20D" }, { "Dollar50", "50D" }, { "Dollar100", "100D" }, { "Cent50", "50C" },
		{ "Cent25", "25C" }, { "Cent10", "10C" }, { "Cent5", "5C" }, { "Cent1", "1C" }, { "CreditCard3Pref", "CreditCard3" }
	};

	/// <summary>
	/// Holds the first object built under each name, ignoring case; Tree never overwrites an entry,
	/// so a later object of the same name is reachable only through its parent.
	/// </summary>
	static Dictionary<string, GameObject> named;
	/// <summary>
	/// Object arrays keyed by exact field name, case-sensitive unlike named, which Wire hands to
	/// GameObject[] fields.
	/// </summary>
	static Dictionary<string, GameObject[]> arrays;
	/// <summary>
	/// Every script attached through Add, in attach order; Button searches it for handlers and Wire
	/// fills its public fields.
	/// </summary>
	static List<MonoBehaviour> scripts;
	static Transform canvas;

	/// <summary>
	/// All four tables are replaced first, so no name or script from an earlier scene can be found.
	/// Any index other than 0, 1 or 2, including the -1 an unknown scene name yields, builds
	/// GamePlay.
	/// </summary>
	public static void Build (int index)
	{
		named = new Dictionary<string, GameObject> (StringComparer.OrdinalIgnoreCase);
		arrays = new Dictionary<string, GameObject[]> ();
		scripts = new List<MonoBehaviour> ();
		canvas = new GameObject ("Canvas").transform;
		if (index == 0)
			Intro ();
		else if (index == 1)
			Splash ();
		else if (index == 2)
			Selection ();
		else
			GamePlay ();
	}

	static void Intro ()
	{
		Tree (null, "IntroManager BackgroundMusic");
		Add<SplashManager> ("IntroManager");
		Add<DontDestroy> ("BackgroundMusic");
		// BackgroundMusic is lifted from the canvas to the top level, keeping its world position.
		Get ("BackgroundMusic").transform.SetParent (null);
		LoadingScreen ();
		Wire ();
	}

	static void Splash ()
	{
		Tree (null, "MenuManager FAdeObj Cafe Manager HighSchool logo moreBtn rateUsBtn PrivacyBtn RewardBtn PlayBtn");
		Add<SplashScript> ("MenuManager");
		Add<EasyTween> ("FAdeObj");
		// Each of these starts 800 units below its place with a disabled position tween; Cafe
		// instead starts at zero scale.
		foreach (string n in Split ("moreBtn rateUsBtn logo Manager HighSchool RewardBtn PrivacyBtn PlayBtn"))
			Slide (n);
		Pop ("Cafe");
		// Buttons must follow the Add calls, since each handler is looked up among the scripts
		// added so far; each entry reads object name, then handler.
		Buttons ("PlayBtn playClicked", "moreBtn MoreClicked", "rateUsBtn RateUsClicked", "PrivacyBtn PrivacyClicked", "RewardBtn WatchNowPress");
		LoadingScreen ();
		Wire ();
		Inactive ("LoadingScreen");
	}

	static void Selection ()
	{
		Tree (null, "SelectionManager FAdeObj DrinksItemCategory1 SweetsItemCategory2 SnacksItemCategory3 BackBtn TransBg"
			+ " LevelScreen{LevelCategory1 LevelCategory2 LevelCategory3 LevelBack} NotEnoughtStarsPopup{StarsText CloseButton}");
		Add<SelectionScript> ("SelectionManager");
		Add<EasyTween> ("FAdeObj");
		Slide ("LevelScreen");
		string[] categories = Split ("DrinksItemCategory1 SweetsItemCategory2 SnacksItemCategory3");
		for (int c = 1; c <= 3; c++) {
			Pop (categories [c - 1]);
			Buttons (categories [c - 1] + " CategorySelection " + c);
			GameObject[] levels = new GameObject[10];
			for (int i = 1; i <= 10; i++) {
				// Level objects are built directly, not through Tree, so none enters named; the
				// ten per category are reached only through the LevelsC arrays.
				levels [i - 1] = new GameObject ("Level" + i, Get ("LevelCategory" + c).transform);
				// The stars do go through Tree, so named keeps only the first level's Star1 to
				// Star3.
				Tree (levels [i - 1].transform, "Star1 Star2 Star3");
				foreach (Transform star in levels [i - 1].transform)
					star.gameObject.SetActive (false);
				// Every level button starts locked and, once interactable, calls GamePlayStart
				// with its number from 1 to 10.
				Button (levels [i - 1], "GamePlayStart", i).interactable = false;
			}
			arrays ["LevelsC" + c] = levels;
		}
		Buttons ("BackBtn BackButton", "LevelBack LevelBack", "CloseButton CloseButton");
		LoadingScreen ();
		Wire ();
		// These two are locked after Wire, leaving only the first category open.
		Get ("SweetsItemCategory2").GetComponent<Button> ().interactable = false;
		Get ("SnacksItemCategory3").GetComponent<Button> ().interactable = false;
		Inactive ("LevelScreen LevelCategory1 LevelCategory2 LevelCategory3 TransBg LoadingScreen NotEnoughtStarsPopup");
	}

	static void GamePlay ()
	{
		Tree (null, "BeltDrop belt1 belt2 GameManager CustomersList Items ShopperBag CustomerCollection ReturnRupees"
			+ " BottomLeft{CashSlip CashSlip2} GameObject_1{NFCMobile} CashBox{20Dollar 10Dollar 5Dollar 2Dollar 1Dollar}"
			+ " Wallet{Cash5{5} Cash10{10} Cash15{10 5} Cash20{20} Cash25{20 5} Cash30{20 10} Cash35{20 10 5} Cash40{20 20}"
			+ " Cash45{20 20 5} Cash50{20 20 10} CreditCard} ATMIcon{ATMScannerMachine{ATMCard}} NFCIcon{NFCMAchine} BarCodeMachine{BarCodeOff}"
			+ " ScreenMonitor{TextObj BillTextScreen ReturnCalText ReturnTextObj WrongAmountText ButtonDot PlusButtonObj ClearButtonOBj TotalButtonObj}"
			+ " AtmCalculator{AtmTextOBj AtmDot AtmOK AtmClear} ItemOnBelt1 ItemOnBelt2 ItemOnBelt3 LevelTimer{TimerText} Walker1 Walker2 Shine"
			+ " TopBar{TotalCoins TopBagsText TopRobotsText TopCandiesText CoinsBtn BagsTopBtn CandyTopBtn RobotTopBtn FreeCoinsBtn PauseBtn"
			+ " SettingBtn settingHomeBtn MusicBtn SoundBtn BackBtn NoOfCustomersDoneText} TransBG FAdeObj"
			+ " LevelTargetPopup{LevelNo TargetText1{CoinsTarget1 CustomerTarget1} TargetText2{CustomerTarget2 TimeAllowed}"
			+ " TargetText3{CoinsTarget3 CustomerTarget3} BagsText RobotText CandiesText BagBtn RobotPlus CandyPlus StartBtn storeBtn specialBtn}"
			+ " unlockPopup{AtmMenu{AtmIcon AtmPrice AtmBuy} BarCodeMenu{BarCodeIcon BarCodePrice BarCodeBuy} NFCMEnu{NFCIcon NFCPrice NFCBuy}"
			+ " BuyNowBtn CoinsBuyBtn NotEnoughText BuyLaterBtn}"
			+ " StorePopup{MainIcon CoinsTab PowerUpsTab MachinesTab InAppMain{Coin1 Coin2 Coin3 specialCoinsBtn}"
			+ " PowerUpMain{BagsBtn RobotBtn CandyBtn} PaymentMain{ATmBtn BarCodeBtn NFCBtn} BackButtonStore CloseButtonStore}"
			+ " SpecialPopup{SpecialBuy CloseButtonSpecial} NotEnoughObj{CloseNotEnough} SaveMePopup{GreenBar SaveBtn}"
			+ " LevelFailed{RetryBtn FailHomeBtn} LevelComplete{Star1 Star2 Star3 CoinsGotText LevelsBtn}"
			+ " PausePopup{ResumeBtn RestartBtn HomeBtn RateBtn CloseButtonPause} settingPopup{CloseButtonSetting}"
			+ " CompleteParticle{Particle1 Particle2 Particle3 Particle4}");
		// Tree splits names at whitespace, so this name is built with an underscore and renamed;
		// named still keys it as GameObject_1.
		Get ("GameObject_1").name = "GameObject 1";
		for (int i = 0; i <= 9; i++) {
			Tree (Get ("ScreenMonitor").transform, "Button" + i);
			Tree (Get ("AtmCalculator").transform, "Atm" + i);
		}
		for (int c = 1; c <= 3; c++) {
			// Counters are built directly, not through Tree, so they are entered into named by
			// hand.
			GameObject counter = new GameObject ("CounterC" + c, canvas);
			named ["CounterC" + c] = counter;
			Tree (counter.transform, "FirstShelf{Items9 Items10 Items11 Items12} SecondShelf{Items5 Items6 Items7 Items8} LastShelf{Items1 Items2 Items3 Items4}");
			// Items are picked by number from the counter's grandchildren, so ItemsC1[0] is Items1
			// on LastShelf and ItemsC1[11] is Items12 on FirstShelf; named holds only the first
			// counter's items.
			arrays ["ItemsC" + c] = Enumerable.Range (1, 12).Select (i => counter.transform.Cast<Transform> ().SelectMany (s => s.Cast<Transform> ()).First (t => t.name == "Items" + i).gameObject).ToArray ();
		}
		GameObject[] customers = new GameObject[4];
		for (int i = 0; i < 4; i++) {
			// Customers come from Engine.Prefab and are reached only through the NextCustomer
			// array.
			customers [i] = Engine.Prefab ("Customer" + (i + 1));
			customers [i].AddComponent<CharacterAnimation> ();
			customers [i].AddComponent<Button> ().interactable = false;
			Tree (customers [i].transform, "Body Patience Face Order{OrderItem} Tray{Tray1 Tray2 Tray3 Tray4 Tray5}");
			// Child indexes follow the spec order: 1 is Patience, tinted green, 3 is Order, shrunk
			// to nothing, and 4 is Tray, whose five slots are hidden.
			customers [i].transform.GetChild (1).GetComponent<Image> ().color = Color.green;
			customers [i].transform.GetChild (3).localScale = Vector3.zero;
			foreach (Transform slot in customers [i].transform.GetChild (4))
				slot.gameObject.SetActive (false);
		}
		arrays ["NextCustomer"] = customers;
		// Money prefabs go into named under their own names, so a field such as Dollar5 reaches 5D
		// through Alias. Names ending in C, the coins such as 50C, get a circle collider; notes
		// and CreditCard3 get a box.
		foreach (string money in Split ("1D 2D 5D 10D 20D 50D 100D 50C 25C 10C 5C 1C CreditCard3")) {
			named [money] = Engine.Prefab (money);
			if (money.EndsWith ("C"))
				named [money].AddComponent<CircleCollider2D> ();
			else
				named [money].AddComponent<BoxCollider2D> ();
		}
		arrays ["walletHaveDollars"] = Split ("Cash5 Cash10 Cash15 Cash20 Cash25 Cash30 Cash35 Cash40 Cash45 Cash50").Select (Get).ToArray ();
		Tree (null, "Amount5 Amount10 Amount15 Amount20 Amount25 Amount30 Amount35 Amount40 Amount45 Amount50");
		arrays ["AmountPopup"] = Enumerable.Range (1, 10).Select (i => Get ("Amount" + i * 5)).ToArray ();
		// When two scripts have a method of the same name, a button with that handler calls the
		// one added first, so the order of these Add calls matters.
		Add<ItemCollideWithBelt> ("BeltDrop");
		Add<calculationScript> ("belt1");
		Add<GameManageScript> ("GameManager");
		Add<LevelTargetScript> ("GameManager");
		Add<StoreScript> ("GameManager");
		Add<ZoomControlScript> ("GameManager");
		Add<ItemsDrag> ("GameManager");
		Add<CollisionDetection> ("ShopperBag");
		Add<ReturnAmountCollision> ("Wallet");
		Add<ScanningCollDetection> ("BarCodeOff");
		Add<LevelTimer> ("LevelTimer");
		Add<GPMoveCh1> ("Walker1");
		Add<GPMoveCh2> ("Walker2");
		Add<PowerUp> ("Shine");
		Add<EasyTween> ("FAdeObj");
		foreach (string slot in Split ("20Dollar 10Dollar 5Dollar 2Dollar 1Dollar ATMScannerMachine NFCMAchine"))
			Add<CustomerAmountCollision> (slot);
		foreach (string belt in Split ("belt1 belt2")) {
			BeltMove move = Add<BeltMove> (belt);
			move.speed = 60;
			move.resetDistance = 800;
			move.initialDistance = -800;
		}
		Buttons ("StartBtn StartButton", "BagBtn BagButtons", "RobotPlus RobotButtons", "CandyPlus CandiesButtons",
			"CloseNotEnough CloseButtonNotEnough", "storeBtn StoreButtonTarget", "specialBtn specialButtonClicked",
			"specialCoinsBtn specialButtonClicked", "BuyNowBtn BuyNow", "CoinsBuyBtn BuyCoins", "BuyLaterBtn BuyLater",
			"PauseBtn PauseButton", "SettingBtn SettingButton", "ResumeBtn ResumeButton", "RestartBtn RestartButton",
			"RetryBtn RestartButton", "HomeBtn HomeButton", "settingHomeBtn HomeButton", "FailHomeBtn HomeButton",
			"RateBtn RateUsClicked", "SoundBtn SoundButton", "MusicBtn musicButton", "CloseButtonPause CloseButton",
			"CloseButtonSetting CloseButton", "BackButtonStore BackButtonStore", "CloseButtonStore CloseButtonStore",
			"CoinsTab coinsClicked", "PowerUpsTab powerUpsClicked", "MachinesTab machinesClicked", "Coin1 coin1Clicked",
			"Coin2 coin2Clicked", "Coin3 coin3Clicked", "SpecialBuy specialOfferClicked", "CloseButtonSpecial CloseButtonSpecial",
			"BagsBtn bagClicked", "RobotBtn robotClicked", "CandyBtn candyClicked", "ATmBtn creditCardClicked",
			"BarCodeBtn barCodeClicked", "NFCBtn nfcClicked", "BagsTopBtn BagsButtonTop", "CoinsBtn CoinsButton",
			"CandyTopBtn CandyButtonTop", "RobotTopBtn RobotButtonTop", "SaveBtn SaveWithCandy", "FreeCoinsBtn FreeRewardedCoinsClick",
			"BackBtn BackButton", "LevelsBtn LevelSelectionButton", "ButtonDot dotClick",
			"PlusButtonObj PlusButton", "ClearButtonOBj ClearButton", "TotalButtonObj TotalButton", "AtmDot dotClick2",
			"AtmOK OkButton", "AtmClear ClearButton2", "ATMScannerMachine AtmMachineButton");
		// Each key passes its digit: Button7 calls button1Clicked and Atm7 calls AtmbuttonClicked,
		// each with 7 when the handler takes an int.
		for (int i = 0; i <= 9; i++)
			Buttons ("Button" + i + " button1Clicked " + i, "Atm" + i + " AtmbuttonClicked " + i);
		LoadingScreen ();
		Wire ();
		foreach (string n in Split ("Wallet CreditCard NFCMobile CashSlip CashSlip2 ShopperBag BarCodeOff BeltDrop ItemOnBelt1 ItemOnBelt2 ItemOnBelt3"))
			Get (n).AddComponent<BoxCollider2D> ();
		// Scans every scene object by name: shelf items ItemsN, wallet notes named by digits such
		// as 5 or 20, cash-box slots such as 20Dollar, and both machines get a box collider.
		foreach (GameObject g in Engine.SceneObjects ()) {
			if (Regex.IsMatch (g.name, "^(Items\\d+|\\d+|\\d+Dollar|ATMScannerMachine|NFCMAchine)$"))
				g.AddComponent<BoxCollider2D> ();
			// StartsWith also catches the plain Items root, which loses raycasts like the shelf
			// items but gets no collider.
			if (g.name.StartsWith ("Items"))
				g.GetComponent<Image> ().raycastTarget = false;
			// Digit names get NotMove, which Host.Find passes over while any other object of that
			// name matches.
			if (Regex.IsMatch (g.name, "^\\d+$"))
				g.tag = "NotMove";
		}
		foreach (string n in Split ("BarCodeOff ShopperBag Wallet"))
			Get (n).GetComponent<BoxCollider2D> ().enabled = false;
		// Star1 to Star3 resolve to the LevelComplete stars, the first built with those names in
		// this scene.
		foreach (string n in Split ("CashBox Wallet Star1 Star2 Star3"))
			Get (n).transform.localScale = Vector3.zero;
		foreach (string n in Split ("LevelTargetPopup StorePopup SpecialPopup SaveMePopup LevelFailed LevelComplete"))
			Get (n).transform.localPosition = new Vector3 (0, -800, 0);
		foreach (string n in Split ("StartBtn ButtonDot PlusButtonObj ClearButtonOBj TotalButtonObj Button0 Button1 Button2 Button3 Button4 Button5 Button6 Button7 Button8 Button9"))
			Get (n).GetComponent<Button> ().interactable = false;
		Get ("Wallet").transform.localPosition = new Vector3 (50, -50, 0);
		Get ("GreenBar").GetComponent<Image> ().fillAmount = 0;
		Get ("LevelTimer").GetComponent<Image> ().enabled = false;
		Get ("TimerText").GetComponent<Text> ().enabled = false;
		Get ("BeltDrop").GetComponent<Animator> ().enabled = false;
		foreach (Transform p in Get ("CompleteParticle").transform)
			p.gameObject.AddComponent<ParticleEmitter> ();
		// Gathers by pattern keys such as Cash5 to Cash50, Amount5 to Amount50, CounterC1 to
		// CounterC3 and ItemOnBelt1 to ItemOnBelt3, while CashBox and CashSlip don't match; names
		// never created, whether by Tree or by Wire through Get, are skipped.
		Inactive (string.Join (" ", named.Keys.Where (k => k.Contains ("Hint") || Regex.IsMatch (k, "^(popup\\d|Cash\\d+|Amount\\d+|CounterC\\d|ItemOnBelt\\d)$")))
			+ " CustomerPoint unlockPopup AtmMenu BarCodeMenu NFCMEnu ATMIcon NFCIcon ScreenMonitor BarCodeMachine CreditCard ATMCard"
			+ " NFCMobile CashSlip CashSlip2 AtmCalculator WrongAmountText NotEnoughObj specialBtn specialCoinsBtn settingHomeBtn MusicBtn"
			+ " SoundBtn PausePopup PowerUpMain PaymentMain TargetText1 TargetText2 LoadingScreen Cash1 Cash2");
	}

	/// <summary>
	/// Built in every scene before Wire, so LoadingScript's fields get filled, and the bar starts
	/// empty; Intro leaves the screen active, while the other scenes switch it off at the end.
	/// </summary>
	static void LoadingScreen ()
	{
		Tree (null, "LoadingScreen{LoadingBackground LoadingText LoadingBar}");
		Add<LoadingScript> ("LoadingScreen");
		Get ("LoadingBar").GetComponent<Image> ().fillAmount = 0;
	}

	static string[] Split (string names)
	{
		return names.Split (new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
	}

	/// <summary>
	/// Parses whitespace-separated names where {…} holds the children of the name before it: "A B{C
	/// D} E" puts A, B and E under the parent and C and D under B. A null parent means the canvas,
	/// and an unmatched } makes Pop throw on the empty stack.
	/// </summary>
	static void Tree (Transform parent, string spec)
	{
		Stack<Transform> open = new Stack<Transform> ();
		Transform current = parent ?? canvas;
		Transform last = null;
		foreach (Match m in Regex.Matches (spec, "[{}]|[^\\s{}]+")) {
			if (m.Value == "{") {
				open.Push (current);
				current = last;
			} else if (m.Value == "}") {
				current = open.Pop ();
			} else {
				last = new GameObject (m.Value, current).transform;
				if (!named.ContainsKey (m.Value))
					named [m.Value] = last.gameObject;
			}
		}
	}

	/// <summary>
	/// Applies Alias, then looks in named ignoring case; a name never built is created empty under
	/// the canvas, so Get never returns null and a misspelt field still gets an object.
	/// </summary>
	static GameObject Get (string name)
	{
		string key;
		if (Alias.TryGetValue (name, out key))
			name = key;
		if (!named.ContainsKey (name))
			named [name] = new GameObject (name, canvas);
		return named [name];
	}

	static T Add<T> (string name) where T : MonoBehaviour
	{
		T script = Get (name).AddComponent<T> ();
		scripts.Add (script);
		return script;
	}

	/// <summary>
	/// Leaves the object at the tween's start, 800 units below its place, with the tween off.
	/// </summary>
	static void Slide (string name)
	{
		TweenPosition tween = Get (name).AddComponent<TweenPosition> ();
		tween.from = new Vector3 (0, -800, 0);
		tween.enabled = false;
		Get (name).transform.localPosition = tween.from;
	}

	static void Pop (string name)
	{
		TweenScale tween = Get (name).AddComponent<TweenScale> ();
		tween.from = Vector3.zero;
		tween.enabled = false;
		Get (name).transform.localScale = Vector3.zero;
	}

	/// <summary>
	/// Unlike Get, this neither applies aliases nor creates objects: unknown names are skipped.
	/// </summary>
	static void Inactive (string names)
	{
		foreach (string n in Split (names))
			if (named.ContainsKey (n))
				named [n].SetActive (false);
	}

	/// <summary>
	/// Each line is object, handler and an optional third word, which int.Parse reads and throws on
	/// if it is not a whole number.
	/// </summary>
	static void Buttons (params string[] lines)
	{
		foreach (string line in lines) {
			string[] words = Split (line);
			Button (Get (words [0]), words [1], words.Length > 2 ? (object)int.Parse (words [2]) : null);
		}
	}

	static Button Button (GameObject g, string handler, object value)
	{
		// Takes the first script, in Add order, whose type has a public method of that name; if
		// none has one, First throws.
		MonoBehaviour script = scripts.First (s => s.GetType ().GetMethod (handler) != null);
		MethodInfo m = script.GetType ().GetMethod (handler);
		ParameterInfo[] p = m.GetParameters ();
		// At most one argument: an int parameter gets the number, or null when none was given,
		// which Invoke passes as 0; a GameObject parameter gets the button's object, and any other
		// type gets its transform.
		object[] args = p.Length == 0 ? null : new[] { p [0].ParameterType == typeof(int) ? value : p [0].ParameterType == typeof(GameObject) ? g : (object)g.transform };
		Button button = g.GetComponent<Button> ();
		// Adds to any listeners already there, and the same args array serves every click.
		button.onClick.AddListener (() => m.Invoke (script, args));
		return button;
	}

	/// <summary>
	/// Fills every public instance field still null on each added script: a GameObject by field
	/// name through Get, a GameObject[] from arrays or else an empty array, a Sprite as a blank
	/// named after the field, and a Sprite[] as twelve blanks, so a field bg gets bg1 to bg12.
	/// Fields already set and other types are left alone.
	/// </summary>
	static void Wire ()
	{
		foreach (MonoBehaviour script in scripts)
			foreach (FieldInfo f in script.GetType ().GetFields (BindingFlags.Instance | BindingFlags.Public)) {
				if (f.GetValue (script) != null)
					continue;
				if (f.FieldType == typeof(GameObject))
					f.SetValue (script, Get (f.Name));
				else if (f.FieldType == typeof(GameObject[]))
					f.SetValue (script, arrays.ContainsKey (f.Name) ? arrays [f.Name] : new GameObject[0]);
				else if (f.FieldType == typeof(Sprite))
					f.SetValue (script, new Sprite { name = f.Name });
				else if (f.FieldType == typeof(Sprite[]))
					f.SetValue (script, Enumerable.Range (1, 12).Select (i => new Sprite { name = f.Name + i }).ToArray ());
			}
	}
}
