/*
 * Runs a checkout minigame in Unity. A keypad builds a number digit by digit, and each press is
 * checked against the expected price string so a hint marker can jump to the next correct key.
 * Matching totals move the flow from adding items, to taking the customer's cash, card or phone
 * payment, to sending the customer away. Per-customer and per-level state lives partly in private
 * fields (TotalCount, LastCount, CustomerHave, the fail and done flags) and partly in
 * StaticVariables and PlayerPrefs, which this class reads and writes throughout. CustomerCoinsGet
 * is the shared teardown for a robot-served or timed-out customer: it awards coins, resets the
 * scene props, then either asks the game manager for the next customer or decides level completion
 * or failure. Update drives the frame-counted save-me bar, and the complete and fail popups lock
 * each other out so only the first one started plays.
 */
using UnityEngine;
using System.Collections;
using System;
using System.Collections.Generic;
using UnityEngine.UI;
using UnityEngine.Advertisements;

/// <summary>
/// The main keypad and the ATM keypad share one entry buffer (TotalCount, DotUse, DotFactor,
/// TotalDigitsInput), so moving between them without a clear carries a half-typed number across.
/// </summary>
public class calculationScript : MonoBehaviour {
	public GameObject TextObj;
	//Total Amount Pressed in Keypad or Itme Cost to be[PAid

	public GameObject ReturnCalText;
	//Return Text If customer Amount is [More Than Item Price

	public GameObject ReturnTextObj;
	//Amount to be Return

	public GameObject BillTextShow;
	//Bill Text which has Bill Price in The Shopper

	public GameObject BillTextScreen;
	//Bill Text Adding Item in Bill

	public GameObject WrongAmountText;
	//WrongAmounttext if Customer presses wrong amount, This is case of CUSTOMER SAYS THE PRICE CALCULATION SCENARIO

	public GameObject[] PurchaseItem;
	//All Item Holder

	public GameObject[] NextCustomer;
	//Next Customer to be called Recursively
	public GameObject Button0, Button1, Button2, Button3, Button4,
	Button5, Button6, Button7, Button8, Button9, ButtonDot,
	PlusButtonObj, TotalCoins;
	//0 to Dot Are Buttons in Calculator for Calculation

	//Object For Mulitple Customer Handling
	private bool Customer1Purchased, Customer2Purchased, Customer3Purchased;



	public GameObject popup1;

	public GameObject ReturnBarCodeText, ReturnBarText, WrongPress;

	/// <summary>
	/// Found in Start; methods that call the game manager or zoom manager rely on Start having run
	/// and on an instance existing in the scene.
	/// </summary>
	private GameManageScript _game_manager;
	private ZoomControlScript _zoomManage;
	//Level Controll From Game Manage Script

	//Mobile Banking
	//From Call Back Timer Counts and If Customer Press Card Before It
	bool CallBackBool;
	public GameObject TransBG, TapSound,GOBJ,CandyTopSound,RobotTopSound;
	public GameObject MainIcon, CustomerList;
	public Sprite MenuPopup1, MenuPopup2, MenuPopup3;
	public GameObject RobotTopText, CandyTopText,NoOfCustomersDoneText, BarCodeScanner;
	/// <summary>
	/// Frame counter for Update's save-me bar: it climbs from 0 to 8, and on the frame after
	/// reaching 8 the bar grows by 0.05 and the counter restarts. One step therefore takes 9 frames
	/// and a full bar 20 steps, about 180 frames, whatever the time scale.
	/// </summary>
	private int HoldTime = 0;

	/// <summary>
	/// Power of ten for the next decimal digit: it starts at 1 and is multiplied by 10 before each
	/// digit typed after the dot, so the first decimal adds input/10 and the second input/100.
	/// </summary>
	private float DotFactor = 1;
	/// <summary>
	/// Number currently typed on a keypad. Example: pressing 1, dot, 5 gives 1, then 1 with a
	/// trailing dot on screen, then 1 + 5/10 = 1.5.
	/// </summary>
	private float TotalCount;
	private bool DotUse = false;
	/// <summary>
	/// Running bill: the sum of item prices accepted by PlusButton for the current customer.
	/// TotalButton, CustomerCoinsGet and the card branch of CustomerTap reset it to 0.
	/// </summary>
	private float LastCount;
	/// <summary>
	/// Count of characters typed, dot included. IsCheckInputAndSetHint uses it as the 1-based
	/// position in the expected price string.
	/// </summary>
	public int TotalDigitsInput;
	//To Track How Many Buttons the Customer is Pressing in Calculator

	public GameObject CalculatorTap, ItemsObject,TotalButtonObj,ClearButtonOBj;

	public GameObject ShopperBag,LevelComplete,LevelFail,SaveMePopup;
	public GameObject CashSlip,CashSlip2,CustomerCollection,CoinsParticle;
	public GameObject BagsTopText,BagsTargetText,CompleteParticle;
	/// <summary>
	/// Coins for the customer being closed. It is zeroed at the end of each CustomerCoinsGet, so a
	/// patience fill below 0.02 adds nothing to the saved total.
	/// </summary>
	int CoinsEarnedCustomer;
	/// <summary>
	/// Star count read by CompletePopupAnimation. It is set during the level-end check and keeps
	/// its previous value when the coin ratio is under 0.02.
	/// </summary>
	int NoOfStars;
	public GameObject CoinsGotText,ReturnAmountParent;
	//Return For Amount Bart
	float ReturnAmount;
	int ReturnCountDigit;
	public GameObject itemOnBelt1,itemOnBelt2,itemOnBelt3;
	public GameObject StarsSound,GreenBar;
	/// <summary>
	/// Set by Update when the save-me bar runs out. CustomerCoinsGet reads it to skip the coin
	/// award and bag decrement for that customer, then clears it.
	/// </summary>
	bool CustomerfailInGivenTime;
	//Customer Fail to Pay in Time
	int CustomerFail; 
	//Count how Much Customer is Fail By Time
	bool levelFailedDone;
	bool levelCompleteDone;


	/// <summary>
	/// Indexed by CurrentLevel - 1. Levels other than 4, 7 and 9 pass when CustomerCoins reaches
	/// their entry. The zero entries sit at indices 3, 6 and 8, the levels that CustomerCoinsGet
	/// judges by customers lost instead.
	/// </summary>
	public int[] CoinsTargetInLevel = new int[10]{30, 85, 100, 0, 300, 450, 0, 400, 0, 500};
	//Coins Target for container To be done with 100 percent {Free Version}
	//Cash Box Bill



	public GameObject CashBox;
	/// <summary>
	/// Next expected character after a correct keypress. It keeps its value between presses and is
	/// not updated when the press lands on the last character of the string.
	/// </summary>
	string newString;
	//Holding String if Hint Pressing Child Length
	public GameObject wallet;
	public GameObject popup2;
	public GameObject popup3;
	public GameObject popup4;
	public GameObject popup5;
	public GameObject popup6;
	public GameObject AtmScannerIcon, NFCIcon;
	public GameObject creditCard,creditCard2,nfcMobile;
	//Credit Card in Wallet, Credit Card var is For End Position




	public GameObject[] AmountPopup;
	//Amount Popup Container
	public GameObject[] walletHaveDollars;
	//Amount To Be Show in Wallet[Disappear Animation]
	private int cash;
	//Amount To Be Show in Wallet[Disappear Animation]
	public GameObject AtmTextOBj, AtmCalculator;
	public GameObject TotalPriceText, ItemPriceText;

	//Hint
	/*Note Number is HIGH THAT MEANS MORE DOWN
	 * 1,2,3 are high
	 * 4,5,6 are second line
	 * 7,8,9 are last
	 */
	public GameObject HintObj,ShopperHint, BarCodeHint, CashCollectHint, CashCollectHint2, CreditCard3Pref, CreditCardReturnHint, creditCardHint, nfcMobileHint,
	 CustomerPoint,CashReturnHint2,creditSlipHint, CashReturnHint,cashSlipHint,cashSlipHint2,LoadingScreen,FAdeObj;
	/// <summary>
	/// Note amount the customer hands over, set by ShowCustomerHave to the bill rounded up to a
	/// multiple of 5, at most 50. Once CustomerTap sets CustomerEntertained, keypad presses are
	/// checked against this value's string instead of the item price.
	/// </summary>
	float CustomerHave = 5;
	/// <summary>
	/// Cleared once the customer's cash amount is typed correctly, so PlusButton cannot add that
	/// amount as an item. TotalButton and CustomerCoinsGet set it again.
	/// </summary>
	bool plusButtonTouchEnable = true;
	// Use this for initialization
	void Start () {
		// Plays the fade-in, caches the zoom manager and game manager found in the scene, and
		// shows the saved coin total.
		FAdeObj.GetComponent<EasyTween>().OpenCloseObjectAnimation();
		_zoomManage = FindObjectOfType<ZoomControlScript> ();
		_game_manager = FindObjectOfType<GameManageScript> ();
		TotalCoins.GetComponent<Text> ().text=PlayerPrefs.GetInt ("TotalCoins").ToString();

	}
	public void FreeRewardedCoinsClick() {
		// Passes 3 to the ad service's rewarded video call; nothing in this method grants coins.
		ConsoliAds.Instance.ShowRewardedVideo (3);
	}

