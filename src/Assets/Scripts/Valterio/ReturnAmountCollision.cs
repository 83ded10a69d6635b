/*
 * Runs the change-giving step of a checkout. Notes and coins dropped onto the wallet are added to
 * a shared running total in StaticVariables, and a piece is accepted only while that total stays
 * at or below the amount to return. Each accepted piece animates into the wallet, and a fresh copy
 * of its prefab is put back in the tray under ReturnAmountParent. checkForReturn does the
 * arithmetic and updates the remaining-amount label, and OnTriggerEnter2D acts on its answer. When
 * the total matches, DestroyAllCashAndCashSlip clears the tray and shows the slip; dropping a slip
 * then counts the customer as done and messages CalculationObj.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;


/// <summary>
/// Meant for the object named Wallet: every branch in OnTriggerEnter2D first tests that name, so on
/// any other object the handler does nothing.
/// </summary>
public class ReturnAmountCollision : MonoBehaviour {


	/// <summary>
	/// Note prefabs, one per value, instantiated to refill the tray when a note of that value is
	/// accepted and the total is still short of the target.
	/// </summary>
	public GameObject Dollar1 ;
	public GameObject Dollar2 ;
	public GameObject Dollar5 ;
	public GameObject Dollar10 ;
	public GameObject Dollar20 ;
	public GameObject Dollar50 ;
	public GameObject Dollar100 ;

	/// <summary>
	/// Coin prefabs, used the same way as the note prefabs above.
	/// </summary>
	public GameObject Cent50 ;
	public GameObject Cent25 ;
	public GameObject Cent10 ;
	public GameObject Cent5 ;
	public GameObject Cent1 ;

	public GameObject wallet;
	/// <summary>
	/// Tray that holds the pieces the player can give. Refills are parented here, and all its
	/// children are destroyed once the change is complete.
	/// </summary>
	public GameObject ReturnAmountParent;
	/// <summary>
	/// Receives the CustomerCoinsGet message each time a finishing slip is dropped into the wallet.
	/// </summary>
	public GameObject CalculationObj;
	/// <summary>
	/// Return hints for the machine layout (BarCode flag 0) and the barcode layout (flag 1).
	/// HintDisable hides the one for the active layout.
	/// </summary>
	public GameObject CashReturnHint ;
	public GameObject CashReturnHint2;

	/// <summary>
	/// Slip hints for the two layouts. HintDisable shows one of them, and both are hidden when the
	/// cash slip reaches the wallet.
	/// </summary>
	public GameObject CashSlipHint ;
	public GameObject CashSlipHint2;
	/// <summary>
	/// Text that shows StaticVariables.CustomerDonePurchasing. It is rewritten whenever a slip or
	/// the card is dropped.
	/// </summary>
	public GameObject NoOfCustomersDone;

	/// <summary>
	/// Closed as soon as the returned total matches the target.
	/// </summary>
	public GameObject popup4 ;
	/// <summary>
	/// When the card is dropped, CreditCardReturnHint is hidden and CreditSlipHint and CreditSlip2
	/// are shown. CreditSlipHint is hidden again when the object named CashSlip2 arrives.
	/// </summary>
	public GameObject CreditCardReturnHint;
	public GameObject CreditSlipHint;
	public GameObject CreditSlip2;

    /// <summary>
    /// Remaining-change labels. checkForReturn writes to one of them, chosen by the per-category
    /// BarCode flag.
    /// </summary>
    public GameObject ReturnTextMachine;
    public GameObject ReturnTextBarCode;

	/// <summary>
	/// Last remaining amount computed by checkForReturn. It only feeds the label text.
	/// </summary>
	private float ReturnRupee ;


	void Start () {
	
	}
	

	void Update () {
	
	}

	/// <summary>
	/// Slip that DestroyAllCashAndCashSlip reveals after the change is complete. It and HintDisable
	/// reparent it under the scene object named BottomLeft.
	/// </summary>
	public GameObject CashSlip ;

	/// <summary>
	/// Called each time another 2D collider enters the wallet's trigger. Incoming objects are
	/// recognised only by exact name, so a renamed object is ignored. Notes, coins, and slips/card
	/// are tested in three separate if-chains, so all three are checked on every entry, but a name
	/// can match at most one branch.
	/// </summary>
	void OnTriggerEnter2D(Collider2D collisionObject)
	{

		//Cash
		if ( (gameObject.name == "Wallet") && (collisionObject.name == "1D(Clone)")){
			// A piece that still has an iTween running is skipped, so one already moving into the
			// wallet is not counted again if the trigger fires a second time.
			if(iTween.Count(collisionObject.gameObject) <= 0){
				// By the time this returns true, checkForReturn has already added 1 to the total.
				// On false it has added and removed it again, leaving the total unchanged.
				if(checkForReturn(1f) == true){
					// Disabling the collider stops this note from raising the trigger again while
					// it shrinks away.
					collisionObject.tag = "NotMove" ;
					collisionObject.GetComponent<BoxCollider2D>().enabled = false;
					collisionObject.transform.SetParent(gameObject.transform);
					// Moves the note to a local point inside the wallet in 0.5 s, then shrinks it
					// to zero over 1 s starting after a 0.5 s delay.
					iTween.MoveTo(collisionObject.gameObject, iTween.Hash( "position", new Vector3(4, 44), "time", 0.5f, "easeType", iTween.EaseType.linear, "islocal", true));
					iTween.ScaleTo(collisionObject.gameObject, iTween.Hash("delay",0.5f , "time",1f, "scale",new Vector3(0,0,1)));
					
					// Still short: the note is destroyed after 1 s and a new one-dollar note is
					// placed at its fixed tray slot, so the same value can be given again.
					if(StaticVariables.AmountCalculationForCustomer < StaticVariables.ReturnAmount){
						Destroy(collisionObject.gameObject, 1);
						GameObject coinLive = Instantiate(Dollar1);
						coinLive.transform.SetParent(ReturnAmountParent.transform, true);
						coinLive.transform.localScale = new Vector3(1f,1f,1f);
						coinLive.transform.localPosition = (new Vector3(-176f,82f,0));
					}else if(StaticVariables.AmountCalculationForCustomer == StaticVariables.ReturnAmount){
						// Exact match: the coroutine is started by its string name, so renaming
						// the method breaks this call without a compile error. No refill is made,
						// because the coroutine empties the tray.
						StartCoroutine("DestroyAllCashAndCashSlip");
						HintDisable();
						popup4.SetActive(false);
					}
				}else{
					// Overshoot: tints the wallet reddish. ChangeBackColor restores white after
					// 0.5 s.
					gameObject.GetComponent<Image>().color = new Color32(175,100, 100, 255);
					StartCoroutine("ChangeBackColor" , gameObject);
				}
			}
		}else if ( (gameObject.name == "Wallet") && (collisionObject.name == "2D(Clone)")){
			// Two-dollar note, same flow as above. Only the value and the tray slot (-46, 82)
			// differ.
			if(iTween.Count(collisionObject.gameObject) <= 0){
				if(checkForReturn(2f)==true){
					collisionObject.tag = "NotMove" ;
					collisionObject.transform.SetParent(gameObject.transform);
					collisionObject.GetComponent<BoxCollider2D>().enabled = false;
					iTween.MoveTo(collisionObject.gameObject, iTween.Hash( "position", new Vector3(4, 44), "time", 0.5f, "easeType", iTween.EaseType.linear, "islocal", true));
					iTween.ScaleTo(collisionObject.gameObject, iTween.Hash("delay",0.5f , "time",1f, "scale",new Vector3(0,0,1)));
					
					if(StaticVariables.AmountCalculationForCustomer < StaticVariables.ReturnAmount){
						Destroy(collisionObject.gameObject, 1);
						GameObject coinLive = Instantiate(Dollar2);
						coinLive.transform.SetParent(ReturnAmountParent.transform, true);
						coinLive.transform.localScale = new Vector3(1f,1f,1f);
						coinLive.transform.localPosition = (new Vector3(-46f,82f,0));
					}else if(StaticVariables.AmountCalculationForCustomer == StaticVariables.ReturnAmount){
						StartCoroutine("DestroyAllCashAndCashSlip");
						HintDisable();
						popup4.SetActive(false);
					}
				}else{
					gameObject.GetComponent<Image>().color = new Color32(175,100, 100, 255);
					StartCoroutine("ChangeBackColor" , gameObject);
				}
			}

		}else if ( (gameObject.name == "Wallet") && (collisionObject.name == "5D(Clone)")){
			// Five-dollar note, refilled at tray slot (84, 84).
			if(iTween.Count(collisionObject.gameObject) <= 0){
				if(checkForReturn(5f)==true){
					collisionObject.tag = "NotMove" ;
					collisionObject.GetComponent<BoxCollider2D>().enabled = false;
					collisionObject.transform.SetParent(gameObject.transform);
					iTween.MoveTo(collisionObject.gameObject, iTween.Hash( "position", new Vector3(4, 44), "time", 0.5f, "easeType", iTween.EaseType.linear, "islocal", true));
					iTween.ScaleTo(collisionObject.gameObject, iTween.Hash("delay",0.5f , "time",1f, "scale",new Vector3(0,0,1)));
					
					if(StaticVariables.AmountCalculationForCustomer < StaticVariables.ReturnAmount){
						Destroy(collisionObject.gameObject, 1);
						GameObject coinLive = Instantiate(Dollar5);
						coinLive.transform.SetParent(ReturnAmountParent.transform, true);
						coinLive.transform.localScale = new Vector3(1f,1f,1f);
						coinLive.transform.localPosition = (new Vector3(84f,84f,0));
					}else if(StaticVariables.AmountCalculationForCustomer == StaticVariables.ReturnAmount){
						StartCoroutine("DestroyAllCashAndCashSlip");
						HintDisable();
						popup4.SetActive(false);
					}
				}else{
					gameObject.GetComponent<Image>().color = new Color32(175,100, 100, 255);
					StartCoroutine("ChangeBackColor" , gameObject);
				}
			}
			
		}else if ( (gameObject.name == "Wallet") && (collisionObject.name == "10D(Clone)")){
			
			// Ten-dollar note, refilled at (-185, 23).
			if(iTween.Count(collisionObject.gameObject) <= 0){
				if(checkForReturn(10f)==true){
					collisionObject.tag = "NotMove" ;
					collisionObject.GetComponent<BoxCollider2D>().enabled = false;
					collisionObject.transform.SetParent(gameObject.transform);
					iTween.MoveTo(collisionObject.gameObject, iTween.Hash( "position", new Vector3(4, 44), "time", 0.5f, "easeType", iTween.EaseType.linear, "islocal", true));
					iTween.ScaleTo(collisionObject.gameObject, iTween.Hash("delay",0.5f , "time",1f, "scale",new Vector3(0,0,1)));
					
					if(StaticVariables.AmountCalculationForCustomer < StaticVariables.ReturnAmount){
						Destroy(collisionObject.gameObject, 1);
						GameObject coinLive = Instantiate(Dollar10);
						coinLive.transform.SetParent(ReturnAmountParent.transform, true);
						coinLive.transform.localScale = new Vector3(1f,1f,1f);
						coinLive.transform.localPosition = (new Vector3(-185f,23f,0));
					}else if(StaticVariables.AmountCalculationForCustomer == StaticVariables.ReturnAmount){
						StartCoroutine("DestroyAllCashAndCashSlip");
						HintDisable();
						popup4.SetActive(false);
					}
				}else{
					gameObject.GetComponent<Image>().color = new Color32(175,100, 100, 255);
					StartCoroutine("ChangeBackColor" , gameObject);
				}
			}
		}else if ( (gameObject.name == "Wallet") && (collisionObject.name == "20D(Clone)")){
			
			// Twenty-dollar note, refilled at (-44, 21).
			if(iTween.Count(collisionObject.gameObject) <= 0){
				if(checkForReturn(20f)==true){
					collisionObject.tag = "NotMove" ;
					collisionObject.GetComponent<BoxCollider2D>().enabled = false;
					collisionObject.transform.SetParent(gameObject.transform);
					iTween.MoveTo(collisionObject.gameObject, iTween.Hash( "position", new Vector3(4, 44), "time", 0.5f, "easeType", iTween.EaseType.linear, "islocal", true));
					iTween.ScaleTo(collisionObject.gameObject, iTween.Hash("delay",0.5f , "time",1f, "scale",new Vector3(0,0,1)));
					
					if(StaticVariables.AmountCalculationForCustomer < StaticVariables.ReturnAmount){
						Destroy(collisionObject.gameObject, 1);
						GameObject coinLive = Instantiate(Dollar20);
						coinLive.transform.SetParent(ReturnAmountParent.transform, true);
						coinLive.transform.localScale = new Vector3(1f,1f,1f);
						coinLive.transform.localPosition = (new Vector3(-44f,21f,0));
					}else if(StaticVariables.AmountCalculationForCustomer == StaticVariables.ReturnAmount){
						StartCoroutine("DestroyAllCashAndCashSlip");
						HintDisable();
						popup4.SetActive(false);
					}
				}else{
					gameObject.GetComponent<Image>().color = new Color32(175,100, 100, 255);
					StartCoroutine("ChangeBackColor" , gameObject);
				}
			}
		}else if ( (gameObject.name == "Wallet") && (collisionObject.name == "50D(Clone)")){
			// Fifty-dollar note. Unlike the smaller notes it is not reparented to the wallet, so
			// its local move target (-203, 440) is relative to its current parent.
			if(iTween.Count(collisionObject.gameObject) <= 0){
				
				if(checkForReturn(50f)==true){
					collisionObject.tag = "NotMove" ;
					collisionObject.GetComponent<BoxCollider2D>().enabled = false;
					iTween.ScaleTo(collisionObject.gameObject, iTween.Hash("delay",0.5f , "time",1f, "scale",new Vector3(0,0,1)));
					iTween.MoveTo(collisionObject.gameObject, iTween.Hash( "position", new Vector3(-203, 440), "time", 0.5f, "easeType", iTween.EaseType.linear, "islocal", true));
					
					if(StaticVariables.AmountCalculationForCustomer < StaticVariables.ReturnAmount){
						Destroy(collisionObject.gameObject, 1);
						GameObject coinLive = Instantiate(Dollar50);
						coinLive.transform.SetParent(ReturnAmountParent.transform, true);
						coinLive.transform.localScale = new Vector3(1f,1f,1f);
						coinLive.transform.localPosition = (new Vector3(91f, 23f,0f));
					}else if(StaticVariables.AmountCalculationForCustomer == StaticVariables.ReturnAmount){
						StartCoroutine("DestroyAllCashAndCashSlip");
						HintDisable();
						popup4.SetActive(false);
					}
				}else{
					gameObject.GetComponent<Image>().color = new Color32(175,100, 100, 255);
					StartCoroutine("ChangeBackColor" , gameObject);
				}
			}
		}else if ( (gameObject.name == "Wallet") && (collisionObject.name == "100D(Clone)")){

			// Hundred-dollar note, following the fifty's pattern, with its refill at (-197, -46).
			if(iTween.Count(collisionObject.gameObject) <= 0){
				if(checkForReturn(100f)==true){
					collisionObject.tag = "NotMove" ;
					collisionObject.GetComponent<BoxCollider2D>().enabled = false;
					iTween.ScaleTo(collisionObject.gameObject, iTween.Hash("delay",0.5f , "time",1f, "scale",new Vector3(0,0,1)));
					iTween.MoveTo(collisionObject.gameObject, iTween.Hash( "position", new Vector3(-203, 440), "time", 0.5f, "easeType", iTween.EaseType.linear, "islocal", true));
					
					if(StaticVariables.AmountCalculationForCustomer < StaticVariables.ReturnAmount){
						Destroy(collisionObject.gameObject, 1);
						GameObject coinLive = Instantiate(Dollar100);
						coinLive.transform.SetParent(ReturnAmountParent.transform, true);
						coinLive.transform.localScale = new Vector3(1f,1f,1f);
						coinLive.transform.localPosition = (new Vector3(-197f, -46f,0f));
					}else if(StaticVariables.AmountCalculationForCustomer == StaticVariables.ReturnAmount){
						StartCoroutine("DestroyAllCashAndCashSlip");
						HintDisable();
						popup4.SetActive(false);
					}
				}else{
					gameObject.GetComponent<Image>().color = new Color32(175,100, 100, 255);
					StartCoroutine("ChangeBackColor" , gameObject);
				}
			}
			
		}
		

		//Coins
		if ( (gameObject.name == "Wallet") && (collisionObject.name == "50C(Clone)")){
			// Coins use the same flow as notes, but they carry a CircleCollider2D and move to
			// local point (0, 35) inside the wallet.
			if(iTween.Count(collisionObject.gameObject) <= 0){
				
				// Example: with a target of 3.00 and a total of 2.50, a fifty-cent coin brings the
				// total to exactly 3.00, so the match branch below runs.
				if(checkForReturn(0.5f)==true){
					collisionObject.tag = "NotMove" ;
					collisionObject.GetComponent<CircleCollider2D>().enabled = false;
					collisionObject.transform.SetParent(gameObject.transform);
					iTween.ScaleTo(collisionObject.gameObject, iTween.Hash("delay",0.5f , "time",1f, "scale",new Vector3(0,0,1)));
					iTween.MoveTo(collisionObject.gameObject, iTween.Hash( "position", new Vector3(0.0f, 35.0f), "time", 0.5f, "easeType", iTween.EaseType.linear, "islocal", true));
					
					if(StaticVariables.AmountCalculationForCustomer < StaticVariables.ReturnAmount){
						Destroy(collisionObject.gameObject, 1);
						GameObject coinLive = Instantiate(Cent50);
						coinLive.transform.SetParent(ReturnAmountParent.transform, true);
						coinLive.transform.localScale = new Vector3(1f,1f,1f);
						coinLive.transform.localPosition = (new Vector3(115f, -42f,0f));
					}else if(StaticVariables.AmountCalculationForCustomer == StaticVariables.ReturnAmount){
						StartCoroutine("DestroyAllCashAndCashSlip");
						HintDisable();
						popup4.SetActive(false);
					}
				}else{
					gameObject.GetComponent<Image>().color = new Color32(175,100, 100, 255);
					StartCoroutine("ChangeBackColor" , gameObject);
				}
				
			}
		}else if ( (gameObject.name == "Wallet") && (collisionObject.name == "25C(Clone)")){
			
			if(iTween.Count(collisionObject.gameObject) <= 0){
				
				// Quarter coin, refilled at (20, -42).
				if(checkForReturn(0.25f)==true){
					collisionObject.tag = "NotMove" ;
					collisionObject.GetComponent<CircleCollider2D>().enabled = false;
					collisionObject.transform.SetParent(gameObject.transform);
					iTween.ScaleTo(collisionObject.gameObject, iTween.Hash("delay",0.5f , "time",1f, "scale",new Vector3(0,0,1)));
					iTween.MoveTo(collisionObject.gameObject, iTween.Hash( "position", new Vector3(0.0f, 35.0f), "time", 0.5f, "easeType", iTween.EaseType.linear, "islocal", true));
					
					if(StaticVariables.AmountCalculationForCustomer < StaticVariables.ReturnAmount){
						Destroy(collisionObject.gameObject, 1);
						GameObject coinLive = Instantiate(Cent25);
						coinLive.transform.SetParent(ReturnAmountParent.transform, true);
						coinLive.transform.localScale = new Vector3(1f,1f,1f);
						coinLive.transform.localPosition = (new Vector3(20f, -42f,0f));
					}else if(StaticVariables.AmountCalculationForCustomer == StaticVariables.ReturnAmount){
						StartCoroutine("DestroyAllCashAndCashSlip");
						HintDisable();
						popup4.SetActive(false);
					}
				}else{
					gameObject.GetComponent<Image>().color = new Color32(175,100, 100, 255);
					StartCoroutine("ChangeBackColor" , gameObject);
				}
				
			}
			
		}else if ( (gameObject.name == "Wallet") && (collisionObject.name == "10C(Clone)")){
			
			if(iTween.Count(collisionObject.gameObject) <= 0){
				
				// Ten-cent coin, refilled at (-70, -40).
				if(checkForReturn(0.1f)==true){
					collisionObject.tag = "NotMove" ;
					collisionObject.GetComponent<CircleCollider2D>().enabled = false;
					collisionObject.transform.SetParent(gameObject.transform);
					iTween.ScaleTo(collisionObject.gameObject, iTween.Hash("delay",0.5f , "time",1f, "scale",new Vector3(0,0,1)));
					iTween.MoveTo(collisionObject.gameObject, iTween.Hash( "position", new Vector3(0.0f, 35.0f), "time", 0.5f, "easeType", iTween.EaseType.linear, "islocal", true));
					
					if(StaticVariables.AmountCalculationForCustomer < StaticVariables.ReturnAmount){
						Destroy(collisionObject.gameObject, 1);
						GameObject coinLive = Instantiate(Cent10);
						coinLive.transform.SetParent(ReturnAmountParent.transform, true);
						coinLive.transform.localScale = new Vector3(1f,1f,1f);
						coinLive.transform.localPosition = (new Vector3(-70f, -40f,0f));
					}else if(StaticVariables.AmountCalculationForCustomer == StaticVariables.ReturnAmount){
						StartCoroutine("DestroyAllCashAndCashSlip");
						HintDisable();
						popup4.SetActive(false);
					}
				}else{
					gameObject.GetComponent<Image>().color = new Color32(175,100, 100, 255);
					StartCoroutine("ChangeBackColor" , gameObject);
				}
			}
			
		}else if ( (gameObject.name == "Wallet") && (collisionObject.name == "5C(Clone)")){
			if(iTween.Count(collisionObject.gameObject) <= 0){
				
				// Five-cent coin, refilled at (15, -10).
				if(checkForReturn(0.05f)==true){
					collisionObject.tag = "NotMove" ;
					collisionObject.GetComponent<CircleCollider2D>().enabled = false;
					collisionObject.transform.SetParent(gameObject.transform);
					iTween.ScaleTo(collisionObject.gameObject, iTween.Hash("delay",0.5f , "time",1f, "scale",new Vector3(0,0,1)));
					iTween.MoveTo(collisionObject.gameObject, iTween.Hash( "position", new Vector3(0.0f, 35.0f), "time", 0.5f, "easeType", iTween.EaseType.linear, "islocal", true));
					
					if(StaticVariables.AmountCalculationForCustomer < StaticVariables.ReturnAmount){
						Destroy(collisionObject.gameObject, 1);
						GameObject coinLive = Instantiate(Cent5);
						coinLive.transform.SetParent(ReturnAmountParent.transform, true);
						coinLive.transform.localScale = new Vector3(1f,1f,1f);
						coinLive.transform.localPosition = (new Vector3(15f, -10f,0f));
					}else if(StaticVariables.AmountCalculationForCustomer == StaticVariables.ReturnAmount){
						StartCoroutine("DestroyAllCashAndCashSlip");
						HintDisable();
						popup4.SetActive(false);
					}
				}else{
					gameObject.GetComponent<Image>().color = new Color32(175,100, 100, 255);
					StartCoroutine("ChangeBackColor" , gameObject);
				}
			}
		}else if ( (gameObject.name == "Wallet") && (collisionObject.name == "1C(Clone)")){
			if(iTween.Count(collisionObject.gameObject) <= 0){
				
				// One-cent coin, refilled at (148, 4).
				if(checkForReturn(0.01f)==true){
					collisionObject.tag = "NotMove" ;
					collisionObject.GetComponent<CircleCollider2D>().enabled = false;
					collisionObject.transform.SetParent(gameObject.transform);
					iTween.ScaleTo(collisionObject.gameObject, iTween.Hash("delay",0.5f , "time",1f, "scale",new Vector3(0,0,1)));
					iTween.MoveTo(collisionObject.gameObject, iTween.Hash( "position", new Vector3(0.0f, 35.0f), "time", 0.5f, "easeType", iTween.EaseType.linear, "islocal", true));
					
					if(StaticVariables.AmountCalculationForCustomer < StaticVariables.ReturnAmount){
						
						Destroy(collisionObject.gameObject, 1);
						GameObject coinLive = Instantiate(Cent1);
						coinLive.transform.SetParent(ReturnAmountParent.transform, true);
						coinLive.transform.localScale = new Vector3(1f,1f,1f);
						coinLive.transform.localPosition = (new Vector3(148f, 4f,0f));
					}else if(StaticVariables.AmountCalculationForCustomer == StaticVariables.ReturnAmount){
						StartCoroutine("DestroyAllCashAndCashSlip");
						HintDisable();
						popup4.SetActive(false);
					}
				}else{
					gameObject.GetComponent<Image>().color = new Color32(175,100, 100, 255);
					StartCoroutine("ChangeBackColor" , gameObject);
				}
			}
		}


		// Cash slip drop finishes a cash customer. The tag is set on the CashSlip field rather
		// than on the colliding object. Disabling the wallet's own BoxCollider2D stops that
		// collider from raising further trigger events.
		if((gameObject.name == "Wallet") && (collisionObject.name == "CashSlip")){
			if(iTween.Count(collisionObject.gameObject) <= 0){
				CashSlip.tag = "NotMove" ;
				gameObject.GetComponent<BoxCollider2D>().enabled = false;
				collisionObject.transform.SetParent(gameObject.transform);
				// Rotates to z 84.3 and slides to a local point inside the wallet, both over 0.2
				// s.
				iTween.RotateTo(collisionObject.gameObject, iTween.Hash("z", 84.3f, "time", 0.2f, "easeType", iTween.EaseType.linear, "islocal", true));
				iTween.MoveTo(collisionObject.gameObject, iTween.Hash( "position", new Vector3(10, 53, 0), "time", 0.2f, "easeType", iTween.EaseType.linear, "islocal", true));
				CashSlipHint.SetActive(false);
				CashSlipHint2.SetActive(false);

				// Counts the customer and shows the new count. SendMessage calls CustomerCoinsGet
				// on any component of CalculationObj and, with default options, logs an error if
				// none has it.
				StaticVariables.CustomerDonePurchasing ++;
				NoOfCustomersDone.GetComponent<Text>().text = StaticVariables.CustomerDonePurchasing.ToString() ;
				CalculationObj.SendMessage("CustomerCoinsGet");

			}
		}else if((gameObject.name == "Wallet") && (collisionObject.name == "CreditCard3(Clone)")){
			// Returning the card does not count the customer yet. The label is rewritten with the
			// unchanged count, the card is destroyed after 1 s, and the slip hint and CreditSlip2
			// appear for the next step.
			if(iTween.Count(collisionObject.gameObject) <= 0){
				print("ReturnCard");
				collisionObject.tag = "NotMove" ;
				collisionObject.transform.SetParent(gameObject.transform);
				iTween.RotateTo(collisionObject.gameObject, iTween.Hash("z", 84.3f, "time", 0.2f, "easeType", iTween.EaseType.linear, "islocal", true));
				iTween.MoveTo(collisionObject.gameObject, iTween.Hash( "position", new Vector3(0.0f, 49.0f, 0f), "time", 0.5f, "easeType", iTween.EaseType.linear, "islocal", true));
				NoOfCustomersDone.GetComponent<Text>().text = StaticVariables.CustomerDonePurchasing.ToString() ;		
				Destroy(collisionObject.gameObject, 1);
				CreditCardReturnHint.SetActive(false);
				CreditSlipHint.SetActive(true);
				CreditSlip2.SetActive(true);
			}
		}else if((gameObject.name == "Wallet") && (collisionObject.name == "CashSlip2")){
			// Second stage of a card payment. It ends like the cash slip, but hides CreditSlipHint
			// instead of the cash slip hints.
			if(iTween.Count(collisionObject.gameObject) <= 0){
				gameObject.GetComponent<BoxCollider2D>().enabled = false;
				collisionObject.tag = "NotMove" ;
				collisionObject.transform.SetParent(gameObject.transform);
				iTween.RotateTo(collisionObject.gameObject, iTween.Hash("z", 84.3f, "time", 0.2f, "easeType", iTween.EaseType.linear, "islocal", true));
				iTween.MoveTo(collisionObject.gameObject, iTween.Hash( "position", new Vector3(-10f, 42f, 0f), "time", 0.2f, "easeType", iTween.EaseType.linear, "islocal", true));
				CreditSlipHint.SetActive(false);
				StaticVariables.CustomerDonePurchasing ++;
				NoOfCustomersDone.GetComponent<Text>().text = StaticVariables.CustomerDonePurchasing.ToString() ;
				CalculationObj.SendMessage("CustomerCoinsGet");


			}
		}
	}
	/// <summary>
	/// Swaps the return hint for the slip hint of the layout chosen by the per-category BarCode
	/// flag. PlayerPrefs.GetInt returns 0 for a missing key, so an unset category uses the machine
	/// layout. Values other than 0 and 1 change nothing here.
	/// </summary>
	void HintDisable(){
		if(PlayerPrefs.GetInt("BarCode"+StaticVariables.CategorySelect) == 0){
			CashReturnHint.SetActive(false);
			CashSlipHint.SetActive(true);
		}else if(PlayerPrefs.GetInt("BarCode"+StaticVariables.CategorySelect) == 1){
			CashSlipHint2.SetActive(true);
			CashReturnHint2.SetActive(false);
			// GameObject.Find only finds active objects, so BottomLeft must be active at this
			// point. Stopping the slip's tweens keeps a running tween from overwriting the
			// position set next.
			CashSlip.transform.SetParent(GameObject.Find("BottomLeft").transform);
			iTween.Stop(CashSlip.gameObject);
			CashSlip.transform.localPosition = new Vector2(353, -166);
		}
	}

	/// <summary>
	/// Restores this object's Image to white 0.5 s after an overshoot flash. Two quick overshoots
	/// start two coroutines, and each restores the colour on its own timer.
	/// </summary>
	IEnumerator ChangeBackColor(GameObject obj){
		yield return new WaitForSeconds(0.5f);
		gameObject.GetComponent<Image>().color = new Color32(255,255, 255, 255);
		
	}

	/// <summary>
	/// Adds ReturnSelect to the shared total, rounds it to two decimals and compares it with
	/// StaticVariables.ReturnAmount. At or below the target it keeps the addition, shows the
	/// remainder and returns true. Above it, it undoes the addition, shows the old remainder and
	/// returns false. Example with target 7.35 and total 7.25: adding 0.25 gives 7.5, which is
	/// over, so the total returns to 7.25 and the label shows 0.1. Adding 0.1 instead gives 7.35,
	/// so the label shows 0.
	/// </summary>
	private bool checkForReturn(float ReturnSelect){
		StaticVariables.AmountCalculationForCustomer += ReturnSelect;
		// Snaps the sum to two decimals so repeated additions of values like 0.1 do not drift away
		// from a two-decimal target in the equality test.
		StaticVariables.AmountCalculationForCustomer = (float)System.Math.Round(StaticVariables.AmountCalculationForCustomer, 2) ;
		
		print("Amount Cal:  "+StaticVariables.AmountCalculationForCustomer + "REturn: " + ReturnSelect);
		//If Paid Amount is equal to Price --> No Return Money
		if(StaticVariables.AmountCalculationForCustomer == StaticVariables.ReturnAmount){
			print("Dont Returning Cash");
			// The difference is zero in this branch, so rounding to one decimal does not change
			// it.
			ReturnRupee = StaticVariables.ReturnAmount - StaticVariables.AmountCalculationForCustomer;
			ReturnRupee = (float)System.Math.Round(ReturnRupee, 1) ;
            // Flag 0 writes to the machine label and flag 1 to the barcode label; any other value
            // leaves both labels untouched.
            if (PlayerPrefs.GetInt("BarCode" + StaticVariables.CategorySelect) == 0)
            {
                ReturnTextMachine.GetComponent<Text>().text = ReturnRupee.ToString();
            }
            else if (PlayerPrefs.GetInt("BarCode" + StaticVariables.CategorySelect) == 1)
            {
                ReturnTextBarCode.GetComponent<Text>().text = ReturnRupee.ToString();
            }
			return true ;
		}else if(StaticVariables.AmountCalculationForCustomer < StaticVariables.ReturnAmount){
			// Remaining change still to give, rounded to cents.
			ReturnRupee = StaticVariables.ReturnAmount - StaticVariables.AmountCalculationForCustomer;
			ReturnRupee = (float)System.Math.Round(ReturnRupee, 2) ;
            if (PlayerPrefs.GetInt("BarCode" + StaticVariables.CategorySelect) == 0)
            {
                ReturnTextMachine.GetComponent<Text>().text = ReturnRupee.ToString();
            }
            else if (PlayerPrefs.GetInt("BarCode" + StaticVariables.CategorySelect) == 1)
            {
                ReturnTextBarCode.GetComponent<Text>().text = ReturnRupee.ToString();
            }
			return true ;
		}else{
			// Undoes the addition and rounds again, so the total is back to its value before the
			// overshoot.
			StaticVariables.AmountCalculationForCustomer -= ReturnSelect;
			StaticVariables.AmountCalculationForCustomer = (float)System.Math.Round(StaticVariables.AmountCalculationForCustomer, 2) ;
			ReturnRupee = StaticVariables.ReturnAmount - StaticVariables.AmountCalculationForCustomer;
			ReturnRupee = (float)System.Math.Round(ReturnRupee, 2) ;
            if (PlayerPrefs.GetInt("BarCode" + StaticVariables.CategorySelect) == 0)
            {
                ReturnTextMachine.GetComponent<Text>().text = ReturnRupee.ToString();
            }
            else if (PlayerPrefs.GetInt("BarCode" + StaticVariables.CategorySelect) == 1)
            {
                ReturnTextBarCode.GetComponent<Text>().text = ReturnRupee.ToString();
            }
			return false ;
		}
	}

	//Paid Money --> Return or Insert Money
	IEnumerator DestroyAllCashAndCashSlip(){
		// Each stage waits using scaled game time. If this object is deactivated, the coroutine
		// stops partway.
		yield return new WaitForSeconds(0.3f);
		
		//Destroy Paid Credit/Cash/Coins
		for (int x = 0; x <ReturnAmountParent.transform.childCount; x++) {
			// Destroy is deferred to the end of the frame, so childCount does not shrink during
			// the loop and indexing by x reaches every child.
			Destroy(ReturnAmountParent.transform.GetChild(x).gameObject); //Returning Cash
		}

		yield return new WaitForSeconds(0.2f);

		// Only for payment type 1, the active object named CashBox shrinks to zero over 0.5 s.
		if( StaticVariables.PaymentType == 1 ){
			iTween.ScaleTo(GameObject.Find("CashBox").gameObject, iTween.Hash( "time", 0.5f, "scale",new Vector3(0,0,1))); //Close Cash Draw
		}

		yield return new WaitForSeconds(0.2f);

		//Show Cash Calculation Slip Under Proper Tab
		if( PlayerPrefs.GetInt("BarCode"+StaticVariables.CategorySelect) == 0){
			// Flag 0 places the slip at (201, -26). Any other value, not only 1, uses (218, -88).
			// Its tweens are stopped before the transform is set, so a running tween cannot move
			// it afterwards.
			CashSlip.transform.SetParent(GameObject.Find("BottomLeft").transform);
			CashSlip.transform.localScale = new Vector3(1f,1f,1f);
			iTween.Stop(CashSlip.gameObject);
			CashSlip.transform.localPosition = new Vector2(201, -26);
			CashSlip.transform.localRotation = Quaternion.Euler(0f, 0f, 0f);
		}else{
			CashSlip.transform.SetParent(GameObject.Find("BottomLeft").transform);
			iTween.Stop(CashSlip.gameObject);
			CashSlip.transform.localScale = new Vector3(1f,1f,1f);
			CashSlip.transform.localPosition = new Vector2(218, -88);
			CashSlip.transform.localRotation = Quaternion.Euler(0f, 0f, 0f);
		}
	
		print("CashSlip Active");
		// Activated last, so the slip first appears already placed, scaled and unrotated.
		CashSlip.SetActive(true);
		}
	
}
