/*
 * Runs the category and level selection screen: on start it loads or seeds saved progress, then
 * shows each category's ten level buttons as locked, unlocked or cleared, with their star counts.
 * Picking a category stores it in StaticVariables.CategorySelect. ScrollDone, LevelBack,
 * LevelScreenBack and checkStarsFunction read that value later to choose a panel and a star array,
 * so CategorySelection must run before them. Picking a level stores StaticVariables.CurrentLevel
 * and may gate it behind a star total, then LoadScene and LoadNewScene load the gameplay scene.
 * The back buttons return to the splash scene the same way.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;

public class SelectionScript : MonoBehaviour {
	/// <summary>
	/// Level buttons of the three categories, indexed 0 to 9 by level. Start and the back handlers
	/// touch indices 0 to 9, so each array needs at least ten entries, and each button's children
	/// are the star images that Start turns on.
	/// </summary>
	public GameObject[] LevelsC1;
	public GameObject[] LevelsC2;
	public GameObject[] LevelsC3;
	public GameObject FAdeObj;
	public GameObject category1Sound;
	public GameObject category2Sound;
	public GameObject category3Sound;
	public GameObject BackBtn;
	public GameObject PopupSound;
	public GameObject TapSound;
	public GameObject DrinksItemCategory1;
	public GameObject SweetsItemCategory2;
	public GameObject SnacksItemCategory3;
	/// <summary>
	/// Indexed by level position and shared by all three categories: LevelsUnlock is the look of an
	/// unlocked level, and LevelsClear replaces it once that level has any stars.
	/// </summary>
	public Sprite[] LevelsUnlock;
	public Sprite[] LevelsClear;
	public Sprite SweetsUnlock;
	public Sprite SnacksUnlock;
	public GameObject LevelScreen;
	public GameObject Particles;
	public GameObject LevelScreenPar;
	public GameObject LevelCategory1;
	public GameObject LevelCategory2;
	public GameObject LevelCategory3;
	public GameObject TransBg;
	public GameObject LoadingScreen;
	/// <summary>
	/// Shown by checkStarsFunction when a gated level lacks stars; StarsText on it shows how many
	/// more stars are needed.
	/// </summary>
	public GameObject NotEnoughtStarsPopup;
	public GameObject StarsText;


	// Use this for initialization
	void Start () {

		FAdeObj.GetComponent<EasyTween>().OpenCloseObjectAnimation();
		StartCoroutine(StartAnimations());
	
		// A FirstTimeRun of 0, which is also what an absent key returns, means a fresh install, so
		// the default arrays in StaticVariables are saved. Otherwise the saved arrays replace
		// them, so every read of StaticVariables below sees stored progress.
		if(PlayerPrefs.GetInt("FirstTimeRun")==0)
		{
			PlayerPrefs.SetInt("FirstTimeRun",1);
			PlayerPrefsX.SetIntArray("Catergory1",StaticVariables.CategoryArray1);
			PlayerPrefsX.SetIntArray("Catergory2",StaticVariables.CategoryArray2);
			PlayerPrefsX.SetIntArray("Catergory3",StaticVariables.CategoryArray3);
			PlayerPrefsX.SetIntArray("Catergory1Unlock",StaticVariables.Category1Unlock);
			PlayerPrefsX.SetIntArray("Catergory2Unlock",StaticVariables.Category2Unlock);
			PlayerPrefsX.SetIntArray("Catergory3Unlock",StaticVariables.Category3Unlock);
		}
		else
		{
			StaticVariables.CategoryArray1=PlayerPrefsX.GetIntArray("Catergory1");
			StaticVariables.CategoryArray2=PlayerPrefsX.GetIntArray("Catergory2");
			StaticVariables.CategoryArray3=PlayerPrefsX.GetIntArray("Catergory3");
			StaticVariables.Category1Unlock=PlayerPrefsX.GetIntArray("Catergory1Unlock");
			StaticVariables.Category2Unlock=PlayerPrefsX.GetIntArray("Catergory2Unlock");
			StaticVariables.Category3Unlock=PlayerPrefsX.GetIntArray("Catergory3Unlock");
		}

		// Categories 2 and 3 start locked in the scene. A saved flag of 1 swaps in the unlocked
		// sprite and makes the tile clickable; nothing here locks them again.
		if(PlayerPrefs.GetInt("SecondCategory")==1)
		{
			SweetsItemCategory2.GetComponent<UnityEngine.UI.Image>().sprite=SweetsUnlock;
			SweetsItemCategory2.GetComponent<UnityEngine.UI.Button>().interactable = true;
		}
		if(PlayerPrefs.GetInt("ThirdCategory")==1)
		{
			SnacksItemCategory3.GetComponent<UnityEngine.UI.Image>().sprite=SnacksUnlock;
			SnacksItemCategory3.GetComponent<UnityEngine.UI.Button>().interactable = true;
		}

		// An unlock entry of 1 gives that level an opaque white tint, makes it clickable and shows
		// LevelsUnlock. Any other value leaves the button as it was set up in the scene.
		for(int i=0;i<10;i++)
		{
			if(StaticVariables.Category1Unlock[i]==1)
			{
				LevelsC1[i].GetComponent<UnityEngine.UI.Image>().color=new Color32(255,255,255,255);
				LevelsC1[i].GetComponent<UnityEngine.UI.Button>().interactable = true;
				LevelsC1[i].GetComponent<UnityEngine.UI.Image>().sprite=LevelsUnlock[i];
			}
		}
		for(int i=0;i<10;i++)
		{
			if(StaticVariables.Category2Unlock[i]==1)
			{
				LevelsC2[i].GetComponent<UnityEngine.UI.Image>().color=new Color32(255,255,255,255);
				LevelsC2[i].GetComponent<UnityEngine.UI.Button>().interactable = true;
				LevelsC2[i].GetComponent<UnityEngine.UI.Image>().sprite=LevelsUnlock[i];
			}
		}
		for(int i=0;i<10;i++)
		{
			if(StaticVariables.Category3Unlock[i]==1)
			{
				LevelsC3[i].GetComponent<UnityEngine.UI.Image>().color=new Color32(255,255,255,255);
				LevelsC3[i].GetComponent<UnityEngine.UI.Button>().interactable = true;
				LevelsC3[i].GetComponent<UnityEngine.UI.Image>().sprite=LevelsUnlock[i];
			}
		}

		// Runs after the unlock loops so the cleared sprite wins: a level with 2 stars first gets
		// LevelsUnlock, then LevelsClear here.
		for(int i=0;i<10;i++)
		{
			if(StaticVariables.CategoryArray1[i]>0)
			{
				LevelsC1[i].GetComponent<UnityEngine.UI.Image>().sprite=LevelsClear[i];
			}
			if(StaticVariables.CategoryArray2[i]>0)
			{
				LevelsC2[i].GetComponent<UnityEngine.UI.Image>().sprite=LevelsClear[i];
			}
			if(StaticVariables.CategoryArray3[i]>0)
			{
				LevelsC3[i].GetComponent<UnityEngine.UI.Image>().sprite=LevelsClear[i];
			}
			// The star count doubles as a child count: a value of 3 activates children 0, 1 and 2
			// of that level button, so each button needs as many children as the highest star
			// value saved.
			for(int j=0;j<StaticVariables.CategoryArray1[i];j++)
			{
				LevelsC1[i].transform.GetChild(j).gameObject.SetActive(true);
			}
			for(int j=0;j<StaticVariables.CategoryArray2[i];j++)
			{
				LevelsC2[i].transform.GetChild(j).gameObject.SetActive(true);
			}
			for(int j=0;j<StaticVariables.CategoryArray3[i];j++)
			{
				LevelsC3[i].transform.GetChild(j).gameObject.SetActive(true);
			}
		}

		FlurryAnalyticsCheck.StartFlurry("Selection");

	}
	/// <summary>
	/// Pops the three category tiles in with gaps of 0.5, 0.2 and 0.2 seconds, waits another 0.5
	/// seconds, then starts an endless linear ping-pong to 98 percent scale on each tile.
	/// </summary>
	IEnumerator StartAnimations()
	{
		yield return new WaitForSeconds(0.5f);
		DrinksItemCategory1.GetComponent<TweenScale>().PlayForward();
		yield return new WaitForSeconds(0.2f);
		SweetsItemCategory2.GetComponent<TweenScale>().PlayForward();
		yield return new WaitForSeconds(0.2f);
		SnacksItemCategory3.GetComponent<TweenScale>().PlayForward();
		yield return new WaitForSeconds(0.5f);

		iTween.ScaleTo(DrinksItemCategory1.gameObject,iTween.Hash("time",0.5f,"scale",new Vector3(0.98f,0.98f,1),"looptype",iTween.LoopType.pingPong,"easeType",iTween.EaseType.linear));
		iTween.ScaleTo(SweetsItemCategory2.gameObject,iTween.Hash("time",0.5f,"scale",new Vector3(0.98f,0.98f,1),"looptype",iTween.LoopType.pingPong,"easeType",iTween.EaseType.linear));
		iTween.ScaleTo(SnacksItemCategory3.gameObject,iTween.Hash("time",0.5f,"scale",new Vector3(0.98f,0.98f,1),"looptype",iTween.LoopType.pingPong,"easeType",iTween.EaseType.linear));
	}

	/// <summary>
	/// After a one-second wait, slides the object up to (0,20) in 0.1 seconds, then down to
	/// (0,-800) in 0.4 seconds. Each leg adds a fresh TweenPosition that starts from the current
	/// local position and destroys it when its time is up.
	/// </summary>
	IEnumerator PopupReverseAnimation(GameObject image)
	{
		yield return new WaitForSeconds(1f);

		image.AddComponent<TweenPosition>();
		image.GetComponent<TweenPosition>().from = image.transform.localPosition;
		image.GetComponent<TweenPosition>().to = new Vector3(0,20, 0);
		image.GetComponent<TweenPosition>().duration = 0.1f;
		image.GetComponent<TweenPosition>().enabled = true;
		yield return new WaitForSeconds(0.1f);
		Destroy(image.GetComponent<TweenPosition>());

		// Destroy only takes effect at the end of the frame, so this short wait lets the old tween
		// go first; otherwise the GetComponent calls below could still reach it.
		yield return new WaitForSeconds(.02f);

		image.AddComponent<TweenPosition>();
		image.GetComponent<TweenPosition>().from = image.transform.localPosition;
		image.GetComponent<TweenPosition>().to = new Vector3(0,-800, 0);
		image.GetComponent<TweenPosition>().duration = 0.4f;
		image.GetComponent<TweenPosition>().enabled = true;
		yield return new WaitForSeconds(0.4f);
		Destroy(image.GetComponent<TweenPosition>());		

	}
	/// <summary>
	/// Bounce-in: after 0.5 seconds the object overshoots to (0,20) over 0.3 seconds, then settles
	/// at the local origin over 0.1 seconds, using the same add-then-destroy tween steps.
	/// </summary>
	IEnumerator PopupAnimation(GameObject image)
	{
		yield return new WaitForSeconds(0.5f);
		image.AddComponent<TweenPosition>();
		image.GetComponent<TweenPosition>().from = image.transform.localPosition;
		image.GetComponent<TweenPosition>().to = new Vector3(0,20, 0);
		image.GetComponent<TweenPosition>().duration = 0.3f;
		image.GetComponent<TweenPosition>().enabled = true;
		yield return new WaitForSeconds(0.3f);
		Destroy(image.GetComponent<TweenPosition>());

		yield return new WaitForSeconds(.02f);

		image.AddComponent<TweenPosition>();
		image.GetComponent<TweenPosition>().from = image.transform.localPosition;
		image.GetComponent<TweenPosition>().to = new Vector3(0,0, 0);
		image.GetComponent<TweenPosition>().duration = 0.1f;
		image.GetComponent<TweenPosition>().enabled = true;
		yield return new WaitForSeconds(0.1f);
		Destroy(image.GetComponent<TweenPosition>());		
		
	}
	IEnumerator PopupAnimation2(GameObject image)
	{
		yield return new WaitForSeconds(0.5f);
		image.AddComponent<TweenPosition>();
		image.GetComponent<TweenPosition>().from = image.transform.localPosition;
		image.GetComponent<TweenPosition>().to = new Vector3(0,20, 0);
		image.GetComponent<TweenPosition>().duration = 0.3f;
		image.GetComponent<TweenPosition>().enabled = true;
		yield return new WaitForSeconds(0.3f);
		Destroy(image.GetComponent<TweenPosition>());

		yield return new WaitForSeconds(.02f);

		image.AddComponent<TweenPosition>();
		image.GetComponent<TweenPosition>().from = image.transform.localPosition;
		image.GetComponent<TweenPosition>().to = new Vector3(0,0, 0);
		image.GetComponent<TweenPosition>().duration = 0.1f;
		image.GetComponent<TweenPosition>().enabled = true;
		yield return new WaitForSeconds(0.1f);
		Destroy(image.GetComponent<TweenPosition>());	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	/// <summary>
	/// Click handler for the category tiles, with Category 1, 2 or 3. Any other value still sets
	/// the shared state, shows TransBg and starts ScrollDone, but matches no branch below.
	/// </summary>
	public void CategorySelection(int Category)
	{

		// A Sound value of 0 means sound is on; every handler in this file uses the same rule.
		if(PlayerPrefs.GetInt("Sound")==0)
		{
			BackBtn.GetComponent<AudioSource>().Play();
		}
		// Stored before ScrollDone starts, because that coroutine reads it 0.3 seconds later to
		// choose which level panel to open.
		StaticVariables.CategorySelect=Category;
		StaticVariables.LevelSelectBtnPress=true;
		TransBg.SetActive(true);
		StartCoroutine("ScrollDone");
		print ("Category"+Category);
		if(Category==1)
		{
			// Moves the particle effect over the chosen tile: x is -250, 0 or 250 for categories
			// 1, 2 and 3.
			Particles.GetComponent<RectTransform>().anchoredPosition=new Vector2(-250,-70);
			// Disabling the tile blocks repeat taps; ClickEnable turns it back on 0.3 seconds
			// later.
			DrinksItemCategory1.GetComponent<UnityEngine.UI.Button>().interactable = false;
			if(PlayerPrefs.GetInt("Sound")==0)
			{
				category1Sound.GetComponent<AudioSource>().Play();
			}
			// The first visit to a category seeds its saved values once. Random.Range with int
			// bounds excludes the upper bound, so the stored value is 3 to 8; Bags is set to 5 and
			// Robot and Candy to 1. Later visits keep whatever is saved.
			if(PlayerPrefs.GetInt("FirstTimeCategory1")==0)
			{
				int r=UnityEngine.Random.Range(3,9);
				print ("Special1"+r);
				PlayerPrefs.SetInt("Category1Random",r);
				PlayerPrefs.SetInt("FirstTimeCategory1",1);
				PlayerPrefs.SetInt("Bags1",5);
				PlayerPrefs.SetInt("Robot1",1);
				PlayerPrefs.SetInt("Candy1",1);
			}
			StartCoroutine("ClickEnable",DrinksItemCategory1);
		}
		else if(Category==2)
		{
			Particles.GetComponent<RectTransform>().anchoredPosition=new Vector2(0,-70);
			SweetsItemCategory2.GetComponent<UnityEngine.UI.Button>().interactable = false;
			if(PlayerPrefs.GetInt("Sound")==0)
			{
				category2Sound.GetComponent<AudioSource>().Play();
			}
			if(PlayerPrefs.GetInt("FirstTimeCategory2")==0)
			{
				int r=UnityEngine.Random.Range(3,9);
				print ("Special2"+r);
				PlayerPrefs.SetInt("Category2Random",r);
				PlayerPrefs.SetInt("FirstTimeCategory2",1);
				PlayerPrefs.SetInt("Bags2",5);
				PlayerPrefs.SetInt("Robot2",1);
				PlayerPrefs.SetInt("Candy2",1);
			}
			StartCoroutine("ClickEnable",SweetsItemCategory2);
		}
		else if(Category==3)
		{
			Particles.GetComponent<RectTransform>().anchoredPosition=new Vector2(250,-70);
			SnacksItemCategory3.GetComponent<UnityEngine.UI.Button>().interactable = false;
			if(PlayerPrefs.GetInt("Sound")==0)
			{
				category3Sound.GetComponent<AudioSource>().Play();
			}
			if(PlayerPrefs.GetInt("FirstTimeCategory3")==0)
			{
				int r=UnityEngine.Random.Range(3,9);
				print ("Special3"+r);
				PlayerPrefs.SetInt("Category3Random",r);
				PlayerPrefs.SetInt("FirstTimeCategory3",1);
				PlayerPrefs.SetInt("Bags3",5);
				PlayerPrefs.SetInt("Robot3",1);
				PlayerPrefs.SetInt("Candy3",1);
			}
			StartCoroutine("ClickEnable",SnacksItemCategory3);
		}
	}
	/// <summary>
	/// Runs 0.3 seconds after a category tap: it slides the level screen in with its TweenPosition
	/// and activates only the panel for the stored category.
	/// </summary>
	IEnumerator ScrollDone()
	{
		yield return new WaitForSeconds(0.3f);
		
		LevelScreen.SetActive(true);
		LevelScreen.GetComponent<TweenPosition>().PlayForward();
		
		if(StaticVariables.CategorySelect==1)
		{
			LevelCategory1.SetActive(true);
		}
		else if(StaticVariables.CategorySelect==2)
		{
			LevelCategory2.SetActive(true);
		}
		else if(StaticVariables.CategorySelect==3)
		{
			LevelCategory3.SetActive(true);
		}
	}
	/// <summary>
	/// Re-enables a button 0.3 seconds after a tap disabled it; the object must have a UI Button.
	/// </summary>
	IEnumerator ClickEnable(GameObject obj)
	{
		yield return new WaitForSeconds(0.3f);
		obj.GetComponent<UnityEngine.UI.Button>().interactable = true;
	}

	IEnumerator BackAnim(GameObject image)
	{
		yield return new WaitForSeconds(1f);
		if(PlayerPrefs.GetInt("Sound")==0)
		{
			PopupSound.GetComponent<AudioSource>().Play();
		}
		StartCoroutine("PopupAnimation2",LevelScreen);
	}
	/// <summary>
	/// After one second plays the popup sound, and after another second hides all three level
	/// panels whatever the selected category.
	/// </summary>
	IEnumerator BackAnim2(GameObject image)
	{
		yield return new WaitForSeconds(1f);
		if(PlayerPrefs.GetInt("Sound")==0)
		{
			PopupSound.GetComponent<AudioSource>().Play();
		}

		yield return new WaitForSeconds(1f);
		LevelCategory1.SetActive(false);
		LevelCategory2.SetActive(false);
		LevelCategory3.SetActive(false);

	}

	/// <summary>
	/// Hides the ten level buttons of the selected category and the level screen itself. A
	/// CategorySelect outside 1 to 3 hides only the screen.
	/// </summary>
	public void LevelScreenBack()
	{
		if(StaticVariables.CategorySelect==1)
		{
			for(int i=0;i<10;i++)
			{
				LevelsC1[i].gameObject.SetActive(false);
			}
		}
		else if(StaticVariables.CategorySelect==2)
		{
			for(int i=0;i<10;i++)
			{
				LevelsC2[i].gameObject.SetActive(false);
			}
		}
		else if(StaticVariables.CategorySelect==3)
		{
			for(int i=0;i<10;i++)
			{
				LevelsC3[i].gameObject.SetActive(false);
			}
		}
		LevelScreen.SetActive(false);
	}

	/// <summary>
	/// Disables the pressed button and re-enables it 0.3 seconds later, then shows the loading
	/// screen and returns to the splash scene after LoadSplashScene's 1.5 second wait.
	/// </summary>
	public void BackButton(GameObject obj)
	{
		obj.GetComponent<UnityEngine.UI.Button>().interactable = false;
		StartCoroutine("ClickEnable",obj.gameObject);
		if(PlayerPrefs.GetInt("Sound")==0)
		{
			BackBtn.GetComponent<AudioSource>().Play();
		}
		LoadingScreen.SetActive(true);
		StartCoroutine(LoadSplashScene());
	}
	/// <summary>
	/// Returns to the splash scene like BackButton, but without sound and without disabling the
	/// button.
	/// </summary>
	public void CategoryBack(GameObject obj)
	{
		LoadingScreen.SetActive(true);
		StartCoroutine(LoadSplashScene());
	}
	/// <summary>
	/// Undoes CategorySelection: clears LevelSelectBtnPress and TransBg and plays the level
	/// screen's slide in reverse. The category panel is switched off at once, while the reverse
	/// slide is still playing.
	/// </summary>
	public void LevelBack(GameObject obj)
	{
		StaticVariables.LevelSelectBtnPress=false;
		LevelScreen.GetComponent<TweenPosition>().PlayReverse();
		TransBg.SetActive(false);
		if(StaticVariables.CategorySelect==1)
		{
			LevelCategory1.SetActive(false);
		}
		else if(StaticVariables.CategorySelect==2)
		{
			LevelCategory2.SetActive(false);
		}
		else if(StaticVariables.CategorySelect==3)
		{
			LevelCategory3.SetActive(false);
		}
	}
	/// <summary>
	/// The 1.5 second wait lets the loading screen and tap sound show first. The analytics session
	/// ends as soon as the load starts, and the loop yields once per frame until the load
	/// completes.
	/// </summary>
	IEnumerator LoadSplashScene()
	{
		yield return new WaitForSeconds(1.5f);
		AsyncOperation async=Application.LoadLevelAsync("Splash");
		FlurryAnalyticsCheck.EndSessionFlurry();
		while(!async.isDone)
		{
			yield return null;
		}
	}
	/// <summary>
	/// After 1.6 seconds hides the ten level buttons of the selected category, like LevelScreenBack
	/// but leaving the level screen active.
	/// </summary>
	IEnumerator OpenCategoryInActive()
	{
		yield return new WaitForSeconds(1.6f);
		if(StaticVariables.CategorySelect==1)
		{
			for(int i=0;i<10;i++)
			{
				LevelsC1[i].gameObject.SetActive(false);
			}
		}
		else if(StaticVariables.CategorySelect==2)
		{
			for(int i=0;i<10;i++)
			{
				LevelsC2[i].gameObject.SetActive(false);
			}
		}
		else if(StaticVariables.CategorySelect==3)
		{
			for(int i=0;i<10;i++)
			{
				LevelsC3[i].gameObject.SetActive(false);
			}
		}
		
	}

	/// <summary>
	/// Closes the not-enough-stars popup with a tap sound. CurrentLevel keeps the tapped level, but
	/// nothing loads.
	/// </summary>
	public void CloseButton()
	{
		if(PlayerPrefs.GetInt("Sound")==0)
		{
			TapSound.GetComponent<AudioSource>().Play();
		}
		NotEnoughtStarsPopup.SetActive(false);
	}
	/// <summary>
	/// Click handler for the level buttons. Level is 1-based and is stored before any check,
	/// because checkStarsFunction and setParticlePosition read it. Levels 3, 5 and 8 need 4, 9 and
	/// 15 stars; all other levels load directly.
	/// </summary>
	public void GamePlayStart(int Level)
	{
		if(PlayerPrefs.GetInt("Sound")==0)
		{
			BackBtn.GetComponent<AudioSource>().Play();
		}
		StaticVariables.CurrentLevel =Level;
		if(StaticVariables.CurrentLevel ==3)
		{
			checkStarsFunction(4);
		}
		else if(StaticVariables.CurrentLevel ==5)
		{
			checkStarsFunction(9);
		}
		else if(StaticVariables.CurrentLevel ==8)
		{
			checkStarsFunction(15);
		}
		else
		{
			setParticlePosition();
			StartCoroutine("LoadScene");
		}
	}
	/// <summary>
	/// Together with LoadScene's 0.5 seconds, this 1.5 second wait starts the gameplay load two
	/// seconds after the tap.
	/// </summary>
	IEnumerator LoadNewScene()
	{
		yield return new WaitForSeconds(1.5f);
		AsyncOperation async=Application.LoadLevelAsync("GamePlay");
		FlurryAnalyticsCheck.EndSessionFlurry();
		while(!async.isDone)
		{
			yield return null;
		}
	}
	/// <summary>
	/// Moves the level particle effect to y -15, with x cycling -200, 0, 200 for levels 1 to 9 and
	/// -200 again for level 10. Any other level leaves it where it is.
	/// </summary>
	void setParticlePosition()
	{
		if(StaticVariables.CurrentLevel ==1)
		{
			LevelScreenPar.GetComponent<RectTransform>().anchoredPosition=new Vector2(-200,-15);
		}
		else if(StaticVariables.CurrentLevel ==2)
		{
			LevelScreenPar.GetComponent<RectTransform>().anchoredPosition=new Vector2(0,-15);
		}
		else if(StaticVariables.CurrentLevel ==3)
		{
			LevelScreenPar.GetComponent<RectTransform>().anchoredPosition=new Vector2(200,-15);
		}
		else if(StaticVariables.CurrentLevel ==4)
		{
			LevelScreenPar.GetComponent<RectTransform>().anchoredPosition=new Vector2(-200,-15);
		}
		else if(StaticVariables.CurrentLevel ==5)
		{
			LevelScreenPar.GetComponent<RectTransform>().anchoredPosition=new Vector2(0,-15);
		}
		else if(StaticVariables.CurrentLevel ==6)
		{
			LevelScreenPar.GetComponent<RectTransform>().anchoredPosition=new Vector2(200,-15);
		}
		else if(StaticVariables.CurrentLevel ==7)
		{
			LevelScreenPar.GetComponent<RectTransform>().anchoredPosition=new Vector2(-200,-15);
		}
		else if(StaticVariables.CurrentLevel ==8)
		{
			LevelScreenPar.GetComponent<RectTransform>().anchoredPosition=new Vector2(0,-15);
		}
		else if(StaticVariables.CurrentLevel ==9)
		{
			LevelScreenPar.GetComponent<RectTransform>().anchoredPosition=new Vector2(200,-15);
		}
		else if(StaticVariables.CurrentLevel ==10)
		{
			LevelScreenPar.GetComponent<RectTransform>().anchoredPosition=new Vector2(-200,-15);
		}
	}
	/// <summary>
	/// Sums entries 0 to CurrentLevel-1 of the selected category's star array and compares the
	/// total with StarsValue. Example: level 5 with stars 3, 2, 1, 2, 0 totals 8, below 9, so the
	/// popup opens showing 1. A total of 9 or more loads the level, and a CategorySelect outside 1
	/// to 3 does nothing.
	/// </summary>
	void checkStarsFunction(int StarsValue)
	{
		if(StaticVariables.CategorySelect==1)
		{
			int totalStars=0;
			for(int i=0;i<StaticVariables.CurrentLevel ;i++)
			{
				totalStars+=StaticVariables.CategoryArray1[i];
			}
			
			if(totalStars<StarsValue)
			{
				NotEnoughtStarsPopup.SetActive(true);
				int remaining=StarsValue-totalStars;
				StarsText.GetComponent<UnityEngine.UI.Text>().text=remaining.ToString();
			}
			else
			{
				setParticlePosition();
				StartCoroutine("LoadScene");
			}
		}
		else if(StaticVariables.CategorySelect==2)
		{
			int totalStars2=0;
			for(int i=0;i<StaticVariables.CurrentLevel ;i++)
			{
				totalStars2+=StaticVariables.CategoryArray2[i];
			}
			if(totalStars2<StarsValue)
			{
				NotEnoughtStarsPopup.SetActive(true);
				int remaining=StarsValue-totalStars2;
				StarsText.GetComponent<UnityEngine.UI.Text>().text=remaining.ToString();
			}
			else
			{
				setParticlePosition();
				StartCoroutine("LoadScene");
			}
		}
		else if(StaticVariables.CategorySelect==3)
		{
			int totalStars3=0;
			for(int i=0;i<StaticVariables.CurrentLevel ;i++)
			{
				totalStars3+=StaticVariables.CategoryArray3[i];
			}
			if(totalStars3<StarsValue)
			{
				NotEnoughtStarsPopup.SetActive(true);
				int remaining=StarsValue-totalStars3;
				StarsText.GetComponent<UnityEngine.UI.Text>().text=remaining.ToString();
			}
			else
			{
				setParticlePosition();
				StartCoroutine("LoadScene");
			}
		}
	}
	/// <summary>
	/// Started by name from GamePlayStart and checkStarsFunction: after 0.5 seconds it shows the
	/// loading screen and hands off to LoadNewScene.
	/// </summary>
	IEnumerator LoadScene()
	{
		yield return new WaitForSeconds(0.5f);
		LoadingScreen.SetActive(true);
		StartCoroutine(LoadNewScene());
	}
}