	//Click On SHopping Cart
	public void CandyButtonTop(GameObject obj)	{
		// Locks the pressed button for 5 seconds through buttonEnable. If a candy is left for this
		// category and a customer is waiting, one candy is spent and the front customer's second
		// child image is refilled to full and turned green. CustomerCoinsGet later pays according
		// to that image's fill. With no candy the store opens; with candy but no customer nothing
		// else happens.
		obj.GetComponent<Button>().interactable=false;
		StartCoroutine("buttonEnable",obj.gameObject);
		if(PlayerPrefs.GetInt ("Sound") == 0) {
			CandyTopSound.GetComponent<AudioSource>().Play();
		}
		if (PlayerPrefs.GetInt ("Candy" + StaticVariables.CategorySelect) > 0) {
			if (CustomerList.transform.childCount > 0) {
				PlayerPrefs.SetInt ("Candy" + StaticVariables.CategorySelect, PlayerPrefs.GetInt ("Candy" + StaticVariables.CategorySelect) - 1);

				CustomerList.transform.GetChild (0).GetChild (1).GetComponent<Image> ().fillAmount = 1;
				CustomerList.transform.GetChild (0).GetChild (1).GetComponent<Image> ().color = Color.green;
				
				CandyTopText.GetComponent<Text> ().text = PlayerPrefs.GetInt ("Candy" + StaticVariables.CategorySelect).ToString ();
			}
		} else {
			MainIcon.GetComponent<Image>().sprite=MenuPopup2;
			GOBJ.SendMessage("StoreAnim");


		}



	}
	//Click On SHopping Cart
	public void RobotButtonTop(GameObject obj) {

		// Same 5-second lock as the candy button. Spending a robot serves the front customer at
		// once: the customer timer is cancelled, CustomerCoinsGet runs the normal payout and
		// teardown, and every popup and hint is hidden.
		obj.GetComponent<Button>().interactable=false;
		StartCoroutine("buttonEnable",obj.gameObject);
		if(PlayerPrefs.GetInt ("Sound") == 0) {
			RobotTopSound.GetComponent<AudioSource>().Play();
		}
		if ((PlayerPrefs.GetInt ("Robot" + StaticVariables.CategorySelect) > 0)
			) {


			if (CustomerList.transform.childCount > 0) {
				// The count is read back from PlayerPrefs after the decrement, so the top text
				// shows the stored value.
				PlayerPrefs.SetInt ("Robot" + StaticVariables.CategorySelect, PlayerPrefs.GetInt ("Robot" + StaticVariables.CategorySelect) - 1);
				RobotTopText.GetComponent<Text> ().text = PlayerPrefs.GetInt ("Robot" + StaticVariables.CategorySelect).ToString ();



				_game_manager.CancelCustomerDuration ();
				StartCoroutine ("CustomerCoinsGet");
				popup1.SetActive(false);
				popup2.SetActive(false);
				popup3.SetActive(false);
				popup4.SetActive(false);
				popup5.SetActive(false);
				popup6.SetActive(false);
				HintObj.SetActive(false);
				ShopperHint.SetActive(false);
				BarCodeHint.SetActive(false);
				CashCollectHint2.SetActive(false);
				CashReturnHint2.SetActive(false);
				creditCardHint.SetActive(false);
				nfcMobileHint.SetActive(false);
				CreditCardReturnHint.SetActive(false);
				creditSlipHint.SetActive(false);
				CashCollectHint.SetActive(false);
				CashReturnHint.SetActive(false);
				cashSlipHint.SetActive(false);
				cashSlipHint2.SetActive(false);
				CustomerPoint.SetActive(false);
				AtmCalculator.SetActive(false);
				StartCoroutine("CalculatorDisable");
				// Counts the robot-served customer. After any timed-out customer this level, the
				// displayed count is one less than CustomerDonePurchasing.
				StaticVariables.CustomerDonePurchasing++;

				if (CustomerFail > 0) {
					int ValueCust = StaticVariables.CustomerDonePurchasing - 1;
					NoOfCustomersDoneText.GetComponent<Text> ().text = ValueCust.ToString ();
				} else {
					NoOfCustomersDoneText.GetComponent<Text> ().text = StaticVariables.CustomerDonePurchasing.ToString ();
				
				}
				BarCodeScanner.GetComponent<BoxCollider2D>().enabled=true;

			}




		} else {
            MainIcon.GetComponent<Image>().sprite = MenuPopup2;
            GOBJ.SendMessage("StoreAnim");

        }

	}
	IEnumerator CalculatorDisable() {
		yield return new WaitForSeconds (4.5f);
	}
	IEnumerator buttonEnable(GameObject obj) {
		// WaitForSeconds counts scaled time, so while Time.timeScale is 0 the button stays locked
		// until time resumes.
		yield return new WaitForSeconds (5.0f);
		obj.GetComponent<Button>().interactable=true;
	}

	public void PlusAndClearEnable(){
		ClearButtonOBj.GetComponent<Button> ().interactable = true;
		PlusButtonObj.GetComponent<Button> ().interactable = true;
	}
	/// <summary>
	/// Unlocks all eleven keypad keys. The hint marker is shown only in levels 1 and 2, and is then
	/// pointed at the first key of the expected amount.
	/// </summary>
	public void ResetButtonTouch() {
		Button0.GetComponent<Button> ().interactable = true;
		Button1.GetComponent<Button> ().interactable = true;
		Button2.GetComponent<Button> ().interactable = true;
		Button3.GetComponent<Button> ().interactable = true;
		Button4.GetComponent<Button> ().interactable = true;
		Button5.GetComponent<Button> ().interactable = true;
		Button6.GetComponent<Button> ().interactable = true;
		Button7.GetComponent<Button> ().interactable = true;
		Button8.GetComponent<Button> ().interactable = true;
		Button9.GetComponent<Button> ().interactable = true;
		ButtonDot.GetComponent<Button> ().interactable = true;

		if (StaticVariables.CurrentLevel < 3) {
			HintObj.SetActive (true);
		}

		HintPositionFindAndSet ();
	}
	/// <summary>
	/// Save-me countdown; does nothing unless the game manager's SaveMeTimerRun is set.
	/// </summary>
	void Update() {

		if (_game_manager.SaveMeTimerRun) {
			if (HoldTime <= 7) {
				HoldTime++;
			} else {
				// While the bar is below 1 it grows by 0.05 every ninth frame, counted by
				// HoldTime.
				if (GreenBar.GetComponent<Image> ().fillAmount < 1) {

					HoldTime = 0;
					GreenBar.GetComponent<Image> ().fillAmount += 0.05f;
				} else if (GreenBar.GetComponent<Image> ().fillAmount >= 1) {
					//Save me Over
					_game_manager.SaveMeTimerRun = false;
					// Full bar means the save-me chance has expired. Time resumes, the popup
					// slides down to y -800, and the timeout is counted in CustomerFail.
					Time.timeScale = 1;
					iTween.MoveTo (SaveMePopup, iTween.Hash ("position", new Vector3 (0, -800, 0),
						"time", 0.5f, "easeType", iTween.EaseType.linear, "islocal", true));

					CustomerFail++;

					// Levels 6 and 8 fail on the second timeout and level 10 on the third,
					// resetting CustomerFail. Any other timeout treats the customer as done with
					// CustomerfailInGivenTime set, so CustomerCoinsGet pays nothing and moves on.
					// Example: in level 6 the first timeout sends the customer away and the second
					// starts FailPopupAnimation.
					if (StaticVariables.CurrentLevel == 6) {
						if (CustomerFail == 2) {
							CustomerFail = 0;
							StartCoroutine ("FailPopupAnimation", LevelFail);
						} else {
							StaticVariables.CustomerDonePurchasing++;
							StartCoroutine ("CustomerCoinsGet");
							TransBG.SetActive (false);
							CustomerfailInGivenTime = true;
							GreenBar.GetComponent<Image> ().fillAmount = 0;

						}
					} else if (StaticVariables.CurrentLevel == 8) {
						if (CustomerFail == 2) {
							CustomerFail = 0;
							StartCoroutine ("FailPopupAnimation", LevelFail);
						} else {
							StaticVariables.CustomerDonePurchasing++;
							StartCoroutine ("CustomerCoinsGet");
							TransBG.SetActive (false);
							CustomerfailInGivenTime = true;
							GreenBar.GetComponent<Image> ().fillAmount = 0;

						}
					} else if (StaticVariables.CurrentLevel == 10) {
						if (CustomerFail == 3) {
							CustomerFail = 0;
							StartCoroutine ("FailPopupAnimation", LevelFail);
						} else {
							StaticVariables.CustomerDonePurchasing++;
							StartCoroutine ("CustomerCoinsGet");
							TransBG.SetActive (false);
							CustomerfailInGivenTime = true;
							GreenBar.GetComponent<Image> ().fillAmount = 0;

						}
					} else {
						// Levels not listed above never fail here; each timeout just ends the
						// customer unpaid and empties the green bar for the next save-me.
						StaticVariables.CustomerDonePurchasing++;
						StartCoroutine ("CustomerCoinsGet");
						TransBG.SetActive (false);
						CustomerfailInGivenTime = true;
						GreenBar.GetComponent<Image> ().fillAmount = 0;

					}


				}


			}

		}
	}
	//if Dot Button Triggered
	public void dotClick() {
		// Only the first dot counts. It shows a trailing dot and bumps TotalDigitsInput so the dot
		// fills one position when compared with the price string; TotalCount itself is unchanged
		// until a digit follows.
		if (PlayerPrefs.GetInt ("Sound") == 0) {
			CalculatorTap.GetComponent<AudioSource>().Play();
		}

		if (!DotUse) {
			TextObj.GetComponent<Text>().text = TotalCount.ToString ()+".";
			DotUse = true;

			TotalDigitsInput ++;

			IsCheckInputAndSetHint (".");

		}
	}

	//if Button1-9 Fired
	public void button1Clicked(int input)
	{
		if (PlayerPrefs.GetInt ("Sound") == 0) {
			CalculatorTap.GetComponent<AudioSource>().Play();
		}

		//Condition to Check that if Dot is use or Not to decide
		//this is how calculator WORKS
		if (!DotUse)
		{
			// Before a dot the value shifts one place left: pressing 1 then 2 gives 10 * 1 + 2 =
			// 12.
			int baseInDecade=10;
			
			//Formulae Which Even Mathand Cant SOlve //:P
			TotalCount=baseInDecade * TotalCount + input;
			
			//SetText
			TextObj.GetComponent<Text>().text = TotalCount.ToString();
		}
		else
		{
			//WOrk on DOT
			DotFactor = DotFactor * 10;
			// After a dot each digit adds input / DotFactor: 1, dot, 5, 2 gives 1 + 0.5 + 0.02 =
			// 1.52.
			TotalCount = input / DotFactor + TotalCount;
			//SetText
			TextObj.GetComponent<Text>().text = TotalCount.ToString();
		}
		// Counted after the value update, so IsCheckInputAndSetHint sees this press as position
		// TotalDigitsInput.
		TotalDigitsInput++;

		string s = input.ToString ();
		IsCheckInputAndSetHint (s);


	}




	/// <summary>
	/// Locks all eleven keypad keys once an amount is complete, so further digits cannot reach the
	/// checks.
	/// </summary>
	void CalculationButtonDisable() {
		Button0.GetComponent<Button> ().interactable = false;
		Button1.GetComponent<Button> ().interactable = false;
		Button2.GetComponent<Button> ().interactable = false;
		Button3.GetComponent<Button> ().interactable = false;
		Button4.GetComponent<Button> ().interactable = false;
		Button5.GetComponent<Button> ().interactable = false;
		Button6.GetComponent<Button> ().interactable = false;
		Button7.GetComponent<Button> ().interactable = false;
		Button8.GetComponent<Button> ().interactable = false;
		Button9.GetComponent<Button> ().interactable = false;
		ButtonDot.GetComponent<Button> ().interactable = false;

	}

	//Item to be Calculate Done Now
	//If Plus is TRUE
	void ItemCalculationDone()
	{
		// Runs after PlusButton accepts an item. It shows the running bill on both bill texts,
		// locks the keypad and Clear, zooms out, and turns on the shopper bag's collider.
		// ShopperHint appears through delayhint.
		BillTextShow.GetComponent<Text>().text = LastCount.ToString();
		BillTextScreen.GetComponent<Text> ().text = LastCount.ToString ();
		CalculationButtonDisable ();
		popup1.SetActive(false);
		_zoomManage.ZoomOutStart ();
		HintObj.SetActive(false);
		//Only This Time Enable Plus Button so that successfully release will be ADD 
		ShopperBag.GetComponent<BoxCollider2D> ().enabled = true;
		ClearButtonOBj.GetComponent<Button> ().interactable = false;
		StartCoroutine ("delayhint", ShopperHint);
	}
	IEnumerator delayhint( GameObject obj) {
		// ShopperHint is switched on after a zero-second WaitForSeconds rather than within the
		// calling method.
		yield return new WaitForSeconds(0.0f);
		ShopperHint.SetActive(true);
	}
	//PLUS BUTTON HAS BEEN CLICKED AND PLACE IT TO SHOPPER BAG
	public void PlusButton()
	{
		//Check if WRONG AMOUNT POP UP IS ACTIVE OR NOT
		//If Popup Active Then Don't Add To List , Because It's WRONG 
		//Not Wrong When Customer Asks You Wrong Pressing By User
		if (!WrongAmountText.activeSelf) {
			// Blocked after the customer's cash amount has been confirmed by
			// IsCheckInputAndSetHint.
			if (plusButtonTouchEnable) {
				
				// Categories 1 to 3 each use their own price table, and RandomItem is 1-based. A
				// match adds the typed value to LastCount, so a bill of 2.5 plus an item of 3
				// gives 5.5; a mismatch just re-points the hint.
				if (StaticVariables.CategorySelect == 1) {
					if (PlayerPrefs.GetInt ("Sound") == 0) {
						TapSound.GetComponent<AudioSource> ().Play ();
					}
					if (TotalCount == StaticVariables.DrinksItemsPrice [StaticVariables.RandomItem - 1]) {

						LastCount += TotalCount;
						ItemCalculationDone ();
					} else {
						HintPositionFindAndSet ();
					}


				}

				if (StaticVariables.CategorySelect == 2) {
					if (TotalCount == StaticVariables.SweetsItemsPrice [StaticVariables.RandomItem - 1]) {
						LastCount += TotalCount;
						ItemCalculationDone ();
					} else {
						HintPositionFindAndSet ();
					}

				}

				if (StaticVariables.CategorySelect == 3) {
					if (TotalCount == StaticVariables.SnacksItemsPrice [StaticVariables.RandomItem - 1]) {
						LastCount += TotalCount;
						ItemCalculationDone ();
					} else {
						HintPositionFindAndSet ();
					}
				}
				// Whether or not the price matched, the entry buffer is cleared so the next item
				// starts from 0.
				DotFactor = 1;
				TotalCount = 0;
				DotUse = false;
				TotalDigitsInput = 0;
				TextObj.GetComponent<Text>().text = TotalCount.ToString();
			}
		}

	}


