/*
 * A Unity store screen that keeps the player's coins and per-category item counts in PlayerPrefs
 * and refreshes on-screen labels after each change. Button handlers switch between three store
 * tabs, spend coins on stackable items or one-time machine unlocks, and start Android in-app
 * purchases whose success callback adds coins or a bundle. Counts and unlocks are keyed by
 * StaticVariables.CategorySelect, so the same handlers serve each category. Coroutines slide
 * pop-ups in and out by adding a tween component, waiting its duration, then destroying it, and
 * opening the store ends by setting Time.timeScale to 0.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using GSSAndroidInApp;


/// <summary>
/// Implements IinAppPurchaseEvents so the store can pass itself to
/// AndroidInAppPurchases.PurchaseItem as the listener, and PurchaseSuccessful credits the bought
/// SKU.
/// </summary>
public class StoreScript : MonoBehaviour , IinAppPurchaseEvents {
	/// <summary>
	/// Labels showing the current category's bag, robot and candy counts; every handler that
	/// changes a count rewrites the matching label from PlayerPrefs.
	/// </summary>
	public GameObject TopBagsText;
	public GameObject TopRobotsText;
	public GameObject TopCandiesText;
	public GameObject TapSound;
	/// <summary>
	/// Special-offer pop-up, moved on screen by specialButtonClicked and off to y -800 by
	/// CloseButtonSpecial.
	/// </summary>
	public GameObject SpecialPopup;
	/// <summary>
	/// Special-offer button, shown on the coins tab and hidden on the other tabs.
	/// </summary>
	public GameObject specialCoinsBtn;
	public GameObject BuyItemSound;

	/// <summary>
	/// Header image whose sprite is set to MenuPopup1, 2 or 3 to mark the coins, power-ups or
	/// machines tab.
	/// </summary>
	public GameObject MainIcon;
	public GameObject InAppMain;
	public GameObject PowerUpMain;
	public GameObject PaymentMain;


	/// <summary>
	/// Tab header sprites: 1 for coins, 2 for power-ups, 3 for machines.
	/// </summary>
	public Sprite MenuPopup1;
	public Sprite MenuPopup2;
	public Sprite MenuPopup3;
	/// <summary>
	/// Label showing the TotalCoins pref, rewritten after every spend or credit.
	/// </summary>
	public GameObject TotalCoins;
	/// <summary>
	/// Shown whenever a purchase with coins fails the balance check.
	/// </summary>
	public GameObject NotEnoughObj;

	//bottom shop
	public GameObject ATMIcon;
	/// <summary>
	/// Machine icons activated once the matching machine is bought for the current category.
	/// </summary>
	public GameObject NFCIcon;
	public GameObject BarCodeMachineIcon;
	public GameObject ScreenMonitor;
	/// <summary>
	/// Unlock menus whose child at index 2 checkCoinsForUnlockItem activates once the balance
	/// covers that machine's price.
	/// </summary>
	public GameObject AtmMenu;
	public GameObject BarCodeMenu;
	public GameObject NFCMEnu;

	public GameObject BuyNowBtn;
	public GameObject CoinsBuyBtn;
	public GameObject NotEnoughText;

	public GameObject StorePopup;

	/// <summary>
	/// Backdrop activated at the start of the pop-up slide-in animations.
	/// </summary>
	public GameObject TransBG;
	public GameObject LevelTarget;

	// Use this for initialization
	void Start () {
		// Keys join the item name and category number, so category 2 reads "Bags2"; a key never
		// set reads as 0.
		TopBagsText.GetComponent<Text> ().text = PlayerPrefs.GetInt ("Bags" + StaticVariables.CategorySelect).ToString ();
		TopRobotsText.GetComponent<Text> ().text = PlayerPrefs.GetInt ("Robot" + StaticVariables.CategorySelect).ToString ();
		TopCandiesText.GetComponent<Text> ().text = PlayerPrefs.GetInt ("Candy" + StaticVariables.CategorySelect).ToString ();
	}

	// Update is called once per frame
	void Update () {
	
	}



	/// <summary>
	/// Opens the coins tab and hides the other two. The special-offer button is shown from level 3
	/// on, or when the current level equals the category's stored CategoryNRandom value while
	/// CategoryNDone is 0. This method only ever shows the button, so if neither case holds it
	/// keeps its previous state.
	/// </summary>
	public void coinsClicked () {
		// A Sound pref of 0, which is also what an unset key returns, means sound is on.
		if (PlayerPrefs.GetInt ("Sound") == 0) {
			TapSound.GetComponent<AudioSource> ().Play ();
		}
		InAppMain.SetActive (true);
		if (StaticVariables.CurrentLevel >= 3) {
			specialCoinsBtn.SetActive (true);
		}

		MainIcon.GetComponent<Image> ().sprite = MenuPopup1;
		PowerUpMain.SetActive (false);
		PaymentMain.SetActive (false);
		// Categories 1 to 5 each have their own pair of keys; any other category skips this check.
		if (StaticVariables.CategorySelect == 1) {
			if (PlayerPrefs.GetInt ("Category1Done") == 0) {
				if (StaticVariables.CurrentLevel == PlayerPrefs.GetInt ("Category1Random")) {
					specialCoinsBtn.SetActive (true);
				}
			}
		} else if (StaticVariables.CategorySelect == 2) {
			if (PlayerPrefs.GetInt ("Category2Done") == 0) {
				if (StaticVariables.CurrentLevel == PlayerPrefs.GetInt ("Category2Random")) {
					specialCoinsBtn.SetActive (true);
				}
			}
		}
		else if (StaticVariables.CategorySelect == 3) {
			if (PlayerPrefs.GetInt ("Category3Done") == 0) {
				if (StaticVariables.CurrentLevel == PlayerPrefs.GetInt ("Category3Random")) {
					specialCoinsBtn.SetActive (true);
				}
			}
		}
		else if (StaticVariables.CategorySelect == 4) {
			if (PlayerPrefs.GetInt ("Category4Done") == 0) {
				if (StaticVariables.CurrentLevel == PlayerPrefs.GetInt ("Category4Random")) {
					specialCoinsBtn.SetActive (true);
				}
			}
		}
		else if (StaticVariables.CategorySelect == 5) {
			if (PlayerPrefs.GetInt ("Category5Done") == 0) {
				if (StaticVariables.CurrentLevel == PlayerPrefs.GetInt ("Category5Random")) {
					specialCoinsBtn.SetActive (true);
				}
			}
		}

	}


	/// <summary>
	/// Opens the power-ups tab and hides the coins tab, the machines tab and the special-offer
	/// button.
	/// </summary>
	public void powerUpsClicked () {
		if (PlayerPrefs.GetInt ("Sound") == 0) {
			TapSound.GetComponent<AudioSource> ().Play ();
		}
		PowerUpMain.SetActive (true);
		MainIcon.GetComponent<Image> ().sprite = MenuPopup2;
		InAppMain.SetActive (false);
		PaymentMain.SetActive (false);
		specialCoinsBtn.SetActive (false);

	}

	/// <summary>
	/// Opens the machines tab and hides the other tabs and the special-offer button.
	/// </summary>
	public void machinesClicked () {
		if (PlayerPrefs.GetInt ("Sound") == 0) {
			TapSound.GetComponent<AudioSource> ().Play ();
		}
		PaymentMain.SetActive (true);
		InAppMain.SetActive (false);
		specialCoinsBtn.SetActive (false);
		PowerUpMain.SetActive (false);
		MainIcon.GetComponent<Image> ().sprite = MenuPopup3;
	}





	public void PlayScalingPingPongStart()
	{
		// Started by name, which passes the one GameObject argument the coroutine takes.
		StartCoroutine("PlayScalingPingPong", specialCoinsBtn.gameObject);
	}




	/// <summary>
	/// Briefly pulses the given object's scale between 1 and 1.1 in ping-pong style for 0.4 s, then
	/// removes the tween component so later calls start from a fresh one.
	/// </summary>
	IEnumerator PlayScalingPingPong(GameObject image)
	{

		yield return new WaitForSeconds(0.01f);
		image.AddComponent<TweenScale>();
		image.GetComponent<TweenScale>().from = new Vector2(1.0f, 1.0f);
		image.GetComponent<TweenScale>().to = new Vector2(1.1f, 1.1f);
		image.GetComponent<TweenScale>().duration = 0.1f;
		image.GetComponent<TweenScale>().style = UITweener.Style.PingPong;
		image.GetComponent<TweenScale>().enabled = true;
		yield return new WaitForSeconds(0.4f);

		// Disable tween
		image.GetComponent<TweenScale>().enabled = false;
		Destroy(image.GetComponent<TweenScale>());
	}
		



	/// <summary>
	/// Starts the 100-coin purchase unless the isPurchased100Coins flag is set; the coins arrive
	/// later through PurchaseSuccessful, not here.
	/// </summary>
	public void coin1Clicked () {
		if (PlayerPrefs.GetInt ("Sound") == 0) {
			BuyItemSound.GetComponent<AudioSource> ().Play ();
		}
		if (PlayerPrefs.GetInt ("isPurchased100Coins") == 0) {
			AndroidInAppPurchases.PurchaseItem("com.syrinia.highschool.cafe.manager.100coins", this);
		}
	}

	/// <summary>
	/// Same flow as coin1Clicked for the 500-coin pack and its own flag.
	/// </summary>
	public void coin2Clicked () {
		if (PlayerPrefs.GetInt ("Sound") == 0) {
			BuyItemSound.GetComponent<AudioSource> ().Play ();
		}
		if (PlayerPrefs.GetInt ("isPurchased500Coins") == 0) {
			AndroidInAppPurchases.PurchaseItem("com.syrinia.highschool.cafe.manager.500coins", this);
		}
	}

	/// <summary>
	/// Same flow as coin1Clicked for the 1000-coin pack and its own flag.
	/// </summary>
	public void coin3Clicked () {
		if (PlayerPrefs.GetInt ("Sound") == 0) {
			BuyItemSound.GetComponent<AudioSource> ().Play ();
		}
		if (PlayerPrefs.GetInt ("isPurchased1000Coins") == 0) {
			AndroidInAppPurchases.PurchaseItem("com.syrinia.highschool.cafe.manager.1000coins", this);
		}
	}

	/// <summary>
	/// Starts the special-offer purchase unless isPurchasedSpecialOffer is set; the bundle is
	/// granted in PurchaseSuccessful.
	/// </summary>
	public void specialOfferClicked () {
		if (PlayerPrefs.GetInt ("Sound") == 0) {
			TapSound.GetComponent<AudioSource> ().Play ();
		}
		if (PlayerPrefs.GetInt ("isPurchasedSpecialOffer") == 0) {
			AndroidInAppPurchases.PurchaseItem("com.syrinia.highschool.cafe.manager.special", this);
		}
	}






	/// <summary>
	/// Buys one bag for the current category at 10 coins. The balance must be above 9, so 25 coins
	/// leaves 15 and one more bag; 9 coins shows the not-enough panel and changes nothing.
	/// </summary>
	public void bagClicked () {
		if (PlayerPrefs.GetInt ("Sound") == 0) {
			BuyItemSound.GetComponent<AudioSource> ().Play ();
		}
		int totalCoins = PlayerPrefs.GetInt ("TotalCoins");
		if (totalCoins > 9) {
			print ("Coins B" + totalCoins);
			int temp = PlayerPrefs.GetInt ("Bags" + StaticVariables.CategorySelect);
			PlayerPrefs.SetInt ("Bags" + StaticVariables.CategorySelect, temp + 1);
		
			PlayerPrefs.SetInt ("TotalCoins", totalCoins - 10);
			TotalCoins.GetComponent<Text> ().text = PlayerPrefs.GetInt ("TotalCoins").ToString ();
			TopBagsText.GetComponent<Text> ().text = PlayerPrefs.GetInt ("Bags" + StaticVariables.CategorySelect).ToString ();
		
		} else {
			NotEnoughObj.SetActive (true);
		}
	}

	public void robotClicked () {
		if (PlayerPrefs.GetInt ("Sound") == 0) {
			BuyItemSound.GetComponent<AudioSource> ().Play ();
		}

		int totalCoins = PlayerPrefs.GetInt ("TotalCoins");
		// A robot costs 400 coins; the balance must be above 399.
		if (totalCoins > 399) {
			int temp = PlayerPrefs.GetInt ("Robot" + StaticVariables.CategorySelect);
			PlayerPrefs.SetInt ("Robot" + StaticVariables.CategorySelect, temp + 1);
		
			PlayerPrefs.SetInt ("TotalCoins", totalCoins - 400);
			TotalCoins.GetComponent<Text> ().text = PlayerPrefs.GetInt ("TotalCoins").ToString ();
		
			TopRobotsText.GetComponent<Text> ().text = PlayerPrefs.GetInt ("Robot" + StaticVariables.CategorySelect).ToString ();
		
		} else {
			NotEnoughObj.SetActive (true);
		}
	}

	public void candyClicked () {
		if (PlayerPrefs.GetInt ("Sound") == 0) {
			BuyItemSound.GetComponent<AudioSource> ().Play ();
		}

		int totalCoins = PlayerPrefs.GetInt ("TotalCoins");
		// A candy costs 200 coins; the balance must be above 199.
		if (totalCoins > 199) {
			int temp = PlayerPrefs.GetInt ("Candy" + StaticVariables.CategorySelect);
			PlayerPrefs.SetInt ("Candy" + StaticVariables.CategorySelect, temp + 1);
		
			PlayerPrefs.SetInt ("TotalCoins", totalCoins - 200);
			TotalCoins.GetComponent<Text> ().text = PlayerPrefs.GetInt ("TotalCoins").ToString ();
		
			TopCandiesText.GetComponent<Text> ().text = PlayerPrefs.GetInt ("Candy" + StaticVariables.CategorySelect).ToString ();
		
		} else {
			NotEnoughObj.SetActive (true);
		}
	}


	/// <summary>
	/// Unlocks the ATM card for the current category once, at 500 coins. If AtmCardN is already 1,
	/// nothing happens, not even the not-enough panel, so a second tap cannot charge twice.
	/// Categories outside 1 to 5 do nothing.
	/// </summary>
	public void creditCardClicked () {
		if (PlayerPrefs.GetInt ("Sound") == 0) {
			BuyItemSound.GetComponent<AudioSource> ().Play ();
		}
		int totalCoins = PlayerPrefs.GetInt ("TotalCoins");

		if (StaticVariables.CategorySelect == 1) {
			if (PlayerPrefs.GetInt ("AtmCard1") == 0) {
				if (totalCoins > 499) {
					// Coins are deducted before the unlock flag is written; both go to PlayerPrefs
					// in the same call.
					PlayerPrefs.SetInt ("TotalCoins", totalCoins - 500);
					TotalCoins.GetComponent<Text> ().text = PlayerPrefs.GetInt ("TotalCoins").ToString ();
					PlayerPrefs.SetInt ("AtmCard1", 1);
					ATMIcon.SetActive (true);
				} else {
					NotEnoughObj.SetActive (true);
				}
			}
		} else if (StaticVariables.CategorySelect == 2) {
			if (PlayerPrefs.GetInt ("AtmCard2") == 0) {
				if (totalCoins > 499) {
					PlayerPrefs.SetInt ("TotalCoins", totalCoins - 500);
					TotalCoins.GetComponent<Text> ().text = PlayerPrefs.GetInt ("TotalCoins").ToString ();
					PlayerPrefs.SetInt ("AtmCard2", 1);
					ATMIcon.SetActive (true);
				} else {
					NotEnoughObj.SetActive (true);
				}
			}
		}else if (StaticVariables.CategorySelect == 3) {
			if (PlayerPrefs.GetInt ("AtmCard3") == 0) {
				if (totalCoins > 499) {
					PlayerPrefs.SetInt ("TotalCoins", totalCoins - 500);
					TotalCoins.GetComponent<Text> ().text = PlayerPrefs.GetInt ("TotalCoins").ToString ();
					PlayerPrefs.SetInt ("AtmCard3", 1);
					ATMIcon.SetActive (true);
				} else {
					NotEnoughObj.SetActive (true);
				}
			}
		}else if (StaticVariables.CategorySelect == 4) {
			if (PlayerPrefs.GetInt ("AtmCard4") == 0) {
				if (totalCoins > 499) {
					PlayerPrefs.SetInt ("TotalCoins", totalCoins - 500);
					TotalCoins.GetComponent<Text> ().text = PlayerPrefs.GetInt ("TotalCoins").ToString ();
					PlayerPrefs.SetInt ("AtmCard4", 1);
					ATMIcon.SetActive (true);
				} else {
					NotEnoughObj.SetActive (true);
				}
			}
		}else if (StaticVariables.CategorySelect == 5) {
			if (PlayerPrefs.GetInt ("AtmCard5") == 0) {
				if (totalCoins > 499) {
					PlayerPrefs.SetInt ("TotalCoins", totalCoins - 500);
					TotalCoins.GetComponent<Text> ().text = PlayerPrefs.GetInt ("TotalCoins").ToString ();
					PlayerPrefs.SetInt ("AtmCard5", 1);
					ATMIcon.SetActive (true);
				} else {
					NotEnoughObj.SetActive (true);
				}

			}
		}
	}

	/// <summary>
	/// Unlocks the bar-code machine for the current category once, at 700 coins, using the key
	/// "BarCode" plus the category number, so any category value works here. Success also hides
	/// ScreenMonitor and shows the machine icon.
	/// </summary>
	public void barCodeClicked () {
		if (PlayerPrefs.GetInt ("Sound") == 0) {
			BuyItemSound.GetComponent<AudioSource> ().Play ();
		}

		int totalCoins = PlayerPrefs.GetInt ("TotalCoins");
		if (PlayerPrefs.GetInt ("BarCode" + StaticVariables.CategorySelect) == 0) {
			if (totalCoins > 699) {
				PlayerPrefs.SetInt ("TotalCoins", totalCoins - 700);
				TotalCoins.GetComponent<Text> ().text = PlayerPrefs.GetInt ("TotalCoins").ToString ();
				PlayerPrefs.SetInt ("BarCode" + StaticVariables.CategorySelect, 1);
				ScreenMonitor.SetActive (false);
				BarCodeMachineIcon.SetActive (true);
			} else {
				NotEnoughObj.SetActive (true);
			}
		}
	}

	/// <summary>
	/// Unlocks NFC for the current category once, at 1000 coins; like creditCardClicked it uses
	/// fixed keys NFC1 to NFC5 and ignores other categories.
	/// </summary>
	public void nfcClicked () {
		if (PlayerPrefs.GetInt ("Sound") == 0) {
			BuyItemSound.GetComponent<AudioSource> ().Play ();
		}

		int totalCoins = PlayerPrefs.GetInt ("TotalCoins");
		if (StaticVariables.CategorySelect == 1) {
			if (PlayerPrefs.GetInt ("NFC1") == 0) {
				if (totalCoins > 999) {
					PlayerPrefs.SetInt ("TotalCoins", totalCoins - 1000);
					TotalCoins.GetComponent<Text> ().text = PlayerPrefs.GetInt ("TotalCoins").ToString ();
					PlayerPrefs.SetInt ("NFC1", 1);
					NFCIcon.SetActive (true);
				} else {
					NotEnoughObj.SetActive (true);
				}
			}
		} else if (StaticVariables.CategorySelect == 2) {
			if (PlayerPrefs.GetInt ("NFC2") == 0) {
				if (totalCoins > 999) {
					PlayerPrefs.SetInt ("TotalCoins", totalCoins - 1000);
					TotalCoins.GetComponent<Text> ().text = PlayerPrefs.GetInt ("TotalCoins").ToString ();
					PlayerPrefs.SetInt ("NFC2", 1);
					NFCIcon.SetActive (true);
				} else {
					NotEnoughObj.SetActive (true);
				}
			}
		}
		else if (StaticVariables.CategorySelect == 3) {
			if (PlayerPrefs.GetInt ("NFC3") == 0) {
				if (totalCoins > 999) {
					PlayerPrefs.SetInt ("TotalCoins", totalCoins - 1000);
					TotalCoins.GetComponent<Text> ().text = PlayerPrefs.GetInt ("TotalCoins").ToString ();
					PlayerPrefs.SetInt ("NFC3", 1);
					NFCIcon.SetActive (true);
				} else {
					NotEnoughObj.SetActive (true);
				}
			}
		}
		else if (StaticVariables.CategorySelect == 4) {
			if (PlayerPrefs.GetInt ("NFC4") == 0) {
				if (totalCoins > 999) {
					PlayerPrefs.SetInt ("TotalCoins", totalCoins - 1000);
					TotalCoins.GetComponent<Text> ().text = PlayerPrefs.GetInt ("TotalCoins").ToString ();
					PlayerPrefs.SetInt ("NFC4", 1);
					NFCIcon.SetActive (true);
				} else {
					NotEnoughObj.SetActive (true);
				}
			}
		}
		else if (StaticVariables.CategorySelect == 5) {
			if (PlayerPrefs.GetInt ("NFC5") == 0) {
				if (totalCoins > 999) {
					PlayerPrefs.SetInt ("TotalCoins", totalCoins - 1000);
					TotalCoins.GetComponent<Text> ().text = PlayerPrefs.GetInt ("TotalCoins").ToString ();
					PlayerPrefs.SetInt ("NFC5", 1);
					NFCIcon.SetActive (true);
				} else {
					NotEnoughObj.SetActive (true);
				}
			}
		}
	}
		

	void clickEventFunction () {
	}


	/// <summary>
	/// Called after a coin credit when the store was opened from the unlock-item pop-up. The level
	/// picks the machine: level 3 checks 500 coins for the ATM menu, level 5 checks 700 for the
	/// bar-code menu, level 8 checks 1000 for the NFC menu, matching those machines' prices. When
	/// the balance is enough, it shows the menu's buy-now state and hides the coin-buy button and
	/// not-enough text; other levels change nothing.
	/// </summary>
	void checkCoinsForUnlockItem () {
		if (StaticVariables.CurrentLevel == 3) {
			if (PlayerPrefs.GetInt ("TotalCoins") >= 500 ) {
				AtmMenu.transform.GetChild (2).transform.gameObject.SetActive (true);BuyNowBtn.SetActive (true);
				CoinsBuyBtn.SetActive (false);
				NotEnoughText.SetActive (false);
			}
		}
		else if (StaticVariables.CurrentLevel == 5) {
			if (PlayerPrefs.GetInt ("TotalCoins") >= 700 ) {
				BarCodeMenu.transform.GetChild (2).transform.gameObject.SetActive (true);
				BuyNowBtn.SetActive (true);
				CoinsBuyBtn.SetActive (false);
				NotEnoughText.SetActive (false);
			}
			
		}
		else if (StaticVariables.CurrentLevel == 8) {
			if (PlayerPrefs.GetInt ("TotalCoins") >= 1000 ) {
				NFCMEnu.transform.GetChild (2).transform.gameObject.SetActive (true);
				BuyNowBtn.SetActive (true);
				CoinsBuyBtn.SetActive (false);
				NotEnoughText.SetActive (false);
			}

		}
	}





	/// <summary>
	/// Matches the SKU against the four products and credits the matching one; an unmatched SKU
	/// changes nothing. Each branch adds to the saved balance, refreshes the coin label, sets
	/// InAppDoneOnce to 1, rechecks the unlock menu if needed, and fires an event through
	/// FlurryAnalyticsCheck followed by FlurrySessionEnds.
	/// </summary>
	public void PurchaseSuccessful (string SKU) {
		print ("Successfull Inapp Purchase"+SKU);
		if (SKU == "com.syrinia.highschool.cafe.manager.100coins") {


			int temp = PlayerPrefs.GetInt ("TotalCoins");
			PlayerPrefs.SetInt ("TotalCoins", temp + 100);
			TotalCoins.GetComponent<Text> ().text = PlayerPrefs.GetInt ("TotalCoins").ToString ();

			PlayerPrefs.SetInt ("InAppDoneOnce", 1);
			if (StaticVariables.StoreFromUnlockItemPopup) {
				checkCoinsForUnlockItem ();
			}
			FlurryAnalyticsCheck.StartFlurry ("100CoinsPurchased");
			StartCoroutine ("FlurrySessionEnds");
		} else if (SKU == "com.syrinia.highschool.cafe.manager.500coins") {

			int temp = PlayerPrefs.GetInt ("TotalCoins");
			PlayerPrefs.SetInt ("TotalCoins", temp + 500);
			TotalCoins.GetComponent<Text> ().text = PlayerPrefs.GetInt ("TotalCoins").ToString ();

			PlayerPrefs.SetInt ("InAppDoneOnce", 1);
			if (StaticVariables.StoreFromUnlockItemPopup) {
				checkCoinsForUnlockItem ();
			}



			FlurryAnalyticsCheck.StartFlurry ("500CoinsPurchased");
			StartCoroutine ("FlurrySessionEnds");


		} else if (SKU == "com.syrinia.highschool.cafe.manager.1000coins") {

			int temp = PlayerPrefs.GetInt ("TotalCoins");
			PlayerPrefs.SetInt ("TotalCoins", temp + 1000);
			TotalCoins.GetComponent<Text> ().text = PlayerPrefs.GetInt ("TotalCoins").ToString ();

			PlayerPrefs.SetInt ("InAppDoneOnce", 1);
			if (StaticVariables.StoreFromUnlockItemPopup) {
				checkCoinsForUnlockItem ();
			}

			FlurryAnalyticsCheck.StartFlurry ("1000CoinsPurchased");
			StartCoroutine ("FlurrySessionEnds");
		} 
		else if (SKU == "com.syrinia.highschool.cafe.manager.special") {
			int temp = PlayerPrefs.GetInt ("TotalCoins");
			PlayerPrefs.SetInt ("TotalCoins", temp + 700);

			int tempBags = PlayerPrefs.GetInt ("Bags" + StaticVariables.CategorySelect);
			PlayerPrefs.SetInt ("Bags" + StaticVariables.CategorySelect, tempBags+5);

			int tempRobots = PlayerPrefs.GetInt ("Robot" + StaticVariables.CategorySelect);
			PlayerPrefs.SetInt ("Robot" + StaticVariables.CategorySelect, tempRobots+3);

			int tempCandies = PlayerPrefs.GetInt ("Candy" + StaticVariables.CategorySelect);
			PlayerPrefs.SetInt ("Candy" + StaticVariables.CategorySelect, tempCandies+3);


			PlayerPrefs.SetInt ("InAppDoneOnce", 1);
			TopBagsText.GetComponent<Text> ().text = PlayerPrefs.GetInt ("Bags" + StaticVariables.CategorySelect).ToString ();
			TopRobotsText.GetComponent<Text> ().text = PlayerPrefs.GetInt ("Robot" + StaticVariables.CategorySelect).ToString ();
			TopCandiesText.GetComponent<Text> ().text = PlayerPrefs.GetInt ("Candy" + StaticVariables.CategorySelect).ToString ();

			TotalCoins.GetComponent<Text> ().text = PlayerPrefs.GetInt ("TotalCoins").ToString ();
			if (StaticVariables.StoreFromUnlockItemPopup) {
				checkCoinsForUnlockItem ();
			}
			FlurryAnalyticsCheck.StartFlurry ("SpecialOfferPurchased");
			StartCoroutine ("FlurrySessionEnds");

		}
	}

	/// <summary>
	/// Ends the FlurryAnalyticsCheck session 2 s after a purchase event has been started.
	/// </summary>
	IEnumerator FlurrySessionEnds () {
		yield return new WaitForSeconds (2);
		FlurryAnalyticsCheck.EndSessionFlurry ();
	}


	/// <summary>
	/// Opens the store pop-up on the power-ups tab, runs the slide-in animation and the delayed
	/// store event.
	/// </summary>
	public void BagsButtonTop () {
		if (PlayerPrefs.GetInt ("Sound") == 0) {
			TapSound.GetComponent<AudioSource> ().Play ();
		}
		PowerUpMain.SetActive (true);
		InAppMain.SetActive (false);
		MainIcon.GetComponent<Image> ().sprite = MenuPopup2;
		specialCoinsBtn.SetActive (false);
		StartCoroutine ("StorePopupAnimation", StorePopup);
		StartCoroutine (storeFlurry ());
	}

	/// <summary>
	/// Starts the "Store" event after 3 s. WaitForSeconds counts scaled time, and
	/// StorePopupAnimation sets Time.timeScale to 0 about 0.82 s in, so this wait finishes only
	/// once the time scale is nonzero again.
	/// </summary>
	IEnumerator storeFlurry () {
		
		yield return new WaitForSeconds (3f);
		FlurryAnalyticsCheck.StartFlurry ("Store");

	}


	/// <summary>
	/// Opens the store pop-up on the coins tab; the special-offer button follows the same level and
	/// category rules as coinsClicked.
	/// </summary>
	public void CoinsButton () {
		if (PlayerPrefs.GetInt ("Sound") == 0) {
			TapSound.GetComponent<AudioSource> ().Play ();
		}
		PowerUpMain.SetActive (false);
		if (StaticVariables.CurrentLevel >= 3) {
			specialCoinsBtn.SetActive (true);
		}
		if (StaticVariables.CategorySelect == 1) {
			if (PlayerPrefs.GetInt ("Category1Done") == 0) {
				if (StaticVariables.CurrentLevel == PlayerPrefs.GetInt ("Category1Random")) {
					specialCoinsBtn.SetActive (true);
				}
			}
		} else if (StaticVariables.CategorySelect == 2) {
			if (PlayerPrefs.GetInt ("Category2Done") == 0) {
				if (StaticVariables.CurrentLevel == PlayerPrefs.GetInt ("Category2Random")) {
					specialCoinsBtn.SetActive (true);
				}
			}
		}
		else if (StaticVariables.CategorySelect == 3) {
			if (PlayerPrefs.GetInt ("Category3Done") == 0) {
				if (StaticVariables.CurrentLevel == PlayerPrefs.GetInt ("Category3Random")) {
					specialCoinsBtn.SetActive (true);
				}
			}
		}
		else if (StaticVariables.CategorySelect == 4) {
			if (PlayerPrefs.GetInt ("Category4Done") == 0) {
				if (StaticVariables.CurrentLevel == PlayerPrefs.GetInt ("Category4Random")) {
					specialCoinsBtn.SetActive (true);
				}
			}
		}
		else if (StaticVariables.CategorySelect == 5) {
			if (PlayerPrefs.GetInt ("Category5Done") == 0) {
				if (StaticVariables.CurrentLevel == PlayerPrefs.GetInt ("Category5Random")) {
					specialCoinsBtn.SetActive (true);
				}
			}
		}
		MainIcon.GetComponent<Image> ().sprite = MenuPopup1;
		InAppMain.SetActive (true);
		StartCoroutine ("StorePopupAnimation", StorePopup);
		StartCoroutine (storeFlurry ());
	}

	/// <summary>
	/// Opens the store pop-up on the power-ups tab without changing the header sprite or hiding the
	/// coins tab.
	/// </summary>
	public void StoreAnim () {
		if (PlayerPrefs.GetInt ("Sound") == 0) {
			TapSound.GetComponent<AudioSource> ().Play ();
		}
		PowerUpMain.SetActive (true);
		specialCoinsBtn.SetActive (false);
		StartCoroutine ("StorePopupAnimation", StorePopup);
		StartCoroutine (storeFlurry ());
	}


	/// <summary>
	/// After 0.4 s, shows the backdrop and moves the pop-up from where it is to y 20 over 0.3 s,
	/// then settles it at the origin over 0.1 s, about 0.82 s in all. Each tween component is
	/// destroyed before the next is added so GetComponent finds the new one.
	/// </summary>
	IEnumerator StorePopupAnimation(GameObject image)
	{

		yield return new WaitForSeconds(0.4f);
		TransBG.SetActive (true);
		image.AddComponent<TweenPosition>();
		image.GetComponent<TweenPosition>().from = image.transform.localPosition;
		image.GetComponent<TweenPosition>().to = new Vector3(0, 20, 0);
		image.GetComponent<TweenPosition>().duration = 0.3f;
		image.GetComponent<TweenPosition>().enabled = true;
		yield return new WaitForSeconds(0.3f);

		// Disable tween
		Destroy(image.GetComponent<TweenPosition>());


		yield return new WaitForSeconds(0.02f);
		image.AddComponent<TweenPosition>();
		image.GetComponent<TweenPosition>().from = image.transform.localPosition;
		image.GetComponent<TweenPosition>().to = new Vector3(0, 0, 0);
		image.GetComponent<TweenPosition>().duration = 0.1f;
		image.GetComponent<TweenPosition>().enabled = true;
		yield return new WaitForSeconds(0.1f);
	
		// Disable tween
		Destroy(image.GetComponent<TweenPosition>());

		// Pausing comes last because the waits above count scaled time and would not finish once
		// the time scale is 0.
		Time.timeScale = 0f;
	}

	/// <summary>
	/// Outside the level-target flow the special pop-up is placed at the origin at once; from the
	/// level target it slides in with the same motion as the store pop-up. Both paths hide the
	/// store pop-up and level target.
	/// </summary>
	public void specialButtonClicked () {
		if (!StaticVariables.StoreFromTarget) {
			SpecialPopup.transform.localPosition = new Vector3 (0, 0, 1);
			StorePopup.SetActive (false);
			LevelTarget.SetActive (false);
		}
		else {
			StorePopup.SetActive (false);
			LevelTarget.SetActive (false);
			// Same timing as StorePopupAnimation, but this coroutine leaves Time.timeScale
			// unchanged.
			StartCoroutine ("SpecialOfferPopupAnimation", SpecialPopup.gameObject);
		}
	}
		

	/// <summary>
	/// Slides the special pop-up up to y 20 over 0.3 s, then to the origin over 0.1 s, after a 0.4
	/// s delay that shows the backdrop first.
	/// </summary>
	IEnumerator SpecialOfferPopupAnimation(GameObject image)
	{

		yield return new WaitForSeconds(0.4f);
		TransBG.SetActive (true);
		image.AddComponent<TweenPosition>();
		image.GetComponent<TweenPosition>().from = image.transform.localPosition;
		image.GetComponent<TweenPosition>().to = new Vector3(0, 20, 0);
		image.GetComponent<TweenPosition>().duration = 0.3f;
		image.GetComponent<TweenPosition>().enabled = true;
		yield return new WaitForSeconds(0.3f);

		// Disable tween
		Destroy(image.GetComponent<TweenPosition>());


		yield return new WaitForSeconds(0.02f);
		image.AddComponent<TweenPosition>();
		image.GetComponent<TweenPosition>().from = image.transform.localPosition;
		image.GetComponent<TweenPosition>().to = new Vector3(0, 0, 0);
		image.GetComponent<TweenPosition>().duration = 0.1f;
		image.GetComponent<TweenPosition>().enabled = true;
		yield return new WaitForSeconds(0.1f);

		// Disable tween
		Destroy(image.GetComponent<TweenPosition>());

	}

	/// <summary>
	/// Closes the special pop-up and clears PauseGamePlay. Outside the level-target flow it jumps
	/// the pop-up off screen and shows the store at the origin at once; from the level target the
	/// return happens when PopupReverseSpecialOffer ends.
	/// </summary>
	public void CloseButtonSpecial (RectTransform image) {
		if (PlayerPrefs.GetInt ("Sound") == 0) {
			TapSound.GetComponent<AudioSource> ().Play ();
		}
		StaticVariables.PauseGamePlay = false;
		if (!StaticVariables.StoreFromTarget) {
			SpecialPopup.transform.localPosition = new Vector3 (0, -800, 0);
			StorePopup.transform.localPosition = new Vector3 (0, 0, 0);
			StorePopup.SetActive (true);
		} else {
			StartCoroutine ("PopupReverseSpecialOffer", SpecialPopup.gameObject);
			StorePopup.transform.localPosition = new Vector3 (0, 0, 0);
		}
	}


	/// <summary>
	/// Nudges the pop-up up to y 20 over 0.1 s, then drops it to y -800 over 0.4 s, then shows the
	/// store pop-up again and, if StoreFromTarget is still set after about 0.52 s, the level target
	/// as well.
	/// </summary>
	IEnumerator PopupReverseSpecialOffer(GameObject image)
	{
		image.AddComponent<TweenPosition>();
		image.GetComponent<TweenPosition>().from = image.transform.localPosition;
		image.GetComponent<TweenPosition>().to = new Vector3(0, 20, 0);
		image.GetComponent<TweenPosition>().duration = 0.1f;
		image.GetComponent<TweenPosition>().enabled = true;
		yield return new WaitForSeconds(0.1f);

		// Disable tween
		Destroy(image.GetComponent<TweenPosition>());


		yield return new WaitForSeconds(0.02f);
		image.AddComponent<TweenPosition>();
		image.GetComponent<TweenPosition>().from = image.transform.localPosition;
		image.GetComponent<TweenPosition>().to = new Vector3(0, -800, 0);
		image.GetComponent<TweenPosition>().duration = 0.4f;
		image.GetComponent<TweenPosition>().enabled = true;
		yield return new WaitForSeconds(0.4f);

		Destroy(image.GetComponent<TweenPosition>());
		StorePopup.SetActive(true);
		if (StaticVariables.StoreFromTarget) {
			LevelTarget.SetActive (true);
		}
	}
 
}
