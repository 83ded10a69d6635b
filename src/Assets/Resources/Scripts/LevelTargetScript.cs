/*
 * Runs the pre-level screen of a level. In Start it fills in the level's target, the player's
 * stock of bags, robots and candies, and the sound and music icons, all read from PlayerPrefs
 * under keys that end in the selected category number. At levels 3, 5 and 8 it first offers an
 * ATM, bar code or NFC item for coins, and it opens the level-target popup once that item is
 * owned, bought or put off. The button handlers spend "TotalCoins" on stock and items, open and
 * close the pause, settings and store popups, and reload or leave the scene. The handlers and
 * coroutines share state through StaticVariables flags and Time.timeScale; any popup that ends in
 * PopupAnimation freezes time until a handler sets the scale back to 1.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class LevelTargetScript : MonoBehaviour
{

	/// <summary>
	/// Shown grey in Start while the stored bag count is below the level's customer count.
	/// BagButtons turns it white again once enough bags are bought.
	/// </summary>
	public GameObject BagBtn;
	/// <summary>
	/// Its Button is made interactable only once the player has at least one bag per customer,
	/// either in Start or after a purchase in BagButtons.
	/// </summary>
	public GameObject StartBtn;
	public GameObject  BagsText;
	public GameObject RobotText;
	public GameObject CandiesText;
	public GameObject TransBG;
	public GameObject StorePopup;
	public GameObject LevelTargetPopup;
	public GameObject PausePopup;
	public GameObject settingPopup;
	public GameObject SoundBtn;
	public GameObject MusicBtn;
	public GameObject settingHomeBtn;
	public GameObject storeBtn;
	public GameObject TopBagsText;
	public GameObject TopRobotsText;
	public GameObject TopCandiesText;
	public GameObject TotalCoinsText;
	public GameObject NotEnoughObj;
	public GameObject AtmMenu;
	public GameObject BarCodeMenu;
	public GameObject NFCMEnu;
	public GameObject unlockPopup;
	public GameObject PopupSound;
	/// <summary>
	/// Swapped for CoinsBuyBtn in Start when TotalCoins is below the price of the item on offer.
	/// </summary>
	public GameObject BuyNowBtn;
	public GameObject CoinsBuyBtn;
	public GameObject NotEnoughText;
	public GameObject SpecialPopup;
	public GameObject CoinsTarget1;		
	public GameObject CoinsTarget3;		
	public GameObject TargetText1;		
	public GameObject TargetText2;		
	public GameObject TargetText3;		
	public GameObject LevelNo;		
	public GameObject CustomerTarget1;		
	public GameObject CustomerTarget2;		
	public GameObject CustomerTarget3;		
	public GameObject TimeAllowed;		
	public GameObject ATMIcon;		
	public GameObject NFCIcon;		
	public GameObject BarCodeMachineIcon;		
	public GameObject ScreenMonitor;		
	/// <summary>
	/// Looked up in Start with FindObjectOfType. It supplies the coin target of each level, indexed
	/// from zero by level.
	/// </summary>
	private calculationScript _CalculationManage;
	/// <summary>
	/// False until the first BuyCoins call, so that the first call opens SpecialPopup and later
	/// calls open the store. It resets when the scene reloads, because a new component is created.
	/// </summary>
	private bool buycoinsClickFirst;

	public GameObject TapSound;
	public GameObject PauseSound;
	public GameObject TargetBtns;
	/// <summary>
	/// True while the settings buttons are fanned out. SettingButton flips it on every call.
	/// </summary>
	private bool SettingBool;
	public GameObject FAdeObj;
	public GameObject CustomerList;
	public GameObject LoadingScreen;

	/// <summary>
	/// Sprites for the sound and music toggles. A stored value of 0 means on and 1 means off, both
	/// here and in SoundButton and musicButton.
	/// </summary>
	public Sprite Sound_on;
	public Sprite Sound_off;
	public Sprite MusicOn;
	public Sprite MusicOff;
	public GameObject MainIcon;
	public GameObject InAppMain;
	public GameObject PowerUpMain;
	public GameObject PaymentMain;
	public Sprite MenuPopup1;
	public Sprite MenuPopup2;
	public Sprite MenuPopup3;

	public GameObject BagsBtn;
	public GameObject RobotBtn;
	public GameObject CandyBtn;
	public GameObject ATmBtn;
	public GameObject BarCodeBtn;
	public GameObject NFCBtn;
	public GameObject Coin1;
	public GameObject Coin2;
	public GameObject Coin3;
	public GameObject specialBtn;
	

	/// <summary>
	/// Reads PlayerPrefs directly each time. A key that has never been saved reads as 0, which
	/// means an empty stock, an unowned item and sound and music on.
	/// </summary>
	private void Start ()
	{
		// Must run before the coin target is read below, because the target comes from this
		// component's array.
		_CalculationManage = FindObjectOfType(typeof(calculationScript)) as calculationScript;

		// Levels are 1-based, so every array lookup below uses CurrentLevel-1. Level 1 reads index
		// 0, and a level of 0 would index out of range.
		LevelNo.GetComponent<Text>().text = StaticVariables.CurrentLevel.ToString();
		// Levels 4, 7 and 9 have a customer-and-time target shown through TargetText2. Every other
		// level shows a coins-and-customers target through TargetText1.
		if(StaticVariables.CurrentLevel == 4||StaticVariables.CurrentLevel == 7 || StaticVariables.CurrentLevel == 9)
		{
			CustomerTarget2.GetComponent<Text>().text = StaticVariables.TotalCustomersInLevel[StaticVariables.CurrentLevel-1].ToString();
			// The allowed time is the customer count times the level's timeArray entry, divided by
			// 60 and rounded to two places. For example, 8 customers times 20 gives 160, and
			// 160/60 = 2.666…, which is shown as 2.67.
			float timeAllowedCustomer = StaticVariables.TotalCustomersInLevel[StaticVariables.CurrentLevel-1]*StaticVariables.timeArray[StaticVariables.CurrentLevel-1];
			float timeAllowedMins = timeAllowedCustomer/60f;
			double timeAllowedFinalRound = System.Math.Round(timeAllowedMins,2);

			TargetText2.SetActive(true);
			TimeAllowed.GetComponent<Text>().text = timeAllowedFinalRound.ToString();
		}
		else 
		{
			TargetText1.SetActive(true);
			CoinsTarget1.GetComponent<Text>().text = _CalculationManage.CoinsTargetInLevel[StaticVariables.CurrentLevel-1].ToString();
			CustomerTarget1.GetComponent<Text>().text = StaticVariables.TotalCustomersInLevel[StaticVariables.CurrentLevel-1].ToString();
		}
		// The level can start only with at least one bag per customer. If a level has 12 customers
		// and the player holds 10 bags, the bag button is greyed and Start keeps its scene setting
		// until BagButtons brings the count to 12.
		int tempbags = PlayerPrefs.GetInt("Bags" + StaticVariables.CategorySelect);
		if(tempbags < StaticVariables.TotalCustomersInLevel[StaticVariables.CurrentLevel-1])
		{
			BagBtn.GetComponent<Image>().color = new Color32(100, 100, 100, 255);
		}
		else 
		{
			StartBtn.GetComponent<Button>().interactable = true;
		}

		// Copies this category's stock into both the panel labels and the top-bar labels. A
		// category outside 1 to 5 leaves the labels as they are in the scene.
		if(StaticVariables.CategorySelect == 1)
		{
			BagsText.GetComponent<Text>().text = PlayerPrefs.GetInt("Bags1").ToString();
			TopBagsText.GetComponent<Text>().text = PlayerPrefs.GetInt("Bags1").ToString();
			RobotText.GetComponent<Text>().text = PlayerPrefs.GetInt("Robot1").ToString();
			TopRobotsText.GetComponent<Text>().text = PlayerPrefs.GetInt("Robot1").ToString();
			CandiesText.GetComponent<Text>().text = PlayerPrefs.GetInt("Candy1").ToString();
			TopCandiesText.GetComponent<Text>().text = PlayerPrefs.GetInt("Candy1").ToString();
		}
		else if(StaticVariables.CategorySelect == 2)
		{
			BagsText.GetComponent<Text>().text = PlayerPrefs.GetInt("Bags2").ToString();
			TopBagsText.GetComponent<Text>().text = PlayerPrefs.GetInt("Bags2").ToString();
			RobotText.GetComponent<Text>().text = PlayerPrefs.GetInt("Robot2").ToString();
			TopRobotsText.GetComponent<Text>().text = PlayerPrefs.GetInt("Robot2").ToString();
			CandiesText.GetComponent<Text>().text = PlayerPrefs.GetInt("Candy2").ToString();
			TopCandiesText.GetComponent<Text>().text = PlayerPrefs.GetInt("Candy2").ToString();
		}
		else if(StaticVariables.CategorySelect == 3)
		{
			BagsText.GetComponent<Text>().text = PlayerPrefs.GetInt("Bags3").ToString();
			TopBagsText.GetComponent<Text>().text = PlayerPrefs.GetInt("Bags3").ToString();
			RobotText.GetComponent<Text>().text = PlayerPrefs.GetInt("Robot3").ToString();
			TopRobotsText.GetComponent<Text>().text = PlayerPrefs.GetInt("Robot3").ToString();
			CandiesText.GetComponent<Text>().text = PlayerPrefs.GetInt("Candy3").ToString();
			TopCandiesText.GetComponent<Text>().text = PlayerPrefs.GetInt("Candy3").ToString();
		}
		else if(StaticVariables.CategorySelect == 4)
		{
			BagsText.GetComponent<Text>().text = PlayerPrefs.GetInt("Bags4").ToString();
			TopBagsText.GetComponent<Text>().text = PlayerPrefs.GetInt("Bags4").ToString();
			RobotText.GetComponent<Text>().text = PlayerPrefs.GetInt("Robot4").ToString();
			TopRobotsText.GetComponent<Text>().text = PlayerPrefs.GetInt("Robot4").ToString();
			CandiesText.GetComponent<Text>().text = PlayerPrefs.GetInt("Candy4").ToString();
			TopCandiesText.GetComponent<Text>().text = PlayerPrefs.GetInt("Candy4").ToString();
		}
		else if(StaticVariables.CategorySelect == 5)
		{
			BagsText.GetComponent<Text>().text = PlayerPrefs.GetInt("Bags5").ToString();
			TopBagsText.GetComponent<Text>().text = PlayerPrefs.GetInt("Bags5").ToString();
			RobotText.GetComponent<Text>().text = PlayerPrefs.GetInt("Robot5").ToString();
			TopRobotsText.GetComponent<Text>().text = PlayerPrefs.GetInt("Robot5").ToString();
			CandiesText.GetComponent<Text>().text = PlayerPrefs.GetInt("Candy5").ToString();
			TopCandiesText.GetComponent<Text>().text = PlayerPrefs.GetInt("Candy5").ToString();
		}

		// Only the values 0 and 1 change a sprite; any other stored value leaves the scene's
		// sprite in place.
		if(PlayerPrefs.GetInt("Music") == 0)
		{
			MusicBtn.GetComponent<Image>().sprite = MusicOn;
		}
		else if (PlayerPrefs.GetInt("Music") == 1)
		{
			MusicBtn.GetComponent<Image>().sprite = MusicOff;			
		}

		if(PlayerPrefs.GetInt("Sound") == 0)
		{
			SoundBtn.GetComponent<Image>().sprite = Sound_on;
		}
		else if (PlayerPrefs.GetInt("Sound") == 1)
		{
			SoundBtn.GetComponent<Image>().sprite = Sound_off;			
		}
		// The popup sound plays only while sound is on (0).
		if(PlayerPrefs.GetInt("Sound") == 0)
		{
			PopupSound.GetComponent<AudioSource>().Play();
		}

		//Special Power Up 
		if(StaticVariables.CategorySelect == 1)
		{
			if(PlayerPrefs.GetInt("Category1Done") == 0 && StaticVariables.CurrentLevel == PlayerPrefs.GetInt("Category1Random"))
			{
				specialBtn.SetActive(true);
			}
		}
		else if(StaticVariables.CategorySelect == 2)
		{
			if(PlayerPrefs.GetInt("Category2Done") == 0 && StaticVariables.CurrentLevel == PlayerPrefs.GetInt("Category2Random"))
			{
				specialBtn.SetActive(true);
			}
		}
		else if(StaticVariables.CategorySelect == 3)
		{
			if(PlayerPrefs.GetInt("Category3Done") == 0 && StaticVariables.CurrentLevel == PlayerPrefs.GetInt("Category3Random"))
			{
				specialBtn.SetActive(true);
			}
		}
		else if(StaticVariables.CategorySelect == 4)
		{
			if(PlayerPrefs.GetInt("Category4Done") == 0 && StaticVariables.CurrentLevel == PlayerPrefs.GetInt("Category4Random"))
			{
				specialBtn.SetActive(true);
			}
		}
		else if(StaticVariables.CategorySelect == 5)
		{
			if(PlayerPrefs.GetInt("Category5Done") == 0 && StaticVariables.CurrentLevel == PlayerPrefs.GetInt("Category5Random"))
			{
				specialBtn.SetActive(true);
			}
		}


		// Item gates: level 3 offers the ATM item for 500 coins, level 5 the bar code item for
		// 700, and level 8 the NFC item for 1000. When the item is not owned (0), the matching
		// menu and the unlock popup open instead of the level target. When it is owned (1), the
		// target popup slides in. Any other stored value opens neither popup.
		if(StaticVariables.CurrentLevel == 3)
		{
			if(StaticVariables.CategorySelect == 1)
			{
				if(PlayerPrefs.GetInt("AtmCard1") == 0)
				{
					AtmMenu.SetActive(true);
					// With too few coins, child 2 of the menu is hidden, BuyNow is swapped for the
					// coin-buy button and the shortfall text is shown, so the player can only go
					// to the store or put the purchase off.
					if(PlayerPrefs.GetInt("TotalCoins") <500)
					{
						AtmMenu.transform.GetChild(2).transform.gameObject.SetActive(false);
						BuyNowBtn.SetActive(false);
						CoinsBuyBtn.SetActive(true);
						NotEnoughText.SetActive(true);
					}
					unlockPopup.SetActive(true);
				}
				else if(PlayerPrefs.GetInt("AtmCard1") == 1)
				{
					StartCoroutine ("PopupAnimation2",this.LevelTargetPopup);
				}
			}
			else if(StaticVariables.CategorySelect == 2)
			{
				if(PlayerPrefs.GetInt("AtmCard2") == 0)
				{
					AtmMenu.SetActive(true);
					if(PlayerPrefs.GetInt("TotalCoins") <500)
					{
						AtmMenu.transform.GetChild(2).transform.gameObject.SetActive(false);
						BuyNowBtn.SetActive(false);
						CoinsBuyBtn.SetActive(true);
						NotEnoughText.SetActive(true);
					}
					unlockPopup.SetActive(true);
				}
				else if(PlayerPrefs.GetInt("AtmCard2") == 1)
				{
					StartCoroutine ("PopupAnimation2",this.LevelTargetPopup);
				}
			}
			else if(StaticVariables.CategorySelect >= 3)
			{
				// Builds the same "AtmCard"+category key that the two branches above spell out, so
				// categories 3 and up behave like 1 and 2.
				if(PlayerPrefs.GetInt("AtmCard" + StaticVariables.CategorySelect) == 0)
				{
					AtmMenu.SetActive(true);
					if(PlayerPrefs.GetInt("TotalCoins") <500)
					{
						AtmMenu.transform.GetChild(2).transform.gameObject.SetActive(false);
						BuyNowBtn.SetActive(false);
						CoinsBuyBtn.SetActive(true);
						NotEnoughText.SetActive(true);
					}
					unlockPopup.SetActive(true);
				}
				else if(PlayerPrefs.GetInt("AtmCard" + StaticVariables.CategorySelect) == 1)
				{
					StartCoroutine ("PopupAnimation2",this.LevelTargetPopup);
				}
			}
		}
		else if(StaticVariables.CurrentLevel == 5)
		{
			// A single concatenated key covers every category for the bar code item.
			if(PlayerPrefs.GetInt("BarCode" + StaticVariables.CategorySelect) == 0)
			{
				BarCodeMenu.SetActive(true);
				if(PlayerPrefs.GetInt("TotalCoins") <700)
				{
					BarCodeMenu.transform.GetChild(2).transform.gameObject.SetActive(false);
					BuyNowBtn.SetActive(false);
					CoinsBuyBtn.SetActive(true);
					NotEnoughText.SetActive(true);
				}
				unlockPopup.SetActive(true);
			}
			else if(PlayerPrefs.GetInt("BarCode" + StaticVariables.CategorySelect) == 1)
			{
				StartCoroutine ("PopupAnimation2",this.LevelTargetPopup);
			}
		}
		else if(StaticVariables.CurrentLevel == 8)
		{
			if(StaticVariables.CategorySelect == 1)
			{
				if(PlayerPrefs.GetInt("NFC1") == 0)
				{
					NFCMEnu.SetActive(true);
					if(PlayerPrefs.GetInt("TotalCoins") <1000)
					{
						NFCMEnu.transform.GetChild(2).transform.gameObject.SetActive(false);
						BuyNowBtn.SetActive(false);
						CoinsBuyBtn.SetActive(true);
						NotEnoughText.SetActive(true);
					}
					unlockPopup.SetActive(true);
				}
				else if(PlayerPrefs.GetInt("NFC1") == 1)
				{
					StartCoroutine ("PopupAnimation2",this.LevelTargetPopup);
				}
			}
			else if(StaticVariables.CategorySelect == 2)
			{
				if(PlayerPrefs.GetInt("NFC2") == 0)
				{
					NFCMEnu.SetActive(true);
					if(PlayerPrefs.GetInt("TotalCoins") <1000)
					{
						NFCMEnu.transform.GetChild(2).transform.gameObject.SetActive(false);
						BuyNowBtn.SetActive(false);
						CoinsBuyBtn.SetActive(true);
						NotEnoughText.SetActive(true);
					}
					unlockPopup.SetActive(true);
				}
				else if(PlayerPrefs.GetInt("NFC2") == 1)
				{
					StartCoroutine ("PopupAnimation2",this.LevelTargetPopup);
				}
			}
			else if(StaticVariables.CategorySelect >= 3)
			{
				if(PlayerPrefs.GetInt("NFC" + StaticVariables.CategorySelect) == 0)
				{
					NFCMEnu.SetActive(true);
					if(PlayerPrefs.GetInt("TotalCoins") <1000)
					{
						NFCMEnu.transform.GetChild(2).transform.gameObject.SetActive(false);
						BuyNowBtn.SetActive(false);
						CoinsBuyBtn.SetActive(true);
						NotEnoughText.SetActive(true);
					}
					unlockPopup.SetActive(true);
				}
				else if(PlayerPrefs.GetInt("NFC" + StaticVariables.CategorySelect) == 1)
				{
					StartCoroutine ("PopupAnimation2",this.LevelTargetPopup);
				}
			}
		}
			else
		{
			// Every level without an item gate goes straight to the target popup.
			StartCoroutine ("PopupAnimation2",this.LevelTargetPopup);
		}

		// Shows the ATM and NFC icons for items bought in this category in an earlier session,
		// whatever the level.
		if(StaticVariables.CategorySelect == 1 && PlayerPrefs.GetInt("AtmCard1") == 1)
		{
			ATMIcon.SetActive(true);
		}
		else if(StaticVariables.CategorySelect == 2 && PlayerPrefs.GetInt("AtmCard2") == 1)
		{
			ATMIcon.SetActive(true);
		}
		else if(StaticVariables.CategorySelect == 3 && PlayerPrefs.GetInt("AtmCard3") == 1)
		{
			ATMIcon.SetActive(true);
		}
		else if(StaticVariables.CategorySelect == 4 && PlayerPrefs.GetInt("AtmCard4") == 1)
		{
			ATMIcon.SetActive(true);
		}
		else if(StaticVariables.CategorySelect == 5 && PlayerPrefs.GetInt("AtmCard5") == 1)
		{
			ATMIcon.SetActive(true);
		}	

		if(StaticVariables.CategorySelect == 1 && PlayerPrefs.GetInt("NFC1") == 1)
		{
			NFCIcon.SetActive(true);
		}
		else if(StaticVariables.CategorySelect == 2 && PlayerPrefs.GetInt("NFC2") == 1)
		{
			NFCIcon.SetActive(true);
		}
		else if(StaticVariables.CategorySelect == 3 && PlayerPrefs.GetInt("NFC3") == 1)
		{
			NFCIcon.SetActive(true);
		}
		else if(StaticVariables.CategorySelect == 4 && PlayerPrefs.GetInt("NFC4") == 1)
		{
			NFCIcon.SetActive(true);
		}
		else if(StaticVariables.CategorySelect == 5 && PlayerPrefs.GetInt("NFC5") == 1)
		{
			NFCIcon.SetActive(true);
		}	
		// The analytics event name joins category and level, for example "Category2Level5".
		FlurryAnalyticsCheck.StartFlurry("Category" + StaticVariables.CategorySelect + "Level" + StaticVariables.CurrentLevel);
	}	

	/// <summary>
	/// Buys the item gated at the current level. It deducts the price from TotalCoins, refreshes
	/// the coin label, stores the ownership flag as 1, closes the unlock popup and slides in the
	/// level target. For example, 1200 coins minus the NFC price of 1000 leaves 200. Nothing
	/// happens if the item is already owned.
	/// </summary>
	public void BuyNow()
	{
		if(PlayerPrefs.GetInt("Sound") == 0)
		{
			TapSound.GetComponent<AudioSource>().Play();
		}
		if(StaticVariables.CurrentLevel == 3)
		{
			if(StaticVariables.CategorySelect == 1 && PlayerPrefs.GetInt("AtmCard1") == 0)
			{
				// At level 3, a shortfall does nothing more than the tap sound; levels 5 and 8
				// open NotEnoughObj instead.
				if(PlayerPrefs.GetInt("TotalCoins") >= 500)
				{
					ATMIcon.SetActive(true);
					PlayerPrefs.SetInt("TotalCoins",PlayerPrefs.GetInt("TotalCoins") - 500);
					TotalCoinsText.GetComponent<Text>().text = PlayerPrefs.GetInt("TotalCoins").ToString();

					PlayerPrefs.SetInt("AtmCard1",1);
					unlockPopup.SetActive(false);
					StartCoroutine ("PopupAnimation2",this.LevelTargetPopup);
				}
			}
			else if(StaticVariables.CategorySelect == 2 && PlayerPrefs.GetInt("AtmCard2") == 0)
			{
				if(PlayerPrefs.GetInt("TotalCoins") >= 500)
				{
					ATMIcon.SetActive(true);
					PlayerPrefs.SetInt("TotalCoins",PlayerPrefs.GetInt("TotalCoins") - 500);
					TotalCoinsText.GetComponent<Text>().text = PlayerPrefs.GetInt("TotalCoins").ToString();

					PlayerPrefs.SetInt("AtmCard2",1);
					unlockPopup.SetActive(false);
					StartCoroutine ("PopupAnimation2",this.LevelTargetPopup);
				}
			}
			else if(StaticVariables.CategorySelect == 3 && PlayerPrefs.GetInt("AtmCard3") == 0)
			{
				if(PlayerPrefs.GetInt("TotalCoins") >= 500)
				{
					ATMIcon.SetActive(true);
					PlayerPrefs.SetInt("TotalCoins",PlayerPrefs.GetInt("TotalCoins") - 500);
					TotalCoinsText.GetComponent<Text>().text = PlayerPrefs.GetInt("TotalCoins").ToString();

					PlayerPrefs.SetInt("AtmCard3",1);
					unlockPopup.SetActive(false);
					StartCoroutine ("PopupAnimation2",this.LevelTargetPopup);
				}
			}
			else if(StaticVariables.CategorySelect == 4 && PlayerPrefs.GetInt("AtmCard4") == 0)
			{
				if(PlayerPrefs.GetInt("TotalCoins") >= 500)
				{
					ATMIcon.SetActive(true);
					PlayerPrefs.SetInt("TotalCoins",PlayerPrefs.GetInt("TotalCoins") - 500);
					TotalCoinsText.GetComponent<Text>().text = PlayerPrefs.GetInt("TotalCoins").ToString();
					
					PlayerPrefs.SetInt("AtmCard4",1);
					unlockPopup.SetActive(false);
					StartCoroutine ("PopupAnimation2",this.LevelTargetPopup);
				}
			}
			else if(StaticVariables.CategorySelect == 5 && PlayerPrefs.GetInt("AtmCard5") == 0)
			{
				if(PlayerPrefs.GetInt("TotalCoins") >= 500)
				{
					ATMIcon.SetActive(true);
					PlayerPrefs.SetInt("TotalCoins",PlayerPrefs.GetInt("TotalCoins") - 500);
					TotalCoinsText.GetComponent<Text>().text = PlayerPrefs.GetInt("TotalCoins").ToString();
					
					PlayerPrefs.SetInt("AtmCard5",1);
					unlockPopup.SetActive(false);
					StartCoroutine ("PopupAnimation2",this.LevelTargetPopup);
				}
			}
		}
		else if(StaticVariables.CurrentLevel == 5)
		{
			if(PlayerPrefs.GetInt("BarCode" + StaticVariables.CategorySelect) == 0)
			{
				if(PlayerPrefs.GetInt("TotalCoins") >= 700)
				{
					// Buying the bar code item hides ScreenMonitor and shows the bar code machine
					// icon in its place.
					ScreenMonitor.SetActive(false);
					BarCodeMachineIcon.SetActive(true);
					PlayerPrefs.SetInt("TotalCoins",PlayerPrefs.GetInt("TotalCoins") - 700);
					TotalCoinsText.GetComponent<Text>().text = PlayerPrefs.GetInt("TotalCoins").ToString();
					
					PlayerPrefs.SetInt("BarCode"+ StaticVariables.CategorySelect,1);
					unlockPopup.SetActive(false);
					StartCoroutine ("PopupAnimation2",this.LevelTargetPopup);
				}
				else 
				{
					NotEnoughObj.SetActive(true);
				}
			}
		}
		else if(StaticVariables.CurrentLevel == 8)
		{
			if(StaticVariables.CategorySelect == 1 && PlayerPrefs.GetInt("NFC1") == 0)
			{
				if(PlayerPrefs.GetInt("TotalCoins") >= 1000)
				{
					NFCIcon.SetActive(true);
					PlayerPrefs.SetInt("TotalCoins",PlayerPrefs.GetInt("TotalCoins") - 1000);
					TotalCoinsText.GetComponent<Text>().text = PlayerPrefs.GetInt("TotalCoins").ToString();
					
					PlayerPrefs.SetInt("NFC1",1);
					unlockPopup.SetActive(false);
					StartCoroutine ("PopupAnimation2",this.LevelTargetPopup);
					NFCIcon.SetActive(true);
				}
				else 
				{
					NotEnoughObj.SetActive(true);
				}
			}
			else if(StaticVariables.CategorySelect == 2 && PlayerPrefs.GetInt("NFC2") == 0)
			{
				if(PlayerPrefs.GetInt("TotalCoins") >= 1000)
				{
					NFCIcon.SetActive(true);
					PlayerPrefs.SetInt("TotalCoins",PlayerPrefs.GetInt("TotalCoins") - 1000);
					TotalCoinsText.GetComponent<Text>().text = PlayerPrefs.GetInt("TotalCoins").ToString();
					
					PlayerPrefs.SetInt("NFC2",1);
					unlockPopup.SetActive(false);
					StartCoroutine ("PopupAnimation2",this.LevelTargetPopup);
				}
				else 
				{
					NotEnoughObj.SetActive(true);
				}
			}
			else if(StaticVariables.CategorySelect == 3 && PlayerPrefs.GetInt("NFC3") == 0)
			{
				if(PlayerPrefs.GetInt("TotalCoins") >= 1000)
				{
					NFCIcon.SetActive(true);
					PlayerPrefs.SetInt("TotalCoins",PlayerPrefs.GetInt("TotalCoins") - 1000);
					TotalCoinsText.GetComponent<Text>().text = PlayerPrefs.GetInt("TotalCoins").ToString();
					
					PlayerPrefs.SetInt("NFC3",1);
					unlockPopup.SetActive(false);
					StartCoroutine ("PopupAnimation2",this.LevelTargetPopup);
				}
				else 
				{
					NotEnoughObj.SetActive(true);
				}
			}
			else if(StaticVariables.CategorySelect == 4 && PlayerPrefs.GetInt("NFC4") == 0)
			{
				if(PlayerPrefs.GetInt("TotalCoins") >= 1000)
				{
					NFCIcon.SetActive(true);
					PlayerPrefs.SetInt("TotalCoins",PlayerPrefs.GetInt("TotalCoins") - 1000);
					TotalCoinsText.GetComponent<Text>().text = PlayerPrefs.GetInt("TotalCoins").ToString();
					
					PlayerPrefs.SetInt("NFC4",1);
					unlockPopup.SetActive(false);
					StartCoroutine ("PopupAnimation2",this.LevelTargetPopup);
				}
				else 
				{
					NotEnoughObj.SetActive(true);
				}
			}
			else if(StaticVariables.CategorySelect == 5 && PlayerPrefs.GetInt("NFC5") == 0)
			{
				if(PlayerPrefs.GetInt("TotalCoins") >= 1000)
				{
					NFCIcon.SetActive(true);
					PlayerPrefs.SetInt("TotalCoins",PlayerPrefs.GetInt("TotalCoins") - 1000);
					TotalCoinsText.GetComponent<Text>().text = PlayerPrefs.GetInt("TotalCoins").ToString();
					
					PlayerPrefs.SetInt("NFC5",1);
					unlockPopup.SetActive(false);
					StartCoroutine ("PopupAnimation2",this.LevelTargetPopup);
				}
				else 
				{
					NotEnoughObj.SetActive(true);
				}
			}
		}
	}

	/// <summary>
	/// Opens SpecialPopup on the first call and the store on later ones. In both cases it shows the
	/// special button and sets StoreFromUnlockItemPopup. CloseButtonStore reads that flag to put
	/// the level target back in place and then clears it.
	/// </summary>
	public void BuyCoins()
	{

		if(PlayerPrefs.GetInt("Sound") == 0)
		{
			TapSound.GetComponent<AudioSource>().Play();
		}
		if(!buycoinsClickFirst)
		{
			StartCoroutine ("PopupAnimation2",this.SpecialPopup.gameObject);
			buycoinsClickFirst = true;
		}
		else
		{
			StartCoroutine ("PopupAnimation2",this.StorePopup);
			// Logs the store event 3 seconds after opening.
			StartCoroutine(storeFlurry());
		}
		specialBtn.SetActive(true);
		StaticVariables.StoreFromUnlockItemPopup = true;

	}

	/// <summary>
	/// WaitForSeconds runs on scaled time, so this delay stalls for as long as Time.timeScale is 0.
	/// </summary>
	private IEnumerator storeFlurry()
	{
		yield return new WaitForSeconds(3f);
		FlurryAnalyticsCheck.StartFlurry("Store");
	}

	/// <summary>
	/// BuyLater and BuyCoinsUnlockItem both close the unlock popup without buying and slide in the
	/// level target, so the level can still be played without the item.
	/// </summary>
	public void BuyLater()
	{
		if(PlayerPrefs.GetInt("Sound") == 0)
		{
			TapSound.GetComponent<AudioSource>().Play();
		}
		unlockPopup.SetActive(false);
		StartCoroutine ("PopupAnimation2",this.LevelTargetPopup);
	}

	
	public void BuyCoinsUnlockItem()
	{
		if(PlayerPrefs.GetInt("Sound") == 0)
		{
			TapSound.GetComponent<AudioSource>().Play();
		}
		unlockPopup.SetActive(false);
		StartCoroutine ("PopupAnimation2",this.LevelTargetPopup);
	}

	/// <summary>
	/// Slides the popup up to local y = 20 over 0.3 s, then settles it at the origin over 0.1 s,
	/// and finally sets Time.timeScale to 0, which pauses the game behind the popup. Any later
	/// WaitForSeconds coroutine stalls until a handler such as ResumeButton or CloseButton sets the
	/// scale back to 1.
	/// </summary>
	IEnumerator PopupAnimation (GameObject image)
	{
		// Waits 0.4 s of scaled time before it starts, so it never begins while time is already
		// frozen.
		yield return new WaitForSeconds(0.4f);
		image.AddComponent<TweenPosition>();
		image.GetComponent<TweenPosition>().from = image.transform.localPosition;
		image.GetComponent<TweenPosition>().to = new Vector3(0, 20, 0);
		image.GetComponent<TweenPosition>().duration = 0.3f;
		image.GetComponent<TweenPosition>().enabled = true;
		yield return new WaitForSeconds(0.3f);
		// Destroy takes effect at the end of the frame. The 0.02 s wait lets the first
		// TweenPosition go before a new one is added, so that GetComponent picks up the new tween.
		Destroy (image.GetComponent<TweenPosition>());
		yield return new WaitForSeconds(0.02f);
		image.AddComponent<TweenPosition>();
		image.GetComponent<TweenPosition>().from = image.transform.localPosition;
		image.GetComponent<TweenPosition>().to = new Vector3(0, 0, 0);
		image.GetComponent<TweenPosition>().duration = 0.1f;
		image.GetComponent<TweenPosition>().enabled = true;
		yield return new WaitForSeconds(0.1f);
		Destroy (image.GetComponent<TweenPosition>());
		Time.timeScale = 0;
	}
	
	/// <summary>
	/// Runs the same rise-and-settle slide as PopupAnimation but leaves Time.timeScale unchanged.
	/// It is used wherever play or other coroutines must keep running.
	/// </summary>
	IEnumerator PopupAnimation2 (GameObject image)
	{
		yield return new WaitForSeconds(0.4f);
		image.AddComponent<TweenPosition>();
		image.GetComponent<TweenPosition>().from = image.transform.localPosition;
		image.GetComponent<TweenPosition>().to = new Vector3(0, 20, 0);
		image.GetComponent<TweenPosition>().duration = 0.3f;
		image.GetComponent<TweenPosition>().enabled = true;
		yield return new WaitForSeconds(0.3f);
		Destroy (image.GetComponent<TweenPosition>());
		yield return new WaitForSeconds(0.02f);
		image.AddComponent<TweenPosition>();
		image.GetComponent<TweenPosition>().from = image.transform.localPosition;
		image.GetComponent<TweenPosition>().to = new Vector3(0, 0, 0);
		image.GetComponent<TweenPosition>().duration = 0.1f;
		image.GetComponent<TweenPosition>().enabled = true;
		yield return new WaitForSeconds(0.1f);
		Destroy (image.GetComponent<TweenPosition>());
	}
	/// <summary>
	/// Slides a popup up to y = 20 over 0.1 s, then down to y = -800 over 0.4 s, which is about
	/// 0.52 s in all, and then hides the dark TransBG overlay.
	/// </summary>
	IEnumerator PopupReverseAnimation (GameObject image)
	{
		image.AddComponent<TweenPosition>();
		image.GetComponent<TweenPosition>().from = image.transform.localPosition;
		image.GetComponent<TweenPosition>().to = new Vector3(0, 20, 0);
		image.GetComponent<TweenPosition>().duration = 0.1f;
		image.GetComponent<TweenPosition>().enabled = true;
		yield return new WaitForSeconds(0.1f);
		Destroy (image.GetComponent<TweenPosition>());
		yield return new WaitForSeconds(0.02f);
		image.AddComponent<TweenPosition>();
		image.GetComponent<TweenPosition>().from = image.transform.localPosition;
		image.GetComponent<TweenPosition>().to = new Vector3(0, -800f, 0);
		image.GetComponent<TweenPosition>().duration = 0.4f;
		image.GetComponent<TweenPosition>().enabled = true;
		yield return new WaitForSeconds(0.4f);
		Destroy (image.GetComponent<TweenPosition>());
		TransBG.SetActive(false);
	}

	private void Update ()
	{
	}

	/// <summary>
	/// Buys one bag for 10 coins for the selected category and updates both bag labels and the coin
	/// label. When the count reaches the level's customer count, it restores the bag button colour
	/// and enables Start. For example, needing 12 bags with 11 held and 25 coins gives 12 bags, 15
	/// coins and an active Start button.
	/// </summary>
	public void BagButtons ()
	{
		if(PlayerPrefs.GetInt("Sound") == 0)
		{
			TargetBtns.GetComponent<AudioSource>().Play();
		}
		if(PlayerPrefs.GetInt("Bags" + StaticVariables.CategorySelect) >=0 && PlayerPrefs.GetInt("TotalCoins") >= 10)
		{
			PlayerPrefs.SetInt("Bags" + StaticVariables.CategorySelect ,PlayerPrefs.GetInt("Bags" + StaticVariables.CategorySelect)+1);
			BagsText.GetComponent<Text>().text = PlayerPrefs.GetInt("Bags" + StaticVariables.CategorySelect).ToString();
			TopBagsText.GetComponent<Text>().text = PlayerPrefs.GetInt("Bags" + StaticVariables.CategorySelect).ToString();
			
			int totalCoins = PlayerPrefs.GetInt ("TotalCoins");
			PlayerPrefs.SetInt ("TotalCoins", (totalCoins - 10));
			TotalCoinsText.GetComponent<Text>().text = PlayerPrefs.GetInt("TotalCoins").ToString();
			// Checked after every purchase, so extra bags past the target just keep Start enabled.
			if(PlayerPrefs.GetInt("Bags" + StaticVariables.CategorySelect) >= StaticVariables.TotalCustomersInLevel[StaticVariables.CurrentLevel-1])
			{
				BagBtn.GetComponent<Image>().color = new Color32(255, 255, 255, 255);
				StartBtn.GetComponent<Button>().interactable = true;
			}
		}
		else
		{
			print ("Not Enough Coins");
			NotEnoughObj.SetActive(true);
		}
	}

	/// <summary>
	/// Buys one robot for 400 coins. With fewer than 400 coins, the not-enough panel opens instead.
	/// </summary>
	public void RobotButtons ()
	{
		if(PlayerPrefs.GetInt("Sound") == 0)
		{
			TargetBtns.GetComponent<AudioSource>().Play();
		}
		if(PlayerPrefs.GetInt("Robot" + StaticVariables.CategorySelect) >=0 && PlayerPrefs.GetInt("TotalCoins") >= 400)
		{
			PlayerPrefs.SetInt("Robot" + StaticVariables.CategorySelect ,PlayerPrefs.GetInt("Robot" + StaticVariables.CategorySelect)+1);
			RobotText.GetComponent<Text>().text = PlayerPrefs.GetInt("Robot" + StaticVariables.CategorySelect).ToString();
			
			int totalCoins = PlayerPrefs.GetInt ("TotalCoins");
			PlayerPrefs.SetInt ("TotalCoins", (totalCoins - 400));
			TotalCoinsText.GetComponent<Text>().text = PlayerPrefs.GetInt("TotalCoins").ToString();
			TopRobotsText.GetComponent<Text>().text = PlayerPrefs.GetInt("Robot" + StaticVariables.CategorySelect).ToString();
		}
		else
		{
			print ("Not Enough Coins");
			NotEnoughObj.SetActive(true);

		}
	}

	/// <summary>
	/// Buys one candy for 200 coins. CloseButtonStore later uses up a candy to refill a customer
	/// when the store was opened from the save popup.
	/// </summary>
	public void CandiesButtons ()
	{
		if(PlayerPrefs.GetInt("Sound") == 0)
		{
			TargetBtns.GetComponent<AudioSource>().Play();
		}
		if(PlayerPrefs.GetInt("Candy" + StaticVariables.CategorySelect) >=0 && PlayerPrefs.GetInt("TotalCoins") >= 200)
		{
			PlayerPrefs.SetInt("Candy" + StaticVariables.CategorySelect ,PlayerPrefs.GetInt("Candy" + StaticVariables.CategorySelect)+1);
			CandiesText.GetComponent<Text>().text = PlayerPrefs.GetInt("Candy" + StaticVariables.CategorySelect).ToString();
			
			int totalCoins = PlayerPrefs.GetInt ("TotalCoins");
			PlayerPrefs.SetInt ("TotalCoins", (totalCoins - 200));
			TotalCoinsText.GetComponent<Text>().text = PlayerPrefs.GetInt("TotalCoins").ToString();
			TopCandiesText.GetComponent<Text>().text = PlayerPrefs.GetInt("Candy" + StaticVariables.CategorySelect).ToString();
		}
		else
		{
			print ("Not Enough Coins");
			NotEnoughObj.SetActive(true);
		}
	}
	
	public void CloseButtonNotEnough()
	{
		NotEnoughObj.SetActive(false);
	}

	/// <summary>
	/// Opens the store from the target screen. It closes the not-enough and unlock panels and
	/// removes any TweenPosition left on the target popup. It then sets Time.timeScale to 1 first,
	/// because the store slide waits with WaitForSeconds and would never start while time is
	/// frozen.
	/// </summary>
	public void StoreButtonTarget (RectTransform Btn)
	{
		if(PlayerPrefs.GetInt("Sound") == 0)
		{
			PopupSound.GetComponent<AudioSource>().Play();
		}
		NotEnoughObj.SetActive(false);
		unlockPopup.SetActive(false);
		Destroy(LevelTargetPopup.GetComponent<TweenPosition>());
		Time.timeScale = 1;
		StartCoroutine ("PopupAnimation2",this.StorePopup);
		StartCoroutine(storeFlurry());
	}

	/// <summary>
	/// Activates the store 0.6 s after being started and then slides it in. Only scaled time counts
	/// toward that delay.
	/// </summary>
	IEnumerator StorePopupAnim ()
	{
		yield return new WaitForSeconds (0.6f);
		StorePopup.SetActive (true);
		StartCoroutine ("PopupAnimation2",this.StorePopup);
		StartCoroutine(storeFlurry());
	}
	

	/// <summary>
	/// Sets both pause flags and opens the pause popup over TransBG. It uses PopupAnimation, so
	/// time freezes about 0.82 s later, once the slide has finished. It then requests an
	/// interstitial ad.
	/// </summary>
	public void PauseButton ()
{
		if(PlayerPrefs.GetInt("Sound") == 0)
		{
			PauseSound.GetComponent<AudioSource>().Play();
		}
			// Must come before the coroutine starts, since PopupAnimation moves the popup but
			// never activates it.
			TransBG.SetActive (true);
			PausePopup.SetActive (true);
			StartCoroutine ("PopupAnimation", this.PausePopup);
			StaticVariables.PauseGamePlay = true;
			StaticVariables.PauseBelt = true;
		ConsoliAds.Instance.ShowInterstitial(1);
		
	}
	/// <summary>
	/// Toggles the settings fan. Opening moves the home, music and sound buttons to fixed local
	/// offsets over 0.2 s. Closing moves them back to (0,0,1) and hides them through AnimFinish
	/// once that 0.2 s has passed.
	/// </summary>
	public void SettingButton (GameObject obj)
	{
		if(PlayerPrefs.GetInt("Sound") == 0)
		{
			TapSound.GetComponent<AudioSource>().Play();
		}
		// The buttons are activated even when closing, so the slide back stays visible until
		// AnimFinish hides them.
		settingHomeBtn.SetActive (true);
		MusicBtn.SetActive (true);
		SoundBtn.SetActive (true);

				if(!SettingBool)
				{
					iTween.MoveTo(settingHomeBtn, iTween.Hash("position", new Vector3(80,0,0), "time", 0.2f, "easeType",  iTween.EaseType.linear,"islocal", true));
					iTween.MoveTo(MusicBtn, iTween.Hash("position", new Vector3(-10,-65,0), "time", 0.2f, "easeType",  iTween.EaseType.linear,"islocal", true));
					iTween.MoveTo(SoundBtn, iTween.Hash("position", new Vector3(60,-65,0), "time", 0.2f, "easeType",  iTween.EaseType.linear,"islocal", true));
					SettingBool = true;
				}
				else
				{
					iTween.MoveTo(settingHomeBtn, iTween.Hash("position", new Vector3(0,0,1), "time", 0.2f, "easeType",  iTween.EaseType.linear,"islocal", true));
					iTween.MoveTo(MusicBtn, iTween.Hash("position", new Vector3(0,0,1), "time", 0.2f, "easeType",  iTween.EaseType.linear,"islocal", true));
					iTween.MoveTo(SoundBtn, iTween.Hash("position", new Vector3(0,0,1), "time", 0.2f, "easeType",  iTween.EaseType.linear,"islocal", true));
					SettingBool = false;
					StartCoroutine("AnimFinish");
				}
	}

	/// <summary>
	/// Its 0.2 s wait matches the iTween time in SettingButton, so the buttons are hidden only
	/// after they have slid back.
	/// </summary>
	IEnumerator AnimFinish()
	{
		yield return new WaitForSeconds(0.2f);
		settingHomeBtn.SetActive (false);
		MusicBtn.SetActive (false);
		SoundBtn.SetActive (false);
	}

	/// <summary>
	/// Undoes PauseButton: it clears both pause flags, hides the overlay and pause popup at once
	/// with no slide, and restarts time.
	/// </summary>
	public void ResumeButton ()
	{
		if(PlayerPrefs.GetInt("Sound") == 0)
		{
			TapSound.GetComponent<AudioSource>().Play();
		}
		StaticVariables.PauseGamePlay = false;
		StaticVariables.PauseBelt = false;
		TransBG.SetActive (false);
		Time.timeScale = 1;
		PausePopup.SetActive (false);
	}

	/// <summary>
	/// Time.timeScale is global and keeps its value across scene loads, so it is set back to 1
	/// before the same scene is reloaded after the static reset.
	/// </summary>
	public void RestartButton ()
	{
		if(PlayerPrefs.GetInt("Sound") == 0)
		{
			TapSound.GetComponent<AudioSource>().Play();
		}
		StaticVariables.resetAllVariables();
		Time.timeScale = 1;
		Application.LoadLevel (Application.loadedLevel);
	}

	public void HomeButton ()
	{
		if(PlayerPrefs.GetInt("Sound") == 0)
		{
			TapSound.GetComponent<AudioSource>().Play();
		}
		// SendMessage goes only to the first child of CustomerList, and only if that list has any
		// children.
		if(CustomerList.transform.childCount > 0)
		{
			CustomerList.transform.GetChild(0).SendMessage("StopAnim");
		}
		// Time must run again before LoadNewScene, since that coroutine starts with a 1.5 s
		// WaitForSeconds.
		Time.timeScale = 1;
		StaticVariables.resetAllVariables();
		LoadingScreen.SetActive(true);
		StartCoroutine("LoadNewScene");

	}
	
	/// <summary>
	/// Waits 1.5 s while the loading screen shows, starts loading "SelectionScene" in the
	/// background, ends the analytics session, and then yields once per frame until the load is
	/// done.
	/// </summary>
	IEnumerator LoadNewScene()
	{
		            yield return new WaitForSeconds(1.5f);
		            AsyncOperation async = Application.LoadLevelAsync("SelectionScene");
		FlurryAnalyticsCheck.EndSessionFlurry();
		            while(!async.isDone)
		                        yield return null;
	}
	public void RateUsClicked()
	{
		if(PlayerPrefs.GetInt("Sound") == 0)
		{
			TapSound.GetComponent<AudioSource>().Play();
		}
		StartCoroutine("RateClickedDelay");
	}
	
	/// <summary>
	/// Lets 0.3 s pass after the tap sound before the rating URL opens.
	/// </summary>
	IEnumerator RateClickedDelay()
	{
		yield return new WaitForSeconds(0.3f);
		Application.OpenURL(AdNetworkID_Android.RateApp_URL) ;
	}

	/// <summary>
	/// Flips the stored "Sound" value between 0 (on) and 1 (off) and sets the sprite on the image
	/// that was passed in. The tap sound is checked before the flip, so it plays when sound is
	/// turned off but not when it is turned on.
	/// </summary>
	public void SoundButton (RectTransform image)
	{
		if(PlayerPrefs.GetInt("Sound") == 0)
		{
			TapSound.GetComponent<AudioSource>().Play();
		}
		if (PlayerPrefs.GetInt ("Sound") == 0) {
						image.gameObject.GetComponent<Image>().sprite = Sound_off;
						PlayerPrefs.SetInt ("Sound", 1);
				} else {
						image.gameObject.GetComponent<Image>().sprite = Sound_on;
						PlayerPrefs.SetInt ("Sound", 0);
				}
	}

	/// <summary>
	/// Pauses or resumes the object named "BackgroundMusic" and flips "Music" between 0 and 1.
	/// GameObject.Find returns null when no such object exists, and the GetComponent call would
	/// then throw.
	/// </summary>
	public void musicButton (RectTransform image)
	{
		if(PlayerPrefs.GetInt("Sound") == 0)
		{
			TapSound.GetComponent<AudioSource>().Play();
		}
		if (PlayerPrefs.GetInt ("Music") == 0) {
						GameObject.Find ("BackgroundMusic").GetComponent<AudioSource>().Pause ();
			image.gameObject.GetComponent<Image>().sprite = MusicOff;
						PlayerPrefs.SetInt ("Music", 1);
				} else {
						GameObject.Find ("BackgroundMusic").GetComponent<AudioSource>().Play ();
			image.gameObject.GetComponent<Image>().sprite = MusicOn;
						PlayerPrefs.SetInt ("Music", 0);
				}
	}

	/// <summary>
	/// Restarts time and clears both pause flags, then picks the popup to slide away from the
	/// pressed button's object name. Only "CloseButtonPause" and "CloseButtonSetting" move a popup.
	/// </summary>
	public void CloseButton (RectTransform image)
	{

		if(PlayerPrefs.GetInt("Sound") == 0)
		{
			TapSound.GetComponent<AudioSource>().Play();
		}
		StaticVariables.PauseGamePlay = false;
		StaticVariables.PauseBelt = false;
		// Set before the reverse slide starts, because that slide waits with WaitForSeconds and
		// would hang while time is frozen.
		Time.timeScale = 1;
		if (image.name == "CloseButtonPause") {
			StartCoroutine ("PopupReverseAnimation",this.PausePopup);
				
		} else if (image.name == "CloseButtonSetting") {
			StartCoroutine ("PopupReverseAnimation",this.settingPopup);
		}
	}

	/// <summary>
	/// Returns the store to its main menu by hiding the power-up, payment and in-app panels and
	/// setting the main icon back to MenuPopup1.
	/// </summary>
	public void BackButtonStore (RectTransform image)
	{
		if(PlayerPrefs.GetInt("Sound") == 0)
		{
			TapSound.GetComponent<AudioSource>().Play();
		}
		PowerUpMain.SetActive(false);
		PaymentMain.SetActive(false);
		InAppMain.SetActive(false);
		MainIcon.GetComponent<Image>().sprite = MenuPopup1;
	}
	/// <summary>
	/// Closes the store and restores whatever screen opened it, using the StaticVariables flags:
	/// the target popup, a customer refill from the save popup, or the unlock flow. It also
	/// re-checks the special button and ends the analytics session.
	/// </summary>
	public void CloseButtonStore (RectTransform image)
	{
		if(PlayerPrefs.GetInt("Sound") == 0)
		{
			TapSound.GetComponent<AudioSource>().Play();
		}
			StaticVariables.PauseGamePlay = false;
			Time.timeScale = 1;
		// Read before the unlock branch below clears the flag. The target popup snaps to the
		// origin here only when the store was not opened from the unlock popup.
		if(!StaticVariables.StoreFromUnlockItemPopup)
		{
			LevelTargetPopup.transform.localPosition = new Vector3(0, 0, 0);
		}
		StartCoroutine ("PopupReverseAnimStore",this.StorePopup);
		// Resets the store to its in-app tab 1 s later, after the 0.52 s slide-out has finished.
		StartCoroutine("SelectStoreBtnActive");

		// Runs the same special-button check as Start, so the button reappears if it still applies
		// to this level.
		if(StaticVariables.CategorySelect == 1)
		{
			if(PlayerPrefs.GetInt("Category1Done") == 0 && StaticVariables.CurrentLevel == PlayerPrefs.GetInt("Category1Random"))
			{
				specialBtn.SetActive(true);
			}
		}
		else if(StaticVariables.CategorySelect == 2)
		{
			if(PlayerPrefs.GetInt("Category2Done") == 0 && StaticVariables.CurrentLevel == PlayerPrefs.GetInt("Category2Random"))
			{
				specialBtn.SetActive(true);
			}
		}
		else if(StaticVariables.CategorySelect == 3)
		{
			if(PlayerPrefs.GetInt("Category3Done") == 0 && StaticVariables.CurrentLevel == PlayerPrefs.GetInt("Category3Random"))
			{
				specialBtn.SetActive(true);
			}
		}
		else if(StaticVariables.CategorySelect == 4)
		{
			if(PlayerPrefs.GetInt("Category4Done") == 0 && StaticVariables.CurrentLevel == PlayerPrefs.GetInt("Category4Random"))
			{
				specialBtn.SetActive(true);
			}
		}
		else if(StaticVariables.CategorySelect == 5)
		{
			if(PlayerPrefs.GetInt("Category5Done") == 0 && StaticVariables.CurrentLevel == PlayerPrefs.GetInt("Category5Random"))
			{
				specialBtn.SetActive(true);
			}
		}

		// Store opened from the save popup: the flag is cleared first. If a candy is held, one is
		// used up to refill the first customer's bar in "CustomersList" to full and colour it
		// green. With no candy, "belt1" is told to play the level-failed popup.
		if(StaticVariables.StoreFromSavePopup)
		{
			StaticVariables.StoreFromSavePopup = false;
			if(PlayerPrefs.GetInt("Candy" + StaticVariables.CategorySelect) > 0)
			{
				GameObject.Find("CustomersList").transform.GetChild(0).GetChild(1).GetComponent<Image>().fillAmount = 1;
				GameObject.Find("CustomersList").transform.GetChild(0).GetChild(1).GetComponent<Image>().color = Color.green;
				PlayerPrefs.SetInt("Candy" + StaticVariables.CategorySelect ,PlayerPrefs.GetInt("Candy" + StaticVariables.CategorySelect)-1);
				TopCandiesText.GetComponent<Text>().text = PlayerPrefs.GetInt("Candy" + StaticVariables.CategorySelect).ToString();

			}
			else{
				GameObject.Find("belt1").SendMessage("FailPopupAnimation",GameObject.Find("LevelFailed"));
			}
		}
		if(StaticVariables.StoreFromTarget)
		{
			LevelTargetPopup.SetActive(true);
		}
		// Returning from the unlock flow hides the special button, puts the target popup back at
		// the origin and closes the unlock popup. Because the flag is cleared here, a later store
		// visit takes the ordinary path.
		if(StaticVariables.StoreFromUnlockItemPopup)
		{
			specialBtn.SetActive(false);
			StaticVariables.StoreFromUnlockItemPopup = false;
			LevelTargetPopup.SetActive(true);
			LevelTargetPopup.transform.localPosition = new Vector3(0, 0, 0);
			unlockPopup.SetActive(false);
		}

		FlurryAnalyticsCheck.EndSessionFlurry();
	}

	/// <summary>
	/// Restores the store's default view: the in-app panel is open and the other two are closed.
	/// </summary>
	IEnumerator SelectStoreBtnActive()
	{
		yield return new WaitForSeconds(1f);
		PowerUpMain.SetActive(false);
		PaymentMain.SetActive(false);
		InAppMain.SetActive(true);
		MainIcon.GetComponent<Image>().sprite = MenuPopup1;
	}
		
	/// <summary>
	/// Slides in the target popup 0.5 s after being started, through PopupAnimation, so time ends
	/// up frozen.
	/// </summary>
	IEnumerator LevelTargetActive()
	{
		yield return new WaitForSeconds(0.5f);
		StartCoroutine ("PopupAnimation", this.LevelTargetPopup);
	}
	
	/// <summary>
	/// Performs the same slide-out as PopupReverseAnimation. It then reads StoreFromTarget about
	/// 0.52 s after the close: if the flag is clear it hides the overlay; if it is set it re-shows
	/// the target popup and leaves the overlay on.
	/// </summary>
	IEnumerator PopupReverseAnimStore (GameObject image)
	{
		image.AddComponent<TweenPosition>();
		image.GetComponent<TweenPosition>().from = image.transform.localPosition;
		image.GetComponent<TweenPosition>().to = new Vector3(0, 20, 0);
		image.GetComponent<TweenPosition>().duration = 0.1f;
		image.GetComponent<TweenPosition>().enabled = true;
		yield return new WaitForSeconds(0.1f);
		Destroy (image.GetComponent<TweenPosition>());
		yield return new WaitForSeconds(0.02f);
		image.AddComponent<TweenPosition>();
		image.GetComponent<TweenPosition>().from = image.transform.localPosition;
		image.GetComponent<TweenPosition>().to = new Vector3(0, -800f, 0);
		image.GetComponent<TweenPosition>().duration = 0.4f;
		image.GetComponent<TweenPosition>().enabled = true;
		yield return new WaitForSeconds(0.4f);
		Destroy (image.GetComponent<TweenPosition>());
		print("StoreFromTarget" + StaticVariables.StoreFromTarget);
		if(!StaticVariables.StoreFromTarget)
		{
			TransBG.SetActive(false);
		}
		else
		{
			LevelTargetPopup.SetActive(true);
		}
	}
}