	//This is shopping TOTAL BUTTON 
	public void TotalButton()
	{
		
		// Closes the cash step after the customer's note amount was typed and accepted.
		plusButtonTouchEnable = true;




		// Maps the bill to a wallet slot in steps of 5: up to 5 is slot 0, above 5 up to 10 is
		// slot 1, and so on to slot 9 at 50. For example, 12.5 gives slot 2. A bill over 50 keeps
		// slot 0. This must run before LastCount is cleared below.
		int walletPick = 0;
		int i = 0;
		if (LastCount <= 5) {
			walletPick = 0;
		} else if(LastCount <= 10) {
			walletPick = 1;
		} else if(LastCount <= 15) {
			walletPick = 2;
		} else if(LastCount <= 20) {
			walletPick = 3;
		} else if(LastCount <= 25) {
			walletPick = 4;
		} else if(LastCount <= 30) {
			walletPick = 5;
		} else if(LastCount <= 35) {
			walletPick = 6;
		} else if(LastCount <= 40) {
			walletPick = 7;
		} else if(LastCount <= 45) {
			walletPick = 8;
		} else if(LastCount <= 50) {
			walletPick = 9;
		}
		// Shows the change worked out in CustomerTap, note amount minus bill.
		ReturnTextObj.GetComponent<Text>().text=ReturnAmount.ToString();

		LastCount=0;
		TotalDigitsInput = 0;
		HintObj.SetActive(false);
		TotalButtonObj.GetComponent<Button>().interactable=false;
		ClearButtonOBj.GetComponent<Button>().interactable=false;
		StaticVariables.CustomerEntertained = false;
		iTween.ScaleTo (CashBox.gameObject, iTween.Hash ("time", 0.5f, "scale", Vector3.one));

		// Removes the tag from every note in the chosen wallet slot before the collect hint is
		// shown.
		for (i = 0; i < walletHaveDollars [walletPick].transform.childCount; i++) {
			walletHaveDollars [walletPick].transform.GetChild (i).transform.gameObject.tag = "Untagged";
		}
		CashCollectHint.SetActive (true);
		popup3.SetActive(false);
	}
	IEnumerator walletReverseAnim()
	{
		// Closing animation: steps through wallet frames 1 to 11 at 0.02 s each, then shrinks the
		// wallet to zero while moving it to (40, -40).
		yield return new WaitForSeconds(0.5f);

		wallet.GetComponent<Image>().sprite = Resources.Load<Sprite> ("Gameplay/Wallet/1");
		yield return new WaitForSeconds(0.02f);
		wallet.GetComponent<Image>().sprite = Resources.Load<Sprite> ("Gameplay/Wallet/2");
		yield return new WaitForSeconds(0.02f);
		wallet.GetComponent<Image>().sprite = Resources.Load<Sprite> ("Gameplay/Wallet/3");
		yield return new WaitForSeconds(0.02f);
		wallet.GetComponent<Image>().sprite = Resources.Load<Sprite> ("Gameplay/Wallet/4");
		yield return new WaitForSeconds(0.02f);
		wallet.GetComponent<Image>().sprite = Resources.Load<Sprite> ("Gameplay/Wallet/5");
		yield return new WaitForSeconds(0.02f);
		wallet.GetComponent<Image>().sprite = Resources.Load<Sprite> ("Gameplay/Wallet/6");
		yield return new WaitForSeconds(0.02f);
		wallet.GetComponent<Image>().sprite = Resources.Load<Sprite> ("Gameplay/Wallet/7");
		yield return new WaitForSeconds(0.02f);
		wallet.GetComponent<Image>().sprite = Resources.Load<Sprite> ("Gameplay/Wallet/8");
		yield return new WaitForSeconds(0.02f);
		wallet.GetComponent<Image>().sprite = Resources.Load<Sprite> ("Gameplay/Wallet/9");
		yield return new WaitForSeconds(0.02f);
		wallet.GetComponent<Image>().sprite = Resources.Load<Sprite> ("Gameplay/Wallet/10");
		yield return new WaitForSeconds(0.02f);
		wallet.GetComponent<Image>().sprite = Resources.Load<Sprite> ("Gameplay/Wallet/11");
		yield return new WaitForSeconds(0.02f);

		yield return new WaitForSeconds(0.3f);
		iTween.MoveTo(wallet.gameObject, iTween.Hash("position", new Vector3(40, -40, 0), "time", 0.3f,"easeType", iTween.EaseType.linear, "islocal",true));
		iTween.ScaleTo (wallet.gameObject, iTween.Hash ("time", 0.5f, "scale", new Vector3(0.0f, 0.0f, 1)));
		yield return new WaitForSeconds(3.5f);
		// After 3.5 s the wallet is parked at (50, -50), the spot it is placed at before the next
		// payment tween moves it.
		wallet.transform.localPosition=new Vector3(50,-50);
	}
	/// <summary>
	/// Returns notes to wallet slot DollarValue for the next customer. If the customer collection
	/// holds notes, they are reparented from the last child down; otherwise the slot's own notes
	/// are reset in place. In both branches the slot is deactivated, and each reset note gets local
	/// position (-4, 4), unit scale and zero rotation, with childValue counting up from index 0 of
	/// the slot.
	/// </summary>
	void ResetDollarRupees(int DollarValue) {

		int j = CustomerCollection.transform.childCount - 1;
		//Reset Customer Dollars
		if (j >= 0) {
			
			int childValue = 0;
			while (j >= 0) {
				CustomerCollection.transform.GetChild (j).transform.SetParent (walletHaveDollars [DollarValue].transform);
				walletHaveDollars [DollarValue].transform.GetChild (childValue).transform.localPosition = new Vector3 (-4, 4, 0);
				walletHaveDollars [DollarValue].transform.gameObject.SetActive (false);

				walletHaveDollars [DollarValue].transform.GetChild (childValue).transform.localScale = new Vector3 (1.0f, 1.0f, 1.0f);
				walletHaveDollars [DollarValue].transform.GetChild (childValue).transform.localRotation = Quaternion.Euler (0, 0, 0);

				j--;
				childValue++;
			}
		} else {
			int childValue = 0;
			int k = walletHaveDollars [DollarValue].transform.childCount - 1;
			while (k >= 0) {
				walletHaveDollars [DollarValue].transform.GetChild (childValue).transform.localPosition = new Vector3 (-4, 4, 0);
				walletHaveDollars [DollarValue].transform.gameObject.SetActive (false);

				walletHaveDollars [DollarValue].transform.GetChild (childValue).transform.localScale = new Vector3 (1.0f, 1.0f, 1.0f);
				walletHaveDollars [DollarValue].transform.GetChild (childValue).transform.localRotation = Quaternion.Euler (0, 0, 0);
				k--;
				childValue++;
			}
		}

	}

