/*
 * Runs a checkout scanner in a 2D Unity UI. When an accepted item enters this object's trigger,
 * the scanner swaps its sprite, hands collision over to the shopper bag by turning the bag's
 * collider on and its own off, and then starts two coroutines. One flashes the barcode sprites and
 * slides this object to a fixed local position. The other shows the item's price, adds it to the
 * running total, zooms out and reveals the shopper hint. The chosen category, item index and total
 * are all read from or written to StaticVariables.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;

public class ScanningCollDetection : MonoBehaviour {
	public GameObject ItemPriceText;
	public GameObject TotalPriceText;
	public GameObject ShopperBag;
	public GameObject BarCodeHint;
	public GameObject shopperHint;

	public Sprite BarCode1;
	public Sprite BarCode2;

	/// <summary>
	/// Found once in Start. The price coroutine calls ZoomOutStart on it, so a ZoomControlScript
	/// must exist in the scene.
	/// </summary>
	ZoomControlScript _zoomManage;
	void Start () {
		_zoomManage = FindObjectOfType(typeof(ZoomControlScript)) as ZoomControlScript;
	}

	void Update () {
	
	}
	void OnTriggerEnter2D(Collider2D collisionObject){
		// A match needs both this object's name and the entering item's name. An item whose iTween
		// animations are still running is ignored until they finish. Turning off this collider
		// stops any further scans until something turns it back on.
		if(this.gameObject.name == "BarCodeOff" && collisionObject.name == "ItemOnBelt1" && iTween.Count(collisionObject.gameObject) <= 0){
			gameObject.GetComponent<Image>().sprite = BarCode2;
			ShopperBag.GetComponent<BoxCollider2D>().enabled = true;
			gameObject.GetComponent<BoxCollider2D>().enabled = false;
			StartCoroutine("BarCodeAnim",gameObject);
			StartCoroutine("SetItemPriceAndTotalPrice");
		} else if(this.gameObject.name == "BarCodeOff" && collisionObject.name == "ItemOnBelt2" && iTween.Count(collisionObject.gameObject) <= 0) {
			gameObject.GetComponent<Image>().sprite = BarCode2;
			ShopperBag.GetComponent<BoxCollider2D>().enabled = true;
			gameObject.GetComponent<BoxCollider2D>().enabled = false;
			StartCoroutine("BarCodeAnim",gameObject);
			StartCoroutine("SetItemPriceAndTotalPrice");
		}  else if(this.gameObject.name == "BarCodeOff" && collisionObject.name == "ItemOnBelt3" && iTween.Count(collisionObject.gameObject) <= 0) {
			gameObject.GetComponent<Image>().sprite = BarCode2;
			ShopperBag.GetComponent<BoxCollider2D>().enabled = true;
			gameObject.GetComponent<BoxCollider2D>().enabled = false;
			StartCoroutine("BarCodeAnim",gameObject);
			StartCoroutine("SetItemPriceAndTotalPrice");
		} else if(this.gameObject.name == "BarCodeMachine" && collisionObject.name == "PurchaseItem4(Clone)" && iTween.Count(collisionObject.gameObject) <= 0) {
			gameObject.GetComponent<Image>().sprite = BarCode2;
			ShopperBag.GetComponent<BoxCollider2D>().enabled = true;
			StartCoroutine("BarCodeAnim",gameObject);
			gameObject.GetComponent<BoxCollider2D>().enabled = false;
			StartCoroutine("SetItemPriceAndTotalPrice");
		} else if(this.gameObject.name == "BarCodeMachine" && collisionObject.name == "PurchaseItem5(Clone)" && iTween.Count(collisionObject.gameObject) <= 0) {
			gameObject.GetComponent<Image>().sprite = BarCode2;
			ShopperBag.GetComponent<BoxCollider2D>().enabled = true;
			StartCoroutine("BarCodeAnim",gameObject);
			gameObject.GetComponent<BoxCollider2D>().enabled = false;
			StartCoroutine("SetItemPriceAndTotalPrice");
		}
	}
	/// <summary>
	/// Every caller passes gameObject, so the scanner itself is tagged "NotMove". The waits add up
	/// to 0.6 s before the move starts.
	/// </summary>
	IEnumerator BarCodeAnim(GameObject obj){
		obj.tag = "NotMove";
		BarCodeHint.SetActive(false);
		yield return new WaitForSeconds(0.1f);
		gameObject.GetComponent<Image>().sprite = BarCode1;
		yield return new WaitForSeconds(0.1f);
		gameObject.GetComponent<Image>().sprite = BarCode2;
		yield return new WaitForSeconds(0.1f);
		gameObject.GetComponent<Image>().sprite = BarCode1;
		yield return new WaitForSeconds(0.3f);
		iTween.MoveTo(gameObject.gameObject,iTween.Hash("position",new Vector3(375,420,0),"time",0.5f,"easeType",iTween.EaseType.linear,"islocal",true));
	}
	/// <summary>
	/// RandomItem is 1-based: for example, RandomItem 3 reads element 2. A CategorySelect other
	/// than 1, 2 or 3 leaves both texts and the total unchanged, but the zoom-out and hint still
	/// run.
	/// </summary>
	IEnumerator SetItemPriceAndTotalPrice(){
		yield return new WaitForSeconds(0.2f);

		if(StaticVariables.CategorySelect == 1){
			ItemPriceText.GetComponent<Text>().text = StaticVariables.DrinksPriceList[StaticVariables.RandomItem-1];
			StaticVariables.TotalPrice += StaticVariables.DrinksItemsPrice[StaticVariables.RandomItem-1];
			TotalPriceText.GetComponent<Text>().text = StaticVariables.TotalPrice.ToString();
		} else if(StaticVariables.CategorySelect == 2){
			ItemPriceText.GetComponent<Text>().text = StaticVariables.SweetsPriceList[StaticVariables.RandomItem-1];
			StaticVariables.TotalPrice += StaticVariables.SweetsItemsPrice[StaticVariables.RandomItem-1];
			TotalPriceText.GetComponent<Text>().text = StaticVariables.TotalPrice.ToString();
		} else if(StaticVariables.CategorySelect == 3){
			ItemPriceText.GetComponent<Text>().text = StaticVariables.SnacksPriceList[StaticVariables.RandomItem-1];
			StaticVariables.TotalPrice += StaticVariables.SnacksItemsPrice[StaticVariables.RandomItem-1];
			TotalPriceText.GetComponent<Text>().text = StaticVariables.TotalPrice.ToString();
		}
		yield return new WaitForSeconds(0.3f);
		// Restores the idle sprite after the total is shown.
		gameObject.GetComponent<Image>().sprite = BarCode1;
		_zoomManage.ZoomOutStart();
		//Show the shopper hint
		shopperHint.SetActive(true);
	}
}
