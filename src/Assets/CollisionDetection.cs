/*
 * Handles an item entering the shopper bag's trigger. It plays a sound and locks the item, and for
 * shelf items it animates the item into the bag. It then fills the next slot on the customer's
 * tray and either requests another item or ends the order. OnTriggerEnter2D starts two coroutines
 * for each item, NextItemInstantiate and ItemReset, which share the static CustomerItemsPurchased,
 * RandomItem and CategorySelect values in StaticVariables. Their start order matters because
 * ItemReset reads the count and requested item before NextItemInstantiate changes them.
 * HintPositionFindAndSet separately places a hint from the first digit of the requested item's
 * price.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.UI;

public class CollisionDetection : MonoBehaviour
{
	public GameObject ShopperBag;
	public GameObject BarCodeScanner;
	public GameObject[] PurchaseItem;
	public GameObject ShopperBagPar;
	public GameObject ItemToBagSound;
	private GameObject NextItem;
	public GameObject CustomerList;
	/// <summary>
	/// Tray sprites for category 1, indexed by RandomItem - 1, so item 1 uses element 0;
	/// ItemsTraySprC2 and ItemsTraySprC3 serve categories 2 and 3 the same way.
	/// </summary>
	public Sprite[] ItemsTraySprC1;
	public Sprite[] ItemsTraySprC2;
	public Sprite[] ItemsTraySprC3;
	/// <summary>
	/// Cached in Start and used in this class only to stop item dragging once an order is complete.
	/// </summary>
	private GameManageScript _gameManager;
	/// <summary>
	/// Parents that ItemReset puts items back under: Items2 to Items4 go to LastShelf, Items5 to
	/// Items8 to SecondShelf and Items9 to Items12 to FirstShelf.
	/// </summary>
	public GameObject LastShelf;
	public GameObject SecondShelf;
	public GameObject FirstShelf;
	public GameObject TotalButtonObj;
	public GameObject ClearButton;
	public GameObject popup1;
	public GameObject popup2;
	/// <summary>
	/// popup2, popup5 and popup6 are shown for PaymentType 1, 2 and 3 when an order is complete.
	/// </summary>
	public GameObject popup5;
	public GameObject popup6;
	public GameObject CustomerPoint;
	public GameObject BeltObject;
	public GameObject ItemBeltCollider;
	public GameObject ItemDragHint;

	/// <summary>
	/// These ten buttons and ButtonDot are made interactable again by ResetButtonTouch.
	/// </summary>
	public GameObject Button0;
	public GameObject Button1;
	public GameObject Button2;
	public GameObject Button3;
	public GameObject Button4;
	public GameObject Button5;
	public GameObject Button6;
	public GameObject Button7;
	public GameObject Button8;
	public GameObject Button9;
	public GameObject ButtonDot;
	/// <summary>
	/// Placed by HintPositionFindAndSet according to the first digit of the requested item's price.
	/// </summary>
	public GameObject HintObj;
	public GameObject ShopperHint;
	public GameObject BarCodeHint;

	void Start ()
	{
		// Looks up the scene's GameManageScript once, so completing an order does not search
		// again.
		_gameManager = FindObjectOfType<GameManageScript> ();
	}

	// Update is called once per frame
	void Update ()
	{

	}

	void OnTriggerEnter2D (Collider2D collisionObject)
	{
		// Every branch requires this object to be named ShopperBag and the item to have no running
		// iTween animation, so an item already being tweened is ignored. Belt items 1 to 3 are
		// only locked and handed to the coroutines, with no move into the bag.
		if (gameObject.name == "ShopperBag" && collisionObject.name == "ItemOnBelt1" && iTween.Count (collisionObject.gameObject) <= 0) {
			// Sound plays only when the stored Sound value is 0; GetInt also returns 0 when the
			// key has never been set.
			if (PlayerPrefs.GetInt ("Sound") == 0)
				ItemToBagSound.GetComponent<AudioSource> ().Play ();
			// The NotMove tag and the disabled collider keep the item from triggering again;
			// ItemReset sets the tag back to Untagged and re-enables the collider after two
			// seconds.
			collisionObject.tag = "NotMove";
			collisionObject.GetComponent<BoxCollider2D> ().enabled = false;
			// NextItemInstantiate starts first but pauses at its 0.1 second wait. ItemReset then
			// runs up to its own wait in the same frame, so it sees CustomerItemsPurchased and
			// RandomItem before they change. With 0 items bought, slot 0 gets the sprite and then
			// the count becomes 1.
			StartCoroutine ("NextItemInstantiate", collisionObject.gameObject);
			StartCoroutine (ItemReset (collisionObject.gameObject));
		} else if (gameObject.name == "ShopperBag" && collisionObject.name == "ItemOnBelt2" && iTween.Count (collisionObject.gameObject) <= 0) {
			if (PlayerPrefs.GetInt ("Sound") == 0)
				ItemToBagSound.GetComponent<AudioSource> ().Play ();
			collisionObject.tag = "NotMove";
			collisionObject.GetComponent<BoxCollider2D> ().enabled = false;
			StartCoroutine ("NextItemInstantiate", collisionObject.gameObject);
			StartCoroutine (ItemReset (collisionObject.gameObject));
		} else if (gameObject.name == "ShopperBag" && collisionObject.name == "ItemOnBelt3" && iTween.Count (collisionObject.gameObject) <= 0) {
			if (PlayerPrefs.GetInt ("Sound") == 0)
				ItemToBagSound.GetComponent<AudioSource> ().Play ();
			collisionObject.tag = "NotMove";
			collisionObject.GetComponent<BoxCollider2D> ().enabled = false;
			StartCoroutine ("NextItemInstantiate", collisionObject.gameObject);
			StartCoroutine (ItemReset (collisionObject.gameObject));
		} else if (gameObject.name == "ShopperBag" && collisionObject.name == "Items4" && iTween.Count (collisionObject.gameObject) <= 0) {
			// From here on, shelf items are reparented to the bag and tweened. They move to local
			// (-113, 173) in 0.5 seconds, then after a 0.5 second delay shrink over 1 second while
			// moving to (-6, 40), 1.5 seconds in all.
			if (PlayerPrefs.GetInt ("Sound") == 0)
				ItemToBagSound.GetComponent<AudioSource> ().Play ();
			collisionObject.tag = "NotMove";
			collisionObject.transform.SetParent (gameObject.transform);
			collisionObject.GetComponent<BoxCollider2D> ().enabled = false;

			iTween.MoveTo (collisionObject.gameObject, iTween.Hash ("position", new Vector3 (-113f, 173f), "time", 0.5f, "easeType", iTween.EaseType.linear, "islocal", true));
			iTween.ScaleTo (collisionObject.gameObject, iTween.Hash ("delay", 0.5f, "time", 1f, "scale", new Vector3 (0f, 0f, 1f)));
			iTween.MoveTo (collisionObject.gameObject, iTween.Hash ("delay", 0.5f, "position", new Vector3 (-6f, 40f), "time", 0.5f, "easeType", iTween.EaseType.linear, "islocal", true));

			// Because the tweens above are already running, ItemReset treats this item as dropping
			// and hides it only after its two second wait, once the 1.5 second animation is over.
			StartCoroutine ("NextItemInstantiate", collisionObject.gameObject);
			StartCoroutine (ItemReset (collisionObject.gameObject));
		} else if (gameObject.name == "ShopperBag" && collisionObject.name == "Items5" && iTween.Count (collisionObject.gameObject) <= 0) {
			if (PlayerPrefs.GetInt ("Sound") == 0)
				ItemToBagSound.GetComponent<AudioSource> ().Play ();
			collisionObject.tag = "NotMove";
			collisionObject.transform.SetParent (gameObject.transform);
			collisionObject.GetComponent<BoxCollider2D> ().enabled = false;
			iTween.MoveTo (collisionObject.gameObject, iTween.Hash ("position", new Vector3 (-113f, 173f), "time", 0.5f, "easeType", iTween.EaseType.linear, "islocal", true));
			iTween.ScaleTo (collisionObject.gameObject, iTween.Hash ("delay", 0.5f, "time", 1f, "scale", new Vector3 (0f, 0f, 0f)));
			iTween.MoveTo (collisionObject.gameObject, iTween.Hash ("delay", 0.5f, "position", new Vector3 (-6f, 40f), "time", 0.5f, "easeType", iTween.EaseType.linear, "islocal", true));
			StartCoroutine ("NextItemInstantiate", collisionObject.gameObject);
			StartCoroutine (ItemReset (collisionObject.gameObject));
		} else if (gameObject.name == "ShopperBag" && collisionObject.name == "Items6" && iTween.Count (collisionObject.gameObject) <= 0) {
			if (PlayerPrefs.GetInt ("Sound") == 0)
				ItemToBagSound.GetComponent<AudioSource> ().Play ();
			collisionObject.tag = "NotMove";
			collisionObject.transform.SetParent (gameObject.transform);
			collisionObject.GetComponent<BoxCollider2D> ().enabled = false;
			iTween.MoveTo (collisionObject.gameObject, iTween.Hash ("position", new Vector3 (-113f, 173f), "time", 0.5f, "easeType", iTween.EaseType.linear, "islocal", true));
			iTween.ScaleTo (collisionObject.gameObject, iTween.Hash ("delay", 0.5f, "time", 1f, "scale", new Vector3 (0f, 0f, 0f)));
			iTween.MoveTo (collisionObject.gameObject, iTween.Hash ("delay", 0.5f, "position", new Vector3 (-6f, 40f), "time", 0.5f, "easeType", iTween.EaseType.linear, "islocal", true));
			StartCoroutine ("NextItemInstantiate", collisionObject.gameObject);
			StartCoroutine (ItemReset (collisionObject.gameObject));
		} else if (gameObject.name == "ShopperBag" && collisionObject.name == "Items7" && iTween.Count (collisionObject.gameObject) <= 0) {
			if (PlayerPrefs.GetInt ("Sound") == 0)
				ItemToBagSound.GetComponent<AudioSource> ().Play ();
			collisionObject.tag = "NotMove";
			collisionObject.transform.SetParent (gameObject.transform);
			collisionObject.GetComponent<BoxCollider2D> ().enabled = false;
			iTween.MoveTo (collisionObject.gameObject, iTween.Hash ("position", new Vector3 (-113f, 173f), "time", 0.5f, "easeType", iTween.EaseType.linear, "islocal", true));
			iTween.ScaleTo (collisionObject.gameObject, iTween.Hash ("delay", 0.5f, "time", 1f, "scale", new Vector3 (0f, 0f, 0f)));
			iTween.MoveTo (collisionObject.gameObject, iTween.Hash ("delay", 0.5f, "position", new Vector3 (-6f, 40f), "time", 0.5f, "easeType", iTween.EaseType.linear, "islocal", true));
			StartCoroutine ("NextItemInstantiate", collisionObject.gameObject);
			StartCoroutine (ItemReset (collisionObject.gameObject));
		} else if (gameObject.name == "ShopperBag" && collisionObject.name == "Items8" && iTween.Count (collisionObject.gameObject) <= 0) {
			if (PlayerPrefs.GetInt ("Sound") == 0)
				ItemToBagSound.GetComponent<AudioSource> ().Play ();
			collisionObject.tag = "NotMove";
			collisionObject.transform.SetParent (gameObject.transform);
			collisionObject.GetComponent<BoxCollider2D> ().enabled = false;
			iTween.MoveTo (collisionObject.gameObject, iTween.Hash ("position", new Vector3 (-113f, 173f), "time", 0.5f, "easeType", iTween.EaseType.linear, "islocal", true));
			iTween.ScaleTo (collisionObject.gameObject, iTween.Hash ("delay", 0.5f, "time", 1f, "scale", new Vector3 (0f, 0f, 0f)));
			iTween.MoveTo (collisionObject.gameObject, iTween.Hash ("delay", 0.5f, "position", new Vector3 (-6f, 40f), "time", 0.5f, "easeType", iTween.EaseType.linear, "islocal", true));
			StartCoroutine ("NextItemInstantiate", collisionObject.gameObject);
			StartCoroutine (ItemReset (collisionObject.gameObject));
		} else if (gameObject.name == "ShopperBag" && collisionObject.name == "Items9" && iTween.Count (collisionObject.gameObject) <= 0) {
			if (PlayerPrefs.GetInt ("Sound") == 0)
				ItemToBagSound.GetComponent<AudioSource> ().Play ();
			collisionObject.tag = "NotMove";
			collisionObject.transform.SetParent (gameObject.transform);
			collisionObject.GetComponent<BoxCollider2D> ().enabled = false;
			iTween.MoveTo (collisionObject.gameObject, iTween.Hash ("position", new Vector3 (-113f, 173f), "time", 0.5f, "easeType", iTween.EaseType.linear, "islocal", true));
			iTween.ScaleTo (collisionObject.gameObject, iTween.Hash ("delay", 0.5f, "time", 1f, "scale", new Vector3 (0f, 0f, 0f)));
			iTween.MoveTo (collisionObject.gameObject, iTween.Hash ("delay", 0.5f, "position", new Vector3 (-6f, 40f), "time", 0.5f, "easeType", iTween.EaseType.linear, "islocal", true));
			StartCoroutine ("NextItemInstantiate", collisionObject.gameObject);
			StartCoroutine (ItemReset (collisionObject.gameObject));
		} else if (gameObject.name == "ShopperBag" && collisionObject.name == "Items10" && iTween.Count (collisionObject.gameObject) <= 0) {
			if (PlayerPrefs.GetInt ("Sound") == 0)
				ItemToBagSound.GetComponent<AudioSource> ().Play ();
			collisionObject.tag = "NotMove";
			collisionObject.transform.SetParent (gameObject.transform);
			collisionObject.GetComponent<BoxCollider2D> ().enabled = false;
			iTween.MoveTo (collisionObject.gameObject, iTween.Hash ("position", new Vector3 (-113f, 173f), "time", 0.5f, "easeType", iTween.EaseType.linear, "islocal", true));
			iTween.ScaleTo (collisionObject.gameObject, iTween.Hash ("delay", 0.5f, "time", 1f, "scale", new Vector3 (0f, 0f, 0f)));
			iTween.MoveTo (collisionObject.gameObject, iTween.Hash ("delay", 0.5f, "position", new Vector3 (-6f, 40f), "time", 0.5f, "easeType", iTween.EaseType.linear, "islocal", true));
			StartCoroutine ("NextItemInstantiate", collisionObject.gameObject);
			StartCoroutine (ItemReset (collisionObject.gameObject));
		} else if (gameObject.name == "ShopperBag" && collisionObject.name == "Items11" && iTween.Count (collisionObject.gameObject) <= 0) {
			if (PlayerPrefs.GetInt ("Sound") == 0)
				ItemToBagSound.GetComponent<AudioSource> ().Play ();
			collisionObject.tag = "NotMove";
			collisionObject.transform.SetParent (gameObject.transform);
			collisionObject.GetComponent<BoxCollider2D> ().enabled = false;
			iTween.MoveTo (collisionObject.gameObject, iTween.Hash ("position", new Vector3 (-113f, 173f), "time", 0.5f, "easeType", iTween.EaseType.linear, "islocal", true));
			iTween.ScaleTo (collisionObject.gameObject, iTween.Hash ("delay", 0.5f, "time", 1f, "scale", new Vector3 (0f, 0f, 0f)));
			iTween.MoveTo (collisionObject.gameObject, iTween.Hash ("delay", 0.5f, "position", new Vector3 (-6f, 40f), "time", 0.5f, "easeType", iTween.EaseType.linear, "islocal", true));
			StartCoroutine ("NextItemInstantiate", collisionObject.gameObject);
			StartCoroutine (ItemReset (collisionObject.gameObject));
		} else if (gameObject.name == "ShopperBag" && collisionObject.name == "Items12" && iTween.Count (collisionObject.gameObject) <= 0) {
			if (PlayerPrefs.GetInt ("Sound") == 0)
				ItemToBagSound.GetComponent<AudioSource> ().Play ();
			collisionObject.tag = "NotMove";
			collisionObject.transform.SetParent (gameObject.transform);
			collisionObject.GetComponent<BoxCollider2D> ().enabled = false;
			iTween.MoveTo (collisionObject.gameObject, iTween.Hash ("position", new Vector3 (-113f, 173f), "time", 0.5f, "easeType", iTween.EaseType.linear, "islocal", true));
			iTween.ScaleTo (collisionObject.gameObject, iTween.Hash ("delay", 0.5f, "time", 1f, "scale", new Vector3 (0f, 0f, 0f)));
			iTween.MoveTo (collisionObject.gameObject, iTween.Hash ("delay", 0.5f, "position", new Vector3 (-6f, 40f), "time", 0.5f, "easeType", iTween.EaseType.linear, "islocal", true));
			StartCoroutine ("NextItemInstantiate", collisionObject.gameObject);
			StartCoroutine (ItemReset (collisionObject.gameObject));
		}
	}

	/// <summary>
	/// Fills the tray slot for the item just bagged. After two seconds it hides the item if still
	/// needed and returns it to its shelf, restoring its collider and tag.
	/// </summary>
	private IEnumerator ItemReset (GameObject obj)
	{
		// Sampled before the wait. It is true for tweened shelf items and false for belt items,
		// which are hidden at once and parked at local (-905, 470).
		bool dropping = iTween.Count (obj) > 0;
		if (!dropping) {
			obj.SetActive (false);

			obj.transform.localPosition = new Vector3 (-905f, 470f, 0f);
		}
		print ("CustomerItems == " + StaticVariables.CustomerItemsPurchased);

		// The slot index is the count before this item was bagged, and the slot is a child of
		// CustomerList's child 0, child 4. Category picks the sprite array, and RandomItem 1 to 12
		// maps to indices 0 to 11.
		if (StaticVariables.CategorySelect == 1) {
			CustomerList.transform.GetChild (0).GetChild (4).GetChild (StaticVariables.CustomerItemsPurchased).gameObject.GetComponent<Image> ().sprite = ItemsTraySprC1 [StaticVariables.RandomItem - 1];
		}
		if (StaticVariables.CategorySelect == 2) {
			CustomerList.transform.GetChild (0).GetChild (4).GetChild (StaticVariables.CustomerItemsPurchased).gameObject.GetComponent<Image> ().sprite = ItemsTraySprC2 [StaticVariables.RandomItem - 1];
		}
		if (StaticVariables.CategorySelect == 3) {
			CustomerList.transform.GetChild (0).GetChild (4).GetChild (StaticVariables.CustomerItemsPurchased).gameObject.GetComponent<Image> ().sprite = ItemsTraySprC3 [StaticVariables.RandomItem - 1];
		}


		// The slot is shown only after its sprite has been set.
		CustomerList.transform.GetChild (0).GetChild (4).GetChild (StaticVariables.CustomerItemsPurchased).gameObject.SetActive (true);
		yield return new WaitForSeconds (2f);
		// Tweened items are hidden only now, once their animation is done.
		if (dropping)
			obj.SetActive (false);
		// The return position depends only on the name. ItemOnBelt1 keeps its parent and moves to
		// (-796, 376); a name with no branch here keeps the position set earlier.
		if (obj.name == "ItemOnBelt1") {
			obj.transform.localPosition = new Vector3 (-796f, 376f, 0f);
		} else if (obj.name == "Items2") {
			obj.transform.SetParent (LastShelf.transform);
			obj.transform.localPosition = new Vector3 (61f, 6f, 0f);
		} else if (obj.name == "Items3") {
			obj.transform.SetParent (LastShelf.transform);
			obj.transform.localPosition = new Vector3 (-48f, 6f, 0f);
		} else if (obj.name == "Items4") {
			obj.transform.SetParent (LastShelf.transform);
			obj.transform.localPosition = new Vector3 (-145f, 6f, 0f);
		} else if (obj.name == "Items5") {
			obj.transform.SetParent (SecondShelf.transform);
			obj.transform.localPosition = new Vector3 (145f, 9f, 0f);
		} else if (obj.name == "Items6") {
			obj.transform.SetParent (SecondShelf.transform);
			obj.transform.localPosition = new Vector3 (35f, 9f, 0f);
		} else if (obj.name == "Items7") {
			obj.transform.SetParent (SecondShelf.transform);
			obj.transform.localPosition = new Vector3 (-74f, 9f, 0f);
		} else if (obj.name == "Items8") {
			obj.transform.SetParent (SecondShelf.transform);
			obj.transform.localPosition = new Vector3 (-171f, 9f, 0f);
		} else if (obj.name == "Items9") {
			obj.transform.SetParent (FirstShelf.transform);
			obj.transform.localPosition = new Vector3 (145f, 9f, 0f);
		} else if (obj.name == "Items10") {
			obj.transform.SetParent (FirstShelf.transform);
			obj.transform.localPosition = new Vector3 (35f, 9f, 0f);
		} else if (obj.name == "Items11") {
			obj.transform.SetParent (FirstShelf.transform);
			obj.transform.localPosition = new Vector3 (-74f, 9f, 0f);
		} else if (obj.name == "Items12") {
			obj.transform.SetParent (FirstShelf.transform);
			obj.transform.localPosition = new Vector3 (-171f, 9f, 0f);
		}
		// Re-enabled last, so the item can be bagged again only once it is back in place.
		obj.GetComponent<BoxCollider2D> ().enabled = true;
		obj.tag = "Untagged";
	}

	/// <summary>
	/// Runs after each bagged item: counts it, then either closes the order or swaps in a new
	/// requested item and reopens input.
	/// </summary>
	private IEnumerator NextItemInstantiate (GameObject obj)
	{
		// Turns the bag trigger off at once so a second item cannot be counted while this sequence
		// runs.
		ShopperBag.GetComponent<BoxCollider2D> ().enabled = false;
		yield return new WaitForSeconds (0.1f);
		ShopperHint.SetActive (false);
		// Incremented only after the 0.1 second wait, which is why ItemReset, started in the same
		// frame, still sees the old count.
		StaticVariables.CustomerItemsPurchased++;

		// The order ends only when the count exactly equals restrictNoOfOrdersForCustomer; with a
		// limit of 3, the third bagged item takes this branch.
		if (StaticVariables.restrictNoOfOrdersForCustomer == StaticVariables.CustomerItemsPurchased) {
			_gameManager.ItemsDraggableFalse ();
			// A PaymentType other than 1, 2 or 3 shows none of the three popups.
			if (StaticVariables.PaymentType == 1) {
				popup2.SetActive (true);
			} else if (StaticVariables.PaymentType == 2) {
				popup5.SetActive (true);
			} else if (StaticVariables.PaymentType == 3) {
				popup6.SetActive (true);
			}
			print ("Tap On Character For Payment");
			CustomerPoint.SetActive (true);
			// The customer entry is found by name on each use, and the Button on its first child
			// is made clickable.
			GameObject.Find ("CustomersList").transform.GetChild (0).gameObject.GetComponent<Button> ().interactable = true;
			ShopperBagPar.GetComponent<ParticleSystem> ().Play ();

			// Child 3 of that entry shrinks to zero over 0.5 seconds.
			iTween.ScaleTo (GameObject.Find ("CustomersList").transform.GetChild (0).transform.GetChild (3).gameObject, iTween.Hash ("time", 0.5f, "scale", Vector3.zero, "easeType", iTween.EaseType.easeInBounce));
			yield return new WaitForSeconds (1.2f);
			// The scanner collider is enabled only when the stored BarCode value for the current
			// category is 1, for example key BarCode2 for category 2.
			if (PlayerPrefs.GetInt ("BarCode" + StaticVariables.CategorySelect) == 1) {
				BarCodeScanner.GetComponent<BoxCollider2D> ().enabled = true;
			}
		} else {
			// Child 3 shrinks over 0.5 seconds, its image is swapped while it is hidden, and after
			// a 1 second pause it grows back over 0.5 seconds.
			iTween.ScaleTo (GameObject.Find ("CustomersList").transform.GetChild (0).transform.GetChild (3).gameObject, iTween.Hash ("time", 0.5f, "scale", Vector3.zero, "easeType", iTween.EaseType.easeInBounce));
			yield return new WaitForSeconds (0.5f);	
			StaticVariables.RandomItem = NewRandomItem ();
			// The sprite path is built from category and item; for example, category 2 and item 7
			// load CustomerItems/Category2/Item7 from Resources.
			GameObject.Find ("CustomersList").transform.GetChild (0).transform.GetChild (3).GetChild (0).GetComponent<Image> ().sprite = Resources.Load<Sprite> ("CustomerItems/Category" + StaticVariables.CategorySelect + "/Item" + StaticVariables.RandomItem);
			yield return new WaitForSeconds (1f);	

			// The bag trigger is set off again here as well.
			ShopperBag.GetComponent<BoxCollider2D> ().enabled = false;
			iTween.ScaleTo (GameObject.Find ("CustomersList").transform.GetChild (0).transform.GetChild (3).gameObject, iTween.Hash ("time", 0.5f, "scale", Vector3.one, "easeType", iTween.EaseType.easeInBounce));

			// The clear button and the belt collider are enabled before the drag hint appears 0.5
			// seconds later.
			ClearButton.GetComponent<Button> ().interactable = true;
			ItemBeltCollider.GetComponent<BoxCollider2D> ().enabled = true;
			yield return new WaitForSeconds (0.5f);	
			ItemDragHint.SetActive (true);
			// Input for the next item follows the stored BarCode setting. A value of 1 enables the
			// scanner collider, and 0 enables the number buttons and the clear button. Any other
			// value changes neither beyond the clear button enabled above.
			if (PlayerPrefs.GetInt ("BarCode" + StaticVariables.CategorySelect) == 1) {
				BarCodeScanner.GetComponent<BoxCollider2D> ().enabled = true;
			} else if(PlayerPrefs.GetInt ("BarCode" + StaticVariables.CategorySelect) == 0) {
				ResetButtonTouch();
				ClearButton.GetComponent<Button> ().interactable = true;
			}
		}
	}

	/// <summary>
	/// Makes Button0 to Button9 and ButtonDot interactable; NextItemInstantiate calls it when the
	/// category's BarCode setting is 0.
	/// </summary>
	public void ResetButtonTouch ()
	{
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
	}


	/// <summary>
	/// Moves HintObj to one of nine spots, chosen by the first character of the requested item's
	/// price in the selected category's price list. The spots form three rows at y -4, -55 and
	/// -100. A first character outside 1 to 9, or a category other than 1 to 3, leaves HintObj
	/// where it was.
	/// </summary>
	public void HintPositionFindAndSet ()
	{
		if (StaticVariables.CategorySelect == 1) {
			// RandomItem starts at 1, so item 1 reads element 0 of DrinksPriceList. A price whose
			// text starts with '5' puts the hint at (8, -55).
			string price = StaticVariables.DrinksPriceList [StaticVariables.RandomItem - 1];
			if (price [0] == '1') {
				HintObj.transform.localPosition = new Vector2 (-88f, -4f);
			} else if (price [0] == '2')
				HintObj.transform.localPosition = new Vector2 (-20f, -4f);
			else if (price [0] == '3')
				HintObj.transform.localPosition = new Vector2 (55f, -4f);

			else if (price [0] == '4')
				HintObj.transform.localPosition = new Vector2 (-65f, -55f);
			else if (price [0] == '5')
				HintObj.transform.localPosition = new Vector2 (8f, -55f);
			else if (price [0] == '6')
				HintObj.transform.localPosition = new Vector2 (70f, -55f);

			else if (price [0] == '7')
				HintObj.transform.localPosition = new Vector2 (-50f, -100f);
			else if (price [0] == '8')
				HintObj.transform.localPosition = new Vector2 (15f, -100f);
			else if (price [0] == '9')
				HintObj.transform.localPosition = new Vector2 (85f, -100f);
		} else if (StaticVariables.CategorySelect == 2) {
			// Same digit-to-position mapping as category 1, using SweetsPriceList.
			string price = StaticVariables.SweetsPriceList [StaticVariables.RandomItem - 1];
			if (price [0] == '1') {
				HintObj.transform.localPosition = new Vector2 (-88f, -4f);
			} else if (price [0] == '2')
				HintObj.transform.localPosition = new Vector2 (-20f, -4f);
			else if (price [0] == '3')
				HintObj.transform.localPosition = new Vector2 (55f, -4f);

			else if (price [0] == '4')
				HintObj.transform.localPosition = new Vector2 (-65f, -55f);
			else if (price [0] == '5')
				HintObj.transform.localPosition = new Vector2 (8f, -55f);
			else if (price [0] == '6')
				HintObj.transform.localPosition = new Vector2 (70f, -55f);

			else if (price [0] == '7')
				HintObj.transform.localPosition = new Vector2 (-50f, -100f);
			else if (price [0] == '8')
				HintObj.transform.localPosition = new Vector2 (15f, -100f);
			else if (price [0] == '9')
				HintObj.transform.localPosition = new Vector2 (85f, -100f);
		} else if (StaticVariables.CategorySelect == 3) {
			// Same mapping again, using SnacksPriceList.
			string price = StaticVariables.SnacksPriceList [StaticVariables.RandomItem - 1];
			if (price [0] == '1') {
				HintObj.transform.localPosition = new Vector2 (-88f, -4f);
			} else if (price [0] == '2')
				HintObj.transform.localPosition = new Vector2 (-20f, -4f);
			else if (price [0] == '3')
				HintObj.transform.localPosition = new Vector2 (55f, -4f);

			else if (price [0] == '4')
				HintObj.transform.localPosition = new Vector2 (-65f, -55f);
			else if (price [0] == '5')
				HintObj.transform.localPosition = new Vector2 (8f, -55f);
			else if (price [0] == '6')
				HintObj.transform.localPosition = new Vector2 (70f, -55f);

			else if (price [0] == '7')
				HintObj.transform.localPosition = new Vector2 (-50f, -100f);
			else if (price [0] == '8')
				HintObj.transform.localPosition = new Vector2 (15f, -100f);
			else if (price [0] == '9')
				HintObj.transform.localPosition = new Vector2 (85f, -100f);
		}
	}

	/// <summary>
	/// Picks a requested item from 1 to 12 that differs from the current RandomItem. Random.Range
	/// with int arguments excludes its upper bound, so 13 yields at most 12.
	/// </summary>
	private int NewRandomItem ()
	{
		int maxVal = 13;
		int value = UnityEngine.Random.Range (1, maxVal);
		if (StaticVariables.RandomItem != value) {
			return value;
		} else {
			// A draw equal to the current item tries again. With 12 values and one excluded, each
			// draw has an 11 in 12 chance to succeed.
			return NewRandomItem ();
		}
	}

	/// <summary>
	/// Works like NewRandomItem but over 1 to 16, since the bound 17 is excluded.
	/// </summary>
	private int NewRandomItem2 ()
	{
		int maxVal = 17;
		int value = UnityEngine.Random.Range (1, maxVal);
		if (StaticVariables.RandomItem != value) {
			return value;
		} else {
			return NewRandomItem2 ();
		}
	}
}