	IEnumerator CustomerCoinsGet() {

		// Ends the current customer; this class starts it from RobotButtonTop and from Update's
		// timeout branch.
		_zoomManage.ZoomOutStart();

		yield return new WaitForSeconds (0.2f);


		_game_manager.CancelCustomerDuration ();

		AtmCalculator.SetActive (false);
		CustomerPoint.SetActive (false);

		int x = 0;
		// Destroy takes effect at the end of the frame, so childCount stays fixed during this loop
		// and indexing by x reaches every child.
		while(x < ReturnAmountParent.transform.childCount) {
			Destroy( ReturnAmountParent.transform.GetChild(x).gameObject);
			x++;
		}
		CashSlip.SetActive (false);
		CashSlip2.SetActive (false);
		CashReturnHint.SetActive(false);
		CashReturnHint2.SetActive(false);
		cashSlipHint.SetActive(false);
		cashSlipHint2.SetActive(false);
		CashCollectHint.SetActive(false);
		CashCollectHint2.SetActive(false);
		creditSlipHint.SetActive(false);
		creditCardHint.SetActive(false);
		CreditCardReturnHint.SetActive(false);
		nfcMobileHint.SetActive(false);
		BarCodeHint.SetActive(false);
		popup1.SetActive(false);
		popup2.SetActive(false);
		popup3.SetActive(false);
		popup4.SetActive(false);
		popup5.SetActive(false);
		popup6.SetActive(false);
		HintObj.SetActive(false);
		ShopperHint.SetActive(false);
		CustomerPoint.SetActive(false);
		AtmCalculator.SetActive(false);
		// Belt items go back to their start point, hidden, with their colliders on for the next
		// customer.
		itemOnBelt1.transform.localPosition = new Vector3 (-905, 470, 0);
		itemOnBelt2.transform.localPosition = new Vector3 (-905, 470, 0);
		itemOnBelt3.transform.localPosition = new Vector3 (-905, 470, 0);
		itemOnBelt1.SetActive (false);
		itemOnBelt2.SetActive (false);
		itemOnBelt3.SetActive (false);
		itemOnBelt1.GetComponent<BoxCollider2D>().enabled=true;
		itemOnBelt2.GetComponent<BoxCollider2D>().enabled=true;
		itemOnBelt3.GetComponent<BoxCollider2D>().enabled=true;

		//Customer Late, Don't Check Timer, Just Show Customer Next Come
		if (CustomerfailInGivenTime) {
			// A timed-out customer skips the award, the bag count and the coin particles.
			CustomerfailInGivenTime = false;
		} else {
			// Pay depends on the fill of the front customer's second child image. A fill of at
			// least 0.7 earns the level's full coins, at least 0.4 half, and at least 0.02 a
			// third, using integer division. With 10 coins per customer that is 10, 5 or 3.
			if (CustomerList.transform.GetChild (0).GetChild (1).GetComponent<Image> ().fillAmount >= 0.7f) {
				CoinsEarnedCustomer = StaticVariables.CustomersCoinsInLevel [StaticVariables.CurrentLevel - 1];
				StaticVariables.CustomerCoins += CoinsEarnedCustomer;

			} else if (CustomerList.transform.GetChild (0).GetChild (1).GetComponent<Image> ().fillAmount >= 0.4f) {
				
				CoinsEarnedCustomer = StaticVariables.CustomersCoinsInLevel [StaticVariables.CurrentLevel - 1]/2;
				StaticVariables.CustomerCoins += CoinsEarnedCustomer;
			} else if (CustomerList.transform.GetChild (0).GetChild (1).GetComponent<Image> ().fillAmount >= 0.02f) {
				CoinsEarnedCustomer = StaticVariables.CustomersCoinsInLevel [StaticVariables.CurrentLevel - 1]/3;
				StaticVariables.CustomerCoins += CoinsEarnedCustomer;
			}


			//Coins Increament
			PlayerPrefs.SetInt ("TotalCoins", PlayerPrefs.GetInt ("TotalCoins") + CoinsEarnedCustomer);
			TotalCoins.GetComponent<Text> ().text = PlayerPrefs.GetInt ("TotalCoins").ToString ();
			//Level Bag Controller
			PlayerPrefs.SetInt ("Bags" + StaticVariables.CategorySelect,
				PlayerPrefs.GetInt ("Bags" + StaticVariables.CategorySelect) - 1);
			// Each paid customer uses one of the category's saved bags, and both bag texts show
			// the new value.
			BagsTopText.GetComponent<Text> ().text =
				PlayerPrefs.GetInt ("Bags" + StaticVariables.CategorySelect).ToString ();

			//Level Screen Start
			BagsTargetText.GetComponent<Text> ().text = PlayerPrefs.GetInt ("Bags" + StaticVariables.CategorySelect).ToString ();
			CoinsParticle.GetComponent<ParticleSystem> ().Play ();

			yield return new WaitForSeconds (0.5f);
		}

		// Per-customer state is reset here, and plus input and Clear are re-enabled for the next
		// customer.
		CoinsEarnedCustomer = 0;
		StaticVariables.TotalPrice=0;
		StaticVariables.CustomerAmountCount=0;
		LastCount=0;
		TotalDigitsInput = 0;
		TextObj.GetComponent<Text>().text = "0";
		StaticVariables.CustomerEntertained = false;
		plusButtonTouchEnable = true;
		ClearButtonOBj.GetComponent<Button>().interactable=true;

		yield return new WaitForSeconds (0.1f);

		// Puts the payment props back. Type 1 restores the cash slip. Type 2 restores the card
		// slip and moves the card back into the wallet at half scale. Any other type parks the
		// phone at zero scale under the object named GameObject 1.
		if (StaticVariables.PaymentType == 1) {
			CashSlip.SetActive (false);
			CashSlip.transform.SetParent (GameObject.Find ("BottomLeft").transform);
			CashSlip.transform.localScale = new Vector3 (1, 1, 1);
			iTween.Stop(CashSlip.gameObject);
			CashSlip.transform.localPosition = new Vector2 (201, -26);
			CashSlip.transform.localRotation = Quaternion.Euler (0, 0, 0);
			CashSlip.tag = "Untagged";


		} else if (StaticVariables.PaymentType == 2) {
			CashSlip2.SetActive (false);
			CashSlip2.transform.SetParent (GameObject.Find ("BottomLeft").transform);
			CashSlip2.transform.localPosition = new Vector2 (249, -132);
			CashSlip2.tag = "Untagged";
			CashSlip2.transform.localRotation = Quaternion.Euler (0, 0, 0);
			creditCard2.SetActive (false);
			creditCard.transform.SetParent (wallet.transform);
			creditCard.transform.localScale = new Vector3 (0.5f, 0.5f, 1);
			creditCard.transform.localPosition = new Vector2 (-4.9f, 27.5f);
			creditCard.transform.localRotation = Quaternion.Euler (0, 0, 0);
		} else {
			nfcMobile.transform.SetParent (GameObject.Find ("GameObject 1").transform);
			nfcMobile.transform.localScale = new Vector2 (0, 0);
			nfcMobile.transform.localPosition = new Vector2 (50, 25);
			nfcMobile.transform.localRotation = Quaternion.Euler (0, 0, 0);
		}

		StartCoroutine ("walletReverseAnim");
		if (StaticVariables.PaymentType == 1) {

			// Cash only: hides the amount popup and resets the wallet slot for the note the
			// customer gave, with 5 at index 0 up to 50 at index 9, the same mapping as
			// ShowCustomerHave.
			if (StaticVariables.CustomerHaveRupees == 5) {
				AmountPopup [0].SetActive (false);
				ResetDollarRupees (0);
			} else if (StaticVariables.CustomerHaveRupees == 10) {
				AmountPopup [1].SetActive (false);
				ResetDollarRupees (1);
			} else if (StaticVariables.CustomerHaveRupees == 15) {
				AmountPopup [2].SetActive (false);
				ResetDollarRupees (2);
			} else if (StaticVariables.CustomerHaveRupees == 20) {
				AmountPopup [3].SetActive (false);
				ResetDollarRupees (3);
			} else if (StaticVariables.CustomerHaveRupees == 25) {
				AmountPopup [4].SetActive (false);
				ResetDollarRupees (4);
			} else if (StaticVariables.CustomerHaveRupees == 30) {
				AmountPopup [5].SetActive (false);
				ResetDollarRupees (5);
			} else if (StaticVariables.CustomerHaveRupees == 35) {
				AmountPopup [6].SetActive (false);
				ResetDollarRupees (6);
			} else if (StaticVariables.CustomerHaveRupees == 40) {
				AmountPopup [7].SetActive (false);
				ResetDollarRupees (7);

			} else if (StaticVariables.CustomerHaveRupees == 45) {
				AmountPopup [8].SetActive (false);
				ResetDollarRupees (8);
			} else if (StaticVariables.CustomerHaveRupees == 50) {
				AmountPopup [9].SetActive (false);
				ResetDollarRupees (9);			
			}
			iTween.ScaleTo (CashBox.gameObject, iTween.Hash ("time", 0.5f, "scale", new Vector3(0.0f, 0.0f, 1)));
			StaticVariables.ReturnAmount=0;
			StaticVariables.AmountCalculationForCustomer=0;
		}

		yield return new WaitForSeconds (1.5f);
		// Slides the front customer off to x 850 and waits the tween's 1 second before destroying
		// it.
		iTween.MoveTo(GameObject.Find("CustomersList").transform.GetChild(0).gameObject, iTween.Hash("x", 850, "time", 1.0f, "easeType",
			iTween.EaseType.linear, "islocal",true));
		yield return new WaitForSeconds (1.0f);
		if(CustomerList.transform.GetChild(0).gameObject) {
			Destroy(CustomerList.transform.GetChild(0).gameObject);

		}
		// Removes one bought item: from the shopper bag if it holds any, otherwise from the item
		// tray.
		if(GameObject.Find("ShopperBag").transform.childCount> 0)
		{
			_game_manager.CancelCustomerDuration ();
			Destroy(GameObject.Find("ShopperBag").transform.GetChild(0).gameObject);
		}
		else if(GameObject.Find("Items").transform.childCount > 0) {
			_game_manager.CancelCustomerDuration ();
			Destroy(GameObject.Find("Items").transform.GetChild(0).gameObject);
		}


		//Calculator State Contol Value
		if (PlayerPrefs.GetInt ("BarCode" + StaticVariables.CategorySelect) == 0) {
			// Resets the counter displays for the category's mode: bar-code value 0 uses the
			// keypad total and change texts, value 1 the item and total price texts.
			TextObj.SetActive (true);
			TextObj.GetComponent<Text> ().text = "0";
			ReturnTextObj.GetComponent<Text> ().text = "0";
			BillTextShow.GetComponent<Text> ().text = "0";
			BillTextScreen.GetComponent<Text> ().text = "0";
			ReturnTextObj.SetActive (false);
			ReturnCalText.SetActive (false);


		} else if (PlayerPrefs.GetInt ("BarCode" + StaticVariables.CategorySelect) == 1) {
			TextObj.SetActive (true);
			ItemPriceText.GetComponent<Text> ().text = "0";
			TotalPriceText.GetComponent<Text> ().text = "0";
			ReturnBarCodeText.SetActive (false);
			ReturnBarText.SetActive (false);
		}
		// The level ends once the served count equals the level's customer total; until then the
		// game manager brings the next customer.
		if(StaticVariables.CustomerDonePurchasing == StaticVariables.TotalCustomersInLevel[StaticVariables.CurrentLevel-1]) {
			if(StaticVariables.CurrentLevel == 4 || StaticVariables.CurrentLevel == 7 ||
				StaticVariables.CurrentLevel == 9) {
				//Level Just Have Customer Elimination s
				//Customer max is 6
				int CustomerTreated = StaticVariables.CustomerDonePurchasing - CustomerFail;
				// Levels 4, 7 and 9 need every customer served without a timeout, and one timeout
				// fails the level. For example, 6 customers with 1 timeout gives 5 treated, not 6.
				if(CustomerTreated == StaticVariables.TotalCustomersInLevel[StaticVariables.CurrentLevel-1]) {
					Time.timeScale = 1;
					// Stars come from coins earned over coins possible. At 10 coins each for 6
					// customers (60 possible), 45 coins is 0.75 for 3 stars, 30 is 0.5 for 2, and
					// 5 is about 0.08 for 1.
					int TotalCoinsforCustomers = StaticVariables.CustomersCoinsInLevel[StaticVariables.CurrentLevel-1] * StaticVariables.TotalCustomersInLevel[StaticVariables.CurrentLevel-1];
					float ValueOfTotalCustomer = (float)StaticVariables.CustomerCoins / (float)TotalCoinsforCustomers;
					if(ValueOfTotalCustomer >= 0.7f) {
						NoOfStars = 3;
						SetStarsValues(3);
						CoinsGotText.GetComponent<Text>().text = StaticVariables.CustomerCoins.ToString();
					} else if(ValueOfTotalCustomer >= 0.4f) {
						NoOfStars = 2;
						SetStarsValues(2);
						CoinsGotText.GetComponent<Text>().text = StaticVariables.CustomerCoins.ToString();
					} else if(ValueOfTotalCustomer >= 0.02f) {
						NoOfStars = 1;
						SetStarsValues(1);
						CoinsGotText.GetComponent<Text>().text = StaticVariables.CustomerCoins.ToString();
					}
					yield return new WaitForSeconds(0.2f);
					// The star record and unlock are saved before the completion popup starts.
					UnlockLevels();
					//Level Cleared Particle
					CompleteParticle.transform.GetChild(0).GetComponent<ParticleEmitter>().emit = true;
					CompleteParticle.transform.GetChild(1).GetComponent<ParticleEmitter>().emit = true;
					CompleteParticle.transform.GetChild(2).GetComponent<ParticleEmitter>().emit = true;
					CompleteParticle.transform.GetChild(3).GetComponent<ParticleEmitter>().emit = true;
					StartCoroutine ("CompletePopupAnimation", LevelComplete);
					
					
				} else {
					StartCoroutine ("FailPopupAnimation", LevelFail);


				}

			} else {
			// Other levels pass on reaching the coin target, for example 85 for level 2, and use
			// the same star ratio as above.
			if (StaticVariables.CustomerCoins >= CoinsTargetInLevel [StaticVariables.CurrentLevel - 1])
			{
				//Level PAss Controller
				Time.timeScale = 1;

				int TotalCoinsforCustomers = StaticVariables.CustomersCoinsInLevel [StaticVariables.CurrentLevel - 1] * StaticVariables.TotalCustomersInLevel [StaticVariables.CurrentLevel - 1];

				float ValueOfTotalCustomer = (float)StaticVariables.CustomerCoins / (float)TotalCoinsforCustomers;
				if (ValueOfTotalCustomer >= 0.7f) {
					NoOfStars = 3;
					SetStarsValues (3);
					CoinsGotText.GetComponent<Text>().text = StaticVariables.CustomerCoins.ToString();
				} else if (ValueOfTotalCustomer >= 0.4f) {
					NoOfStars = 2;
					SetStarsValues (2);
					CoinsGotText.GetComponent<Text>().text = StaticVariables.CustomerCoins.ToString();
				} else if (ValueOfTotalCustomer >= 0.02f) {
					NoOfStars = 1;
					SetStarsValues (1);
					CoinsGotText.GetComponent<Text>().text = StaticVariables.CustomerCoins.ToString();
				}
				yield return new WaitForSeconds(0.2f);
				UnlockLevels ();
				//Level Cleared Particle
				CompleteParticle.transform.GetChild (0).GetComponent<ParticleEmitter> ().emit = true;
				CompleteParticle.transform.GetChild (1).GetComponent<ParticleEmitter> ().emit = true;
				CompleteParticle.transform.GetChild (2).GetComponent<ParticleEmitter> ().emit = true;
				CompleteParticle.transform.GetChild (3).GetComponent<ParticleEmitter> ().emit = true;
				StartCoroutine ("CompletePopupAnimation", LevelComplete);

			} else {
                print("Target Fail"+StaticVariables.CustomerCoins);

				//Level Fail Check in this level
				StartCoroutine ("FailPopupAnimation", LevelFail);
			}

		}
		} else {
			_game_manager.NextCustomerCall ();
		}

	}
	/// <summary>
	/// Stores the level's stars for categories 1 to 5 only when they beat the saved value, so a
	/// weaker replay leaves the record alone. The whole array is then written with PlayerPrefsX
	/// under the category's key.
	/// </summary>
	void SetStarsValues(int StarsValue) {

		if (StaticVariables.CategorySelect == 1) {
			if (StaticVariables.CategoryArray1 [StaticVariables.CurrentLevel - 1] < StarsValue) {
				StaticVariables.CategoryArray1 [StaticVariables.CurrentLevel - 1] = StarsValue;
				PlayerPrefsX.SetIntArray ("Catergory1", StaticVariables.CategoryArray1); //Save Stars

			}
		} else if(StaticVariables.CategorySelect == 2) {
			if (StaticVariables.CategoryArray2 [StaticVariables.CurrentLevel - 1] < StarsValue) {
				StaticVariables.CategoryArray2 [StaticVariables.CurrentLevel - 1] = StarsValue;
				PlayerPrefsX.SetIntArray ("Catergory2", StaticVariables.CategoryArray2); //Save Stars

			}
		}else if(StaticVariables.CategorySelect == 3) {
			if (StaticVariables.CategoryArray3 [StaticVariables.CurrentLevel - 1] < StarsValue) {
				StaticVariables.CategoryArray3 [StaticVariables.CurrentLevel - 1] = StarsValue;
				PlayerPrefsX.SetIntArray ("Catergory3", StaticVariables.CategoryArray3); //Save Stars

			}
		}else if(StaticVariables.CategorySelect == 4) {
			if (StaticVariables.CategoryArray4 [StaticVariables.CurrentLevel - 1] < StarsValue) {
				StaticVariables.CategoryArray4 [StaticVariables.CurrentLevel - 1] = StarsValue;
				PlayerPrefsX.SetIntArray ("Catergory4", StaticVariables.CategoryArray4); //Save Stars

			}

		}else if(StaticVariables.CategorySelect == 5) {
			if (StaticVariables.CategoryArray5 [StaticVariables.CurrentLevel - 1] < StarsValue) {
				StaticVariables.CategoryArray5 [StaticVariables.CurrentLevel - 1] = StarsValue;
				PlayerPrefsX.SetIntArray ("Catergory5", StaticVariables.CategoryArray5); //Save Stars
			}
		}

	}

	/// <summary>
	/// Levels are 1-based and the unlock arrays 0-based, so writing index CurrentLevel unlocks the
	/// next level: finishing level 3 sets index 3, which is level 4. Level 10 instead sets the
	/// category-done flag, plus the flag that opens the following category for categories 1 and 2.
	/// Other categories change nothing.
	/// </summary>
	void UnlockLevels() {
		if(StaticVariables.CategorySelect==1 )
		{
			if(StaticVariables.CurrentLevel <= 9) {
				print("Level Unlock:::   "+(StaticVariables.CurrentLevel+1));
				StaticVariables.Category1Unlock[StaticVariables.CurrentLevel]=1;
				PlayerPrefsX.SetIntArray("Catergory1Unlock", StaticVariables.Category1Unlock);
				
			} else if(StaticVariables.CurrentLevel == 10){
				PlayerPrefs.SetInt("SecondCategory",1);
				PlayerPrefs.SetInt("Category1Done",1);
			}


		}else if(StaticVariables.CategorySelect==2) {
			if(StaticVariables.CurrentLevel <= 9) {
				print("Level Unlock:::   "+(StaticVariables.CurrentLevel));
				StaticVariables.Category2Unlock[StaticVariables.CurrentLevel]=1;
				PlayerPrefsX.SetIntArray("Catergory2Unlock", StaticVariables.Category2Unlock);

			} else if(StaticVariables.CurrentLevel == 10){
				PlayerPrefs.SetInt("ThirdCategory",1);
				PlayerPrefs.SetInt("Category2Done",1);

			}
		}else if(StaticVariables.CategorySelect==3) {
			if(StaticVariables.CurrentLevel <= 9) {
				print("Level Unlock:::   "+(StaticVariables.CurrentLevel+1));
				StaticVariables.Category3Unlock[StaticVariables.CurrentLevel]=1;
				PlayerPrefsX.SetIntArray("Catergory3Unlock", StaticVariables.Category3Unlock);

			}else if(StaticVariables.CurrentLevel == 10){
				PlayerPrefs.SetInt("Category3Done",1);
			}

		}
	}
	//Level Complete POP uP
	IEnumerator CompletePopupAnimation( GameObject image)
	{
		// Skipped if the fail popup already started. It pauses gameplay and moves the popup to (0,
		// 20) in 0.3 s and then to (0, 0) in 0.1 s for a small overshoot, each step using a fresh
		// TweenPosition removed after its wait. It then pops the first NoOfStars children of
		// LevelComplete 0.3 s apart and shows an interstitial.
		if (!levelFailedDone) {
			levelCompleteDone = true;
			yield return new WaitForSeconds (0.4f);
			TransBG.SetActive(true);
			StaticVariables.PauseGamePlay = true;

			image.AddComponent<TweenPosition>();
			image.GetComponent<TweenPosition>().from = image.transform.localPosition;
			image.GetComponent<TweenPosition>().to = new Vector3(0, 20, 0);
			image.GetComponent<TweenPosition>().duration = 0.3f;
			image.GetComponent<TweenPosition>().enabled = true;
			yield return new WaitForSeconds(0.3f);
			Destroy(image.GetComponent<TweenPosition>());
			yield return new WaitForSeconds(0.02f);

			image.AddComponent<TweenPosition>();
			image.GetComponent<TweenPosition>().from = image.transform.localPosition;
			image.GetComponent<TweenPosition>().to = new Vector3(0, 0, 0);
			image.GetComponent<TweenPosition>().duration = 0.1f;
			image.GetComponent<TweenPosition>().enabled = true;
			yield return new WaitForSeconds(0.1f);
			Destroy(image.GetComponent<TweenPosition>());
			//Star Popping animation
			yield return new WaitForSeconds(0.3f);
			for (int i = 0; i < NoOfStars; i++) {
				yield return new WaitForSeconds(0.3f);
				if (PlayerPrefs.GetInt ("Sound") == 0) {
					StarsSound.GetComponent<AudioSource> ().Play ();
				}
				iTween.ScaleTo (LevelComplete.transform.GetChild (i).gameObject, iTween.Hash ("time", 0.5f, "scale", Vector3.one, "easeType", iTween.EaseType.easeInBounce));
			}
			ConsoliAds.Instance.ShowInterstitial (2);



		}
	}
	void GreenBarAnim() {
	}
	public void SaveWithCandy() {
		// Dismisses the save-me popup and stops its timer before checking stock, so the countdown
		// ends even when the player is sent to the store. With a candy and a customer waiting, it
		// refills the customer's bar, restarts the customer timer and empties the green bar.
		// Without candy it opens the store and sets StoreFromSavePopup.
		if (PlayerPrefs.GetInt ("Sound") == 0) {
			TapSound.GetComponent<AudioSource>().Play();
		}
		iTween.MoveTo (SaveMePopup, iTween.Hash ("position", new Vector3 (0, -800, 0),
			"time", 0.5f, "easeType", iTween.EaseType.linear, "islocal", true));
		_game_manager.SaveMeTimerRun = false;
		TransBG.SetActive (false);
		Time.timeScale = 1;
		if (CustomerList.transform.childCount > 0) {
			if (PlayerPrefs.GetInt ("Candy" + StaticVariables.CategorySelect) > 0) {
				PlayerPrefs.SetInt ("Candy" + StaticVariables.CategorySelect, PlayerPrefs.GetInt ("Candy" + StaticVariables.CategorySelect) - 1);
			
				CandyTopText.GetComponent<Text> ().text = PlayerPrefs.GetInt ("Candy" + StaticVariables.CategorySelect).ToString ();
				print ("Candies After: " + PlayerPrefs.GetInt ("Candy" + StaticVariables.CategorySelect));
				CustomerList.transform.GetChild (0).GetChild (1).GetComponent<Image> ().fillAmount = 1;
				CustomerList.transform.GetChild (0).GetChild (1).GetComponent<Image> ().color = Color.green;

				_game_manager.StartCustomerDuration ();
				_game_manager.SaveMeTimerRun = false;
				GreenBar.GetComponent<Image> ().fillAmount = 0;
			} else {
				GOBJ.SendMessage("StoreAnim");
				StaticVariables.StoreFromSavePopup = true;
			}
		}

	}
	IEnumerator FailPopupAnimation( GameObject image)
	{
		// Same popup motion as CompletePopupAnimation, without stars. Time.timeScale is set to 0
		// only after the waits, because WaitForSeconds counts scaled time and could not finish
		// once time is frozen.
		if (!levelCompleteDone) {
			levelFailedDone = true;
            yield return new WaitForSeconds (0.4f);

            TransBG.SetActive(true);

            image.AddComponent<TweenPosition>();
            image.GetComponent<TweenPosition>().from = image.transform.localPosition;
            image.GetComponent<TweenPosition>().to = new Vector3(0, 20, 0);
            image.GetComponent<TweenPosition>().duration = 0.3f;
            image.GetComponent<TweenPosition>().enabled = true;
            yield return new WaitForSeconds(0.3f);
            Destroy(image.GetComponent<TweenPosition>());
            yield return new WaitForSeconds(0.02f);

            image.AddComponent<TweenPosition>();
            image.GetComponent<TweenPosition>().from = image.transform.localPosition;
            image.GetComponent<TweenPosition>().to = new Vector3(0, 0, 0);
            image.GetComponent<TweenPosition>().duration = 0.1f;
            image.GetComponent<TweenPosition>().enabled = true;
            yield return new WaitForSeconds(0.1f);
            Destroy(image.GetComponent<TweenPosition>());
            Time.timeScale = 0;
			//Show Ads When Level Fail
			ConsoliAds.Instance.ShowInterstitial (2);
		}
	}
	int NewRandomItem() {
		// Draws 1 to 16 (the int Range upper bound is exclusive) and draws again, recursively,
		// until the result differs from StaticVariables.RandomItem.
		int x = UnityEngine.Random.Range (1, 17);
		if (StaticVariables.RandomItem != x) {
			return x;
		} else {
			return NewRandomItem ();
		}


	}

	int NewRandomItem2() {
		// Same draw as NewRandomItem; a repeat is retried through NewRandomItem.
		int x = UnityEngine.Random.Range (1, 17);
		if (StaticVariables.RandomItem != x) {
			return x;
		} else {
			return NewRandomItem ();
		}

	}
	//Clear Button
	public void ClearButton()
	{
		// Wipes the main keypad entry and hides WrongAmountText, which lets PlusButton work again.
		// It then locks Total and reopens the keypad with a fresh hint.
		DotFactor = 1;
		TotalCount = 0;
		DotUse = false;
		TotalDigitsInput = 0;
		WrongAmountText.SetActive(false);
		TextObj.GetComponent<Text>().text = TotalCount.ToString();
		TotalButtonObj.GetComponent<Button>().interactable=false;
		ResetButtonTouch ();

	}
	public void HintPositionFindAndSet() {
		// For categories 1 to 3 in keypad mode (bar-code value 0), points the hint at the first
		// character of what should be typed next: the item's price string before CustomerTap, the
		// customer's note amount after.
		if (StaticVariables.CategorySelect == 1) {
			if (PlayerPrefs.GetInt ("BarCode1") == 0) {
				if (!StaticVariables.CustomerEntertained) {
					string s = StaticVariables.DrinksPriceList [StaticVariables.RandomItem - 1];
					setHintFirst (s);
				} else {
					string s = CustomerHave.ToString ();
					setHintFirst (s);
				}
			}
		} else if (StaticVariables.CategorySelect == 2) {
			if (PlayerPrefs.GetInt ("BarCode2") == 0) {
				if (!StaticVariables.CustomerEntertained) {
					string s = StaticVariables.SweetsPriceList [StaticVariables.RandomItem - 1];
					setHintFirst (s);
				} else {
					string s = CustomerHave.ToString ();
					setHintFirst (s);
				}
			}
		} else if (StaticVariables.CategorySelect == 3) {
			if (PlayerPrefs.GetInt ("BarCode3") == 0) {
				if (!StaticVariables.CustomerEntertained) {
					string s = StaticVariables.SnacksPriceList [StaticVariables.RandomItem - 1];
					setHintFirst (s);
				} else {
					string s = CustomerHave.ToString ();
					setHintFirst (s);
				}
			}
		}


	}
	void setHintFirst(string str) {
		// Moves the hint onto the key for the first character. The rows sit at y -4 for 1 to 3,
		// -55 for 4 to 6 and -100 for 7 to 9. A leading 0 or dot leaves the hint where it was.
		if (str [0] == '1') {
			HintObj.transform.localPosition = new Vector2 (-88, -4);

		} else if (str [0] == '2') {
			HintObj.transform.localPosition = new Vector2 (-20, -4);

		} else if (str [0] == '3') {
			HintObj.transform.localPosition = new Vector2 (55, -4);

		} else if (str [0] == '4') {
			HintObj.transform.localPosition = new Vector2 (-65, -55);

		} else if (str [0] == '5') {
			HintObj.transform.localPosition = new Vector2 (8, -55);

		} else if (str [0] == '6') {
			HintObj.transform.localPosition = new Vector2 (70, -55);

		} else if (str [0] == '7') {
			HintObj.transform.localPosition = new Vector2 (-50, -100);

		} else if (str [0] == '8') {
			HintObj.transform.localPosition = new Vector2 (15, -100);

		} else if (str [0] == '9') {
			HintObj.transform.localPosition = new Vector2 (85, -100);

		} 


	}
	void setHintPosition (string newString) {
		// Same key map as setHintFirst, plus the bottom row at y -145 for 0 and the dot. Digits
		// are matched on the first character, while 0 and the dot must be the whole string.
		if (newString [0] == '1') {
			HintObj.transform.localPosition = new Vector2 (-88, -4);
		} else if (newString [0] == '2') {
			HintObj.transform.localPosition = new Vector2 (-20, -4);
		} else if (newString [0] == '3') {
			HintObj.transform.localPosition = new Vector2 (55, -4);
		} else if (newString [0] == '4') {
			HintObj.transform.localPosition = new Vector2 (-65, -55);
		} else if (newString [0] == '5') {
			HintObj.transform.localPosition = new Vector2 (8, -55);
		} else if (newString [0] == '6') {
			HintObj.transform.localPosition = new Vector2 (70, -55);
		} else if (newString [0] == '7') {
			HintObj.transform.localPosition = new Vector2 (-50, -100);
		} else if (newString [0] == '8') {
			HintObj.transform.localPosition = new Vector2 (15, -100);
		} else if (newString [0] == '9') {
			HintObj.transform.localPosition = new Vector2 (85, -100);
		} else if (newString == ".") {
			HintObj.transform.localPosition = new Vector2 (108, -145);
		} else if (newString == "0") {
			HintObj.transform.localPosition = new Vector2 (32, -145);
		}

	}
	public void IsCheckInputAndSetHint(string inputStr) {
		// Checks one keypress against the expected string for categories 1 to 3: the item price
		// before CustomerTap, CustomerHave.ToString() after. The character at position
		// TotalDigitsInput (1-based) must equal inputStr, and typing past the string's length
		// counts as wrong. A wrong press moves the hint aside, shows WrongAmountText (which blocks
		// PlusButton until Clear) and plays the error sound.
		if (StaticVariables.CategorySelect == 1) {
			if (!StaticVariables.CustomerEntertained) {
				// Example with price string 2.5: the 2 matches position 1 and the hint jumps to
				// the dot; the dot matches position 2 and the hint jumps to 5; the 5 at position 3
				// completes a 2.5 total, so the hint parks at (145, 0).
				string s = StaticVariables.DrinksPriceList [StaticVariables.RandomItem - 1];
				if (s.Length >= TotalDigitsInput) {
					string getCharString = s.Substring (TotalDigitsInput - 1, 1);
					if (getCharString == inputStr) {

						if (s.Length > TotalDigitsInput) {
							newString = s.Substring (TotalDigitsInput, 1);
						}
						if (s.Length == TotalDigitsInput && StaticVariables.DrinksItemsPrice [StaticVariables.RandomItem - 1] == TotalCount) {
							HintObj.transform.localPosition = new Vector2 (145, 0);
						} else {
							
							setHintPosition (newString);
						}
					} else {
						
						HintObj.transform.localPosition = new Vector2 (230, -90);
						WrongAmountText.SetActive (true);
						WrongPress.GetComponent<AudioSource> ().Play ();
					}
				} else {
					HintObj.transform.localPosition = new Vector2 (230, -90);
					WrongAmountText.SetActive (true);
					WrongPress.GetComponent<AudioSource> ().Play ();
				}
			} else {
				// Customer-cash mode: with CustomerHave at 15 the keypad expects 1 and then 5.
				string s = CustomerHave.ToString ();
				if (s.Length >= TotalDigitsInput) {
					string getCharString = s.Substring (TotalDigitsInput - 1, 1);
					if (getCharString == inputStr) {
						if (s.Length > TotalDigitsInput) {
							newString = s.Substring (TotalDigitsInput, 1);
						}
						// On a full match the note amount is accepted: the keypad is locked, the
						// entry reset and Total enabled, the hint moves to (240, -145), and plus
						// input is blocked so the amount cannot be added as an item.
						if (s.Length == TotalDigitsInput && CustomerHave == TotalCount) {
							HintObj.transform.localPosition = new Vector2 (145, 0);

							CalculationButtonDisable ();
							DotFactor = 1;
							TotalCount = 0;
							DotUse = false;
							TotalDigitsInput = 0;

							TotalButtonObj.GetComponent<Button> ().interactable = true;
							if (StaticVariables.CurrentLevel < 3) {
								HintObj.gameObject.SetActive (true);
							}
							HintObj.transform.localPosition = new Vector2 (240, -145);

							plusButtonTouchEnable = false;



						} else {
							
							setHintPosition (newString);
						}
					} else {
						
						HintObj.transform.localPosition = new Vector2 (230, -95);
						WrongAmountText.SetActive (true);
						WrongPress.GetComponent<AudioSource> ().Play ();
					}
				} else {
					HintObj.transform.localPosition = new Vector2 (230, -95);
					WrongAmountText.SetActive (true);
					WrongPress.GetComponent<AudioSource> ().Play ();
				}
			}
		} else if (StaticVariables.CategorySelect == 2) {
			if (!StaticVariables.CustomerEntertained) {
				// Same checks as category 1, using the sweets price table.
				string s = StaticVariables.SweetsPriceList [StaticVariables.RandomItem - 1];
				if (s.Length >= TotalDigitsInput) {
					string getCharString = s.Substring (TotalDigitsInput - 1, 1);
					if (getCharString == inputStr) {


						if (s.Length > TotalDigitsInput) {
							newString = s.Substring (TotalDigitsInput, 1);
						}
						if (s.Length == TotalDigitsInput && StaticVariables.SweetsItemsPrice [StaticVariables.RandomItem - 1] == TotalCount) {
							HintObj.transform.localPosition = new Vector2 (145, 0);
						} else {
							
							setHintPosition (newString);
						}
					} else {
						HintObj.transform.localPosition = new Vector2 (230, -95);
						WrongAmountText.SetActive (true);
						WrongPress.GetComponent<AudioSource> ().Play ();
					}
				} else {
					HintObj.transform.localPosition = new Vector2 (230, -95);
					WrongAmountText.SetActive (true);
					WrongPress.GetComponent<AudioSource> ().Play ();
				}
			} else {
				string s = CustomerHave.ToString ();
				if (s.Length >= TotalDigitsInput) {
					string getCharString = s.Substring (TotalDigitsInput - 1, 1);
					if (getCharString == inputStr) {


						if (s.Length > TotalDigitsInput) {
							newString = s.Substring (TotalDigitsInput, 1);
						}
						if (s.Length == TotalDigitsInput && CustomerHave == TotalCount) {
							HintObj.transform.localPosition = new Vector2 (145, 0);

							CalculationButtonDisable ();
							DotFactor = 1;
							TotalCount = 0;
							DotUse = false;
							TotalDigitsInput = 0;
							TotalButtonObj.GetComponent<Button> ().interactable = true;
							if (StaticVariables.CurrentLevel < 3) {
								HintObj.gameObject.SetActive (true);
							}
							HintObj.transform.localPosition = new Vector2 (240, -145);

							plusButtonTouchEnable = false;


						} else {
							
							setHintPosition (newString);
						}
					} else {
						HintObj.transform.localPosition = new Vector2 (230, -95);
						WrongAmountText.SetActive (true);
						WrongPress.GetComponent<AudioSource> ().Play ();
					}
				} else {
					HintObj.transform.localPosition = new Vector2 (230, -95);
					WrongAmountText.SetActive (true);
					WrongPress.GetComponent<AudioSource> ().Play ();
				}
			}
		} else if (StaticVariables.CategorySelect == 3) {
			if (!StaticVariables.CustomerEntertained) {
				// Same checks as category 1, using the snacks price table.
				string s = StaticVariables.SnacksPriceList [StaticVariables.RandomItem - 1];
				if (s.Length >= TotalDigitsInput) {
					string getCharString = s.Substring (TotalDigitsInput - 1, 1);
					if (getCharString == inputStr) {
						
						if (s.Length > TotalDigitsInput) {
							newString = s.Substring (TotalDigitsInput, 1);
						}
						if (s.Length == TotalDigitsInput && StaticVariables.SnacksItemsPrice [StaticVariables.RandomItem - 1] == TotalCount)
						{
							HintObj.transform.localPosition = new Vector2 (145, 0);
						}
						else
						{
							
							setHintPosition (newString);
						}
					} else {
						
						HintObj.transform.localPosition = new Vector2 (230, -95);
						WrongAmountText.SetActive (true);
						WrongPress.GetComponent<AudioSource> ().Play ();
					}
				} else {
					HintObj.transform.localPosition = new Vector2 (230, -95);
					WrongAmountText.SetActive (true);
					WrongPress.GetComponent<AudioSource> ().Play ();
				}
			} else {
				string s = CustomerHave.ToString ();
				if (s.Length >= TotalDigitsInput) {
					string getCharString = s.Substring (TotalDigitsInput - 1, 1);
					if (getCharString == inputStr) {


						if (s.Length > TotalDigitsInput) {
							newString = s.Substring (TotalDigitsInput, 1);
						}
						if (s.Length == TotalDigitsInput && CustomerHave == TotalCount) {
							HintObj.transform.localPosition = new Vector2 (145, 0);

							CalculationButtonDisable ();
							DotFactor = 1;
							TotalCount = 0;
							DotUse = false;
							TotalDigitsInput = 0;
							TotalButtonObj.GetComponent<Button> ().interactable = true;
							if (StaticVariables.CurrentLevel < 3) {
								HintObj.gameObject.SetActive (true);
							}
							HintObj.transform.localPosition = new Vector2 (240, -145);

							plusButtonTouchEnable = false;

						} else {
							
							setHintPosition (newString);
						}
					} else {

						HintObj.transform.localPosition = new Vector2 (230, -95);
						WrongAmountText.SetActive (true);
						WrongPress.GetComponent<AudioSource> ().Play ();
					}
				} else {
					HintObj.transform.localPosition = new Vector2 (230, -95);
					WrongAmountText.SetActive (true);
					WrongPress.GetComponent<AudioSource> ().Play ();
				}
			}

		}
	}
	IEnumerator hintAndCalButtonEnable() {
		// Two seconds after CustomerTap starts, shows popup3, reopens the keypad for typing the
		// customer's note amount and zooms in.
		yield return new WaitForSeconds (2.0f);
		popup3.SetActive (true);
		ResetButtonTouch ();
		_zoomManage.ZoomInStart ();
	}
	//If Customer Wants to PAIS the whole Price that customer Want
	public void CustomerTap(GameObject image) {
		// Starts the payment step and sets CustomerEntertained, which switches the keypad checks
		// from item prices to the amount the customer hands over.
		print ("Tap Customer");
		if (PlayerPrefs.GetInt ("Sound") == 0) {
			TapSound.GetComponent<AudioSource>().Play();
		}
		CustomerPoint.SetActive (false);
		image.GetComponent<Button>().interactable=false;
		StaticVariables.CustomerEntertained = true;
		ClearButtonOBj.GetComponent<Button>().interactable=true;
		// Cash (payment type 1) in keypad mode: the note is the bill rounded up to 5, and the
		// change is note minus bill, so a bill of 12.5 gives a note of 15 and change of 2.5.
		// ShowCustomerHave must run first because it sets cash, the wallet slot that DollarAnim
		// plays.
		if (StaticVariables.PaymentType == 1) {
			popup2.SetActive(false);
			wallet.GetComponent<BoxCollider2D>().enabled = true;
			if (PlayerPrefs.GetInt ("BarCode" + StaticVariables.CategorySelect) == 0) {
				ShowCustomerHave (LastCount);
				ReturnAmount = CustomerHave - LastCount;
				StaticVariables.ReturnAmount = ReturnAmount;
				iTween.ScaleTo (wallet.gameObject, iTween.Hash ("time", 0.5f, "scale", Vector3.one));
				iTween.MoveTo(wallet.gameObject, iTween.Hash ("delay", 0.1f, "position", 
					new Vector3 (-200, 150, 0),
					"time", 0.5f, "easeType", iTween.EaseType.linear, "islocal", true));
				StartCoroutine("DollarAnim", walletHaveDollars[cash].transform.gameObject);
				StartCoroutine ("hintAndCalButtonEnable");


			} else if (PlayerPrefs.GetInt ("BarCode" + StaticVariables.CategorySelect) == 1) {
				// Bar-code mode bases the note on StaticVariables.TotalPrice instead. It shows the
				// cash box and untags the notes straight away rather than after typing on the
				// keypad.
				ShowCustomerHave (StaticVariables.TotalPrice);
				ReturnAmount = CustomerHave - StaticVariables.TotalPrice;
				print ("ReturnAmount" + ReturnAmount+"CustomerHave:"+CustomerHave+"TotalPrice"+StaticVariables.TotalPrice);
				StaticVariables.ReturnAmount = ReturnAmount;
				iTween.ScaleTo (wallet.gameObject, iTween.Hash ("time", 0.5f, "scale", Vector3.one));
				iTween.MoveTo(wallet.gameObject, iTween.Hash ("delay", 0.1f, "position", 
					new Vector3 (-200, 150, 0),
					"time", 0.5f, "easeType", iTween.EaseType.linear, "islocal", true));
				StartCoroutine("DollarAnim", walletHaveDollars[cash].transform.gameObject);
				iTween.ScaleTo (CashBox.gameObject, iTween.Hash ("time", 0.5f, "scale", Vector3.one));
				for (int i = 0; i < walletHaveDollars [cash].transform.childCount; i++) {
					walletHaveDollars [cash].transform.GetChild (i).transform.gameObject.tag = "Untagged";
				}
				_zoomManage.ZoomInStart ();
			}
		} else if (StaticVariables.PaymentType == 2) {
			//Credit Card Payment CAlculation
			//By Customer Tap
			if (StaticVariables.CategorySelect == 1) {
				if (PlayerPrefs.GetInt ("BarCode1") == 0) {
					StaticVariables.TotalPrice = LastCount;
					LastCount = 0;
				}

			} else if (StaticVariables.CategorySelect == 2) {
				if (PlayerPrefs.GetInt ("BarCode2") == 0) {
					StaticVariables.TotalPrice = LastCount;
					LastCount = 0;
				}

			}else if (StaticVariables.CategorySelect == 3) {
				if (PlayerPrefs.GetInt ("BarCode3") == 0) {
					StaticVariables.TotalPrice = LastCount;
					LastCount = 0;
				}

			}
			else if (StaticVariables.CategorySelect == 4) {
				if (PlayerPrefs.GetInt ("BarCode4") == 0) {
					StaticVariables.TotalPrice = LastCount;
					LastCount = 0;
				}

			}
			else if (StaticVariables.CategorySelect == 5) {
				if (PlayerPrefs.GetInt ("BarCode5") == 0) {
					StaticVariables.TotalPrice = LastCount;
					LastCount = 0;
				}

			}
			popup5.SetActive(false);
			print ("Credit Card Calculation");
			print ("TotalPrice"+StaticVariables.TotalPrice);
			StartCoroutine ("WalletAndCreditCardAnim");
			_zoomManage.ZoomInStart ();

		} else if (StaticVariables.PaymentType == 3) {
			//NFC Mobile payment caluclation
			print ("NFC Calculation");
			// Phone payment: shows the phone and its hint, slides it to (-112, 175) and turns on
			// the wallet collider.
			nfcMobileHint.SetActive(true);
			popup6.SetActive(false);
			nfcMobile.SetActive (true);
			iTween.ScaleTo (nfcMobile.gameObject, iTween.Hash ("time", 0.5f, "scale", Vector3.one));
			iTween.MoveTo(nfcMobile.gameObject, iTween.Hash ("delay", 0.1f, "position", 
				new Vector3 (-112, 175, 0),
				"time", 0.5f, "easeType", iTween.EaseType.linear, "islocal", true));
			wallet.GetComponent<BoxCollider2D>().enabled = true;
			_zoomManage.ZoomInStart ();
		}

	}

	//For Retrun Rupees and Dollars
	void ShowCustomerHave( float TotalCount) {
		// Rounds the amount up to the next multiple of 5, at most 50, and sets CustomerHave, the
		// wallet slot cash (0 for 5 up to 9 for 50) and CustomerHaveRupees. The slot's amount
		// popup appears 2.4 s later. An amount above 50 changes none of these. Examples: 20 stays
		// 20 with slot 3; 20.5 becomes 25 with slot 4. The parameter hides the TotalCount field,
		// so the keypad entry is not read here.
		wallet.SetActive (true);
		if (TotalCount <= 5) {
			CustomerHave = 5;
			cash = 0;
			StartCoroutine ("AmountpopShow", cash);
			StaticVariables.CustomerHaveRupees = 5;
		} else if(TotalCount <= 10) {
			CustomerHave =10;
			cash = 1;
			StartCoroutine ("AmountpopShow", cash);
			StaticVariables.CustomerHaveRupees = 10;


		} else if(TotalCount <= 15) {
			CustomerHave =15;
			cash = 2;
			StartCoroutine ("AmountpopShow", cash);
			StaticVariables.CustomerHaveRupees = 15;
		} else if(TotalCount <= 20) {
			CustomerHave =20;
			cash = 3;
			StartCoroutine ("AmountpopShow", cash);
			StaticVariables.CustomerHaveRupees = 20;


		} else if(TotalCount <= 25) {
			CustomerHave =25;
			cash = 4;
			StartCoroutine ("AmountpopShow", cash);
			StaticVariables.CustomerHaveRupees = 25;


		} else if(TotalCount <= 30) {
			CustomerHave =30;
			cash = 5;
			StartCoroutine ("AmountpopShow", cash);
			StaticVariables.CustomerHaveRupees = 30;
		} else if(TotalCount <= 35) {
			CustomerHave =35;
			cash = 6;
			StartCoroutine ("AmountpopShow", cash);
			StaticVariables.CustomerHaveRupees = 35;
		} else if(TotalCount <= 40) {
			CustomerHave =40;
			cash = 7;
			StartCoroutine ("AmountpopShow", cash);
			StaticVariables.CustomerHaveRupees = 40;
		} else if(TotalCount <= 45) {
			CustomerHave =45;
			cash = 8;
			StartCoroutine ("AmountpopShow", cash);
			StaticVariables.CustomerHaveRupees = 45;
		} else if(TotalCount <= 50) {
			CustomerHave =50;
			cash = 9;
			StartCoroutine ("AmountpopShow", cash);
			StaticVariables.CustomerHaveRupees = 50;
		} 
	}

	//Wallet close and Credit card out
	IEnumerator WalletAndCreditCardAnim()
	{
		// Opens the wallet with frames 11 down to 1 at 0.02 s each, then straightens the card and
		// moves it to (0, -80) at half scale. Finally it shows the card hint and turns on the
		// wallet collider.
		yield return new WaitForSeconds(0.3f);
		wallet.SetActive(true);
		iTween.ScaleTo(wallet.gameObject, iTween.Hash("time", 0.3f, "scale", Vector3.one));
		iTween.MoveTo(wallet.gameObject, iTween.Hash("delay", 0.1f, "position", 
			new Vector3(-200, 150, 0),
			"time", 0.5f, "easeType", iTween.EaseType.linear, "islocal", true));
		yield return new WaitForSeconds(0.1f);
		wallet.GetComponent<Image>().sprite = Resources.Load<Sprite> ("Gameplay/Wallet/11");
		yield return new WaitForSeconds(0.02f);
		wallet.GetComponent<Image>().sprite = Resources.Load<Sprite> ("Gameplay/Wallet/10");
		yield return new WaitForSeconds(0.02f);
		wallet.GetComponent<Image>().sprite = Resources.Load<Sprite> ("Gameplay/Wallet/9");
		yield return new WaitForSeconds(0.02f);
		wallet.GetComponent<Image>().sprite = Resources.Load<Sprite> ("Gameplay/Wallet/8");
		yield return new WaitForSeconds(0.02f);
		wallet.GetComponent<Image>().sprite = Resources.Load<Sprite> ("Gameplay/Wallet/7");
		yield return new WaitForSeconds(0.02f);
		wallet.GetComponent<Image>().sprite = Resources.Load<Sprite> ("Gameplay/Wallet/6");
		yield return new WaitForSeconds(0.02f);
		wallet.GetComponent<Image>().sprite = Resources.Load<Sprite> ("Gameplay/Wallet/5");
		yield return new WaitForSeconds(0.02f);
		wallet.GetComponent<Image>().sprite = Resources.Load<Sprite> ("Gameplay/Wallet/4");
		yield return new WaitForSeconds(0.02f);
		wallet.GetComponent<Image>().sprite = Resources.Load<Sprite> ("Gameplay/Wallet/3");
		yield return new WaitForSeconds(0.02f);
		wallet.GetComponent<Image>().sprite = Resources.Load<Sprite> ("Gameplay/Wallet/2");
		yield return new WaitForSeconds(0.02f);
		wallet.GetComponent<Image>().sprite = Resources.Load<Sprite> ("Gameplay/Wallet/1");
		yield return new WaitForSeconds(0.1f);

		creditCard.SetActive(true);
		iTween.RotateTo(creditCard.gameObject, iTween.Hash ("z", 0, "time", 0.2f, "easeType", iTween.EaseType.linear, "islocal",true));

		yield return new WaitForSeconds(0.3f);
		iTween.MoveTo(creditCard.gameObject, iTween.Hash("position", new Vector3(0, -80, 0), "time", 0.2f,"easeType", iTween.EaseType.linear, "islocal",true));
		iTween.ScaleTo(creditCard.gameObject, iTween.Hash("time", 0.2f, "scale", 0.5f));
		yield return new WaitForSeconds(0.1f);

		creditCardHint.SetActive(true);
		wallet.GetComponent<BoxCollider2D>().enabled = true;
	}
	public void AtmMachineButton(GameObject obj) {
		// Shows the ATM keypad and locks the button that opened it.
		AtmCalculator.SetActive(true);
		obj.GetComponent<Button>().interactable=false;
	}
	//If Dot Button Triggered
	public void dotClick2() {
		// ATM dot: same buffer rules as dotClick, but it writes to the ATM text and runs no hint
		// check.
		if (PlayerPrefs.GetInt ("Sound") == 0) {
			CalculatorTap.GetComponent<AudioSource> ().Play ();
		}
		if (!DotUse) {
			AtmTextOBj.GetComponent<Text>().text = TotalCount.ToString ()+".";
			DotUse = true;
			TotalDigitsInput ++;		
		}
	}

	//if Button1-9 Fired
	public void AtmbuttonClicked(int input)
	{
		// ATM digits build TotalCount exactly as button1Clicked does, without per-key checks; the
		// whole amount is judged by OkButton.
		if (PlayerPrefs.GetInt ("Sound") == 0) {
			TapSound.GetComponent<AudioSource>().Play();
		}

		//Condition to Check that if Dot is use or Not to decide
		//this is how calculator WORKS
		if (!DotUse)
		{
			int baseInDecade=10;
			
			//Formulae Which Even Mathand Cant SOlve //:P
			TotalCount=baseInDecade * TotalCount + input;
			print ("Total" + TotalCount);
			//SetText
			AtmTextOBj.GetComponent<Text>().text = TotalCount.ToString();
		}
		else
		{
			//WOrk on DOT
			DotFactor = DotFactor * 10;
			TotalCount = input / DotFactor + TotalCount;
			print ("Total" + TotalCount);
			//SetText
			AtmTextOBj.GetComponent<Text>().text = TotalCount.ToString();
		}
		TotalDigitsInput++;

	}
	public void OkButton() {
		print ("Total" + TotalCount);
		// Accepts when the ATM entry equals the card bill in TotalPrice. TotalPrice is zeroed
		// before the texts are written, so the bill displays show 0 afterwards, and the card then
		// returns through CreditCardReturnAnim. A mismatch shows Wrong Amount and clears the
		// value. The dot state and digit count are reset either way.
		if (TotalCount == StaticVariables.TotalPrice) {

			CalculationButtonDisable ();
			StaticVariables.CustomerEntertained = false;
			print ("Match With Total");
			AtmCalculator.SetActive (false);
			StaticVariables.TotalPrice =0;


			if (PlayerPrefs.GetInt ("BarCode" + StaticVariables.CategorySelect) == 0) {
				BillTextShow.GetComponent<Text> ().text = StaticVariables.TotalPrice.ToString ();
				AtmTextOBj.GetComponent<Text> ().text = StaticVariables.TotalPrice.ToString ();

			} else if (PlayerPrefs.GetInt ("BarCode" + StaticVariables.CategorySelect) == 1) {
				ItemPriceText.GetComponent<Text> ().text = StaticVariables.TotalPrice.ToString ();
				TotalPriceText.GetComponent<Text> ().text = StaticVariables.TotalPrice.ToString ();
				AtmTextOBj.GetComponent<Text> ().text = StaticVariables.TotalPrice.ToString ();
			}
			TotalCount = 0;
			StaticVariables.TotalPrice =0;
			StartCoroutine ("CreditCardReturnAnim");
		} else {
			print ("Not Match With Total");
			AtmTextOBj.GetComponent<Text>().text = "Wrong Amount";
			TotalCount = 0;
		}
		DotFactor = 1;
		DotUse = false;
		TotalDigitsInput = 0;
	}
	IEnumerator CreditCardReturnAnim() {
		// Slides creditCard2 to (-41, 21), hides it after 1 s, and spawns a card from
		// CreditCard3Pref under BottomLeft at half scale with the return hint. Each run adds one
		// new instance.
		yield return new WaitForSeconds (0.2f);
		iTween.MoveTo (creditCard2, iTween.Hash ("position", new Vector3 (-41, 21), "time", 0.5f,
			"easeType", iTween.EaseType.linear, "islocal", true));
		yield return new WaitForSeconds (1.0f);
		creditCard2.SetActive (false);
		GameObject creditcard3 = Instantiate (CreditCard3Pref);
		creditcard3.transform.SetParent (GameObject.Find ("BottomLeft").transform, false);
		creditcard3.transform.localScale = new Vector3 (0.5f,0.5f,1);
		creditcard3.transform.localPosition = new Vector2 (50, -40);
		CreditCardReturnHint.SetActive (true);
	}
	public void ClearButton2() {
		// Resets the shared entry buffer and the ATM text; unlike ClearButton it leaves hints and
		// buttons alone.
		DotFactor = 1;
		TotalCount = 0;
		DotUse = false;
		AtmTextOBj.GetComponent<Text>().text = TotalCount.ToString();
		TotalDigitsInput = 0;
	}
	IEnumerator AmountpopShow(int value) {
		// Shows the amount popup for slot value 2.4 s of scaled time after ShowCustomerHave starts
		// it.
		yield return new WaitForSeconds (2.4f);
		AmountPopup [value].SetActive (true);
	}
	IEnumerator DollarAnim( GameObject NoOfCurrency) {

		// Opens the wallet with frames 11 down to 1 at 0.01 s each and activates the note group.
		yield return new WaitForSeconds(0.1f);
		wallet.GetComponent<Image>().sprite = Resources.Load<Sprite> ("Gameplay/Wallet/11");
		yield return new WaitForSeconds(0.01f);
		wallet.GetComponent<Image>().sprite = Resources.Load<Sprite> ("Gameplay/Wallet/10");
		yield return new WaitForSeconds(0.01f);
		wallet.GetComponent<Image>().sprite = Resources.Load<Sprite> ("Gameplay/Wallet/9");
		yield return new WaitForSeconds(0.01f);
		wallet.GetComponent<Image>().sprite = Resources.Load<Sprite> ("Gameplay/Wallet/8");
		yield return new WaitForSeconds(0.01f);
		wallet.GetComponent<Image>().sprite = Resources.Load<Sprite> ("Gameplay/Wallet/7");
		yield return new WaitForSeconds(0.01f);
		wallet.GetComponent<Image>().sprite = Resources.Load<Sprite> ("Gameplay/Wallet/6");
		yield return new WaitForSeconds(0.01f);
		wallet.GetComponent<Image>().sprite = Resources.Load<Sprite> ("Gameplay/Wallet/5");
		yield return new WaitForSeconds(0.01f);
		wallet.GetComponent<Image>().sprite = Resources.Load<Sprite> ("Gameplay/Wallet/4");
		yield return new WaitForSeconds(0.01f);
		wallet.GetComponent<Image>().sprite = Resources.Load<Sprite> ("Gameplay/Wallet/3");
		yield return new WaitForSeconds(0.01f);
		wallet.GetComponent<Image>().sprite = Resources.Load<Sprite> ("Gameplay/Wallet/2");
		yield return new WaitForSeconds(0.01f);
		wallet.GetComponent<Image>().sprite = Resources.Load<Sprite> ("Gameplay/Wallet/1");
		yield return new WaitForSeconds(0.2f);

		NoOfCurrency.SetActive (true);
		int x = 0;

		// Every 0.1 s one note is turned upright and moved to (130, -100). In bar-code mode the
		// second collect hint appears once the last note has started moving.
		while (x < NoOfCurrency.transform.childCount) {
			
			yield return new WaitForSeconds (0.1f);
			iTween.RotateTo (NoOfCurrency.transform.GetChild(x).gameObject, iTween.Hash ("z", 0, "time", 0.2f,
				"easeType", iTween.EaseType.linear, "islocal", true));
			iTween.MoveTo (NoOfCurrency.transform.GetChild(x).gameObject, iTween.Hash ("position", new Vector3 (130,
				-100, 0), "time", 0.2f, "easeType", iTween.EaseType.linear, "islocal", true));
			x++;
		}

		if (PlayerPrefs.GetInt ("BarCode" + StaticVariables.CategorySelect) == 1) {

			CashCollectHint2.SetActive (true);
		}
	}

	public void BackButton() {
		if (PlayerPrefs.GetInt ("Sound") == 0) {
			TapSound.GetComponent<AudioSource> ().Play ();
		}

		// Shows the loading screen and leaves for the selection scene through LoadNewScene.
		LoadingScreen.SetActive(true);
		StartCoroutine (LoadNewScene ());
	}

	IEnumerator LoadNewScene() {
		
		// Waits 1.5 s so the loading screen is visible, starts the async load, ends the analytics
		// session, then yields each frame until loading completes.
		yield return new WaitForSeconds (1.5f);
		AsyncOperation async = Application.LoadLevelAsync ("SelectionScene");
		FlurryAnalyticsCheck.EndSessionFlurry ();
		while (!async.isDone) {
			yield return null;
		}
	}

	public void LevelSelectionButton() {
		if (PlayerPrefs.GetInt ("Sound") == 0) {
			TapSound.GetComponent<AudioSource> ().Play ();
		}
		// Same as BackButton, except it sets LevelSelectBtnPress before loading.
		StaticVariables.LevelSelectBtnPress = true;
		LoadingScreen.SetActive(true);
		StartCoroutine (LoadNewScene ());
	}
}
