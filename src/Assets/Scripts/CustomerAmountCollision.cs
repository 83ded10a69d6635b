/*
 * Acts as a drop target for a checkout scene. When a cash note, a credit card or a phone enters
 * this object's 2D trigger, it locks the item, tweens it into place and moves the sale forward.
 * The same script sits on several targets, and this object's name picks which branch runs. Cash
 * drops add to the shared StaticVariables.CustomerAmountCount, and an exact match with
 * CustomerHaveRupees starts ReturnCash. ReturnCash either shows the cash slip when no change is
 * due or spawns denomination clones for giving change. Card and phone drops run their own timed
 * coroutines instead.
 */
using System;
using System.Collections;
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.UI;

public class CustomerAmountCollision : MonoBehaviour
{
    /// <summary>
    /// Denomination prefabs that ReturnCash clones into the change area, one clone per prefab it
    /// uses.
    /// </summary>
    public GameObject Dollar1;
    public GameObject Dollar2;
    public GameObject Dollar5;
    public GameObject Dollar10;
    public GameObject Dollar20;
    public GameObject Dollar50;
    public GameObject Dollar100;
    public GameObject Cent50;
    public GameObject Cent25;
    public GameObject Cent10;
    public GameObject Cent5;
    public GameObject Cent1;
    /// <summary>
    /// Parent that ReturnCash gives to every change clone except the 1-dollar one.
    /// </summary>
    public GameObject ReturnAmountParent;
    public GameObject CashCollectHint;
    public GameObject CashReturnHint;
    public GameObject atmCalculator;
    public GameObject CalculationObj;
    public GameObject ReturnTextObj;
    public GameObject ReturnBarText;
    public GameObject CashCollectHint2;
    public GameObject CashReturnHint2;
    public GameObject CreditCardHint;
    public GameObject nfcMobileHint;
    /// <summary>
    /// Text label that NFCAnimation overwrites with the running count of served customers.
    /// </summary>
    public GameObject NoOfCustomersDone;
    public GameObject ReturnTextCal;
    public GameObject ReturnTextCalShow;
    public GameObject TextObject;
    public GameObject Cash1;
    public GameObject Cash2;
    public GameObject creditCard2;
    public GameObject CashSlipHint;
    public GameObject CashSlipHint2;
    /// <summary>
    /// Popup that ReturnCash activates whenever change is due.
    /// </summary>
    public GameObject popup4;
    /// <summary>
    /// Slip object that ReturnCash shows at full scale when no change is due, and that HintDisable
    /// re-parents and pins in place.
    /// </summary>
    public GameObject CashSlip;

    private void Start()
    {
    }

    private void Update()
    {
    }

    /// <summary>
    /// A branch runs only when both this object's name and the entering collider's name match, and
    /// iTween.Count is zero. An item still tweening into place is skipped, so a note that passes
    /// through the trigger again while sliding is not counted twice. Each accepted item is retagged
    /// NotMove first.
    /// </summary>
    private void OnTriggerEnter2D(Collider2D collisionObject)
    {
        // Example: the note named "20" dropped on "20Dollar" adds 20. With CustomerHaveRupees at
        // 35, further drops of 10 and 5 bring the count to 35, and CheckCustomerAmountGiven then
        // starts ReturnCash.
        if (gameObject.name == "20Dollar" && collisionObject.name == "20" && iTween.Count(collisionObject.gameObject) <= 0)
        {
            collisionObject.tag = "NotMove";
            StaticVariables.CustomerAmountCount += 20;
            // The note is re-parented before the tween because "islocal" is true, so the target
            // (-2, 54) is measured in the CustomerCollection container's space.
            collisionObject.transform.SetParent(GameObject.Find("CustomerCollection").transform);
            iTween.MoveTo(collisionObject.gameObject, iTween.Hash("position", new Vector3(-2f, 54f), "time", 0.5f, "easeType", iTween.EaseType.linear, "islocal", true));
            CheckCustomerAmountGiven();
        }
        else if (gameObject.name == "10Dollar" && collisionObject.name == "10" && iTween.Count(collisionObject.gameObject) <= 0)
        {
            collisionObject.tag = "NotMove";
            StaticVariables.CustomerAmountCount += 10;
            collisionObject.transform.SetParent(GameObject.Find("CustomerCollection").transform);
            iTween.MoveTo(collisionObject.gameObject, iTween.Hash("position", new Vector3(-143f, 55f), "time", 0.5f, "easeType", iTween.EaseType.linear, "islocal", true));
            CheckCustomerAmountGiven();
        }
        else if (gameObject.name == "5Dollar" && collisionObject.name == "5" && iTween.Count(collisionObject.gameObject) <= 0)
        {
            collisionObject.tag = "NotMove";
            StaticVariables.CustomerAmountCount += 5;
            collisionObject.transform.SetParent(GameObject.Find("CustomerCollection").transform);
            iTween.MoveTo(collisionObject.gameObject, iTween.Hash("position", new Vector3(126f, 117f), "time", 0.5f, "easeType", iTween.EaseType.linear, "islocal", true));
            CheckCustomerAmountGiven();
        }
        else if (gameObject.name == "2Dollar" && collisionObject.name == "2" && iTween.Count(collisionObject.gameObject) <= 0)
        {
            // This branch re-parents before adding to the count, unlike the others; the result is
            // the same because the two steps do not depend on each other.
            collisionObject.tag = "NotMove";
            collisionObject.transform.SetParent(GameObject.Find("CustomerCollection").transform);
            StaticVariables.CustomerAmountCount += 2;
            iTween.MoveTo(collisionObject.gameObject, iTween.Hash("position", new Vector3(-3f, 113f), "time", 0.5f, "easeType", iTween.EaseType.linear, "islocal", true));
            CheckCustomerAmountGiven();
        }
        else if (gameObject.name == "1Dollar" && collisionObject.name == "1" && iTween.Count(collisionObject.gameObject) <= 0)
        {
            collisionObject.tag = "NotMove";
            StaticVariables.CustomerAmountCount++;
            collisionObject.transform.SetParent(GameObject.Find("CustomerCollection").transform);
            iTween.MoveTo(collisionObject.gameObject, iTween.Hash("position", new Vector3(-134f, 113f), "time", 0.5f, "easeType", iTween.EaseType.linear, "islocal", true));
            CheckCustomerAmountGiven();
        }
        else if (gameObject.name == "ATMScannerMachine" && collisionObject.name == "CreditCard" && iTween.Count(collisionObject.gameObject) <= 0)
        {
            collisionObject.tag = "NotMove";
            CreditCardHint.SetActive(false);
            collisionObject.gameObject.SetActive(false);
            gameObject.transform.GetChild(0).gameObject.SetActive(true);
            iTween.MoveTo(gameObject.transform.GetChild(0).gameObject, iTween.Hash("delay", 1f, "position", new Vector3(-108f, 15f), "time", 0.5f, "easeType", iTween.EaseType.linear, "islocal", true));
            // The coroutine is started by name with the card as its single argument, so the name
            // must match the method exactly.
            StartCoroutine("CreditCardAnimation", collisionObject.gameObject);
        }
        else if (gameObject.name == "NFCMAchine" && collisionObject.name == "NFCMobile" && iTween.Count(collisionObject.gameObject) <= 0)
        {
            collisionObject.tag = "NotMove";
            // The phone is parented to the machine so the local move in NFCAnimation positions it
            // relative to this machine.
            collisionObject.transform.SetParent(gameObject.transform);
            nfcMobileHint.SetActive(false);
            StartCoroutine("NFCAnimation", collisionObject.gameObject);
        }
    }

    /// <summary>
    /// Equality is exact, so overshooting never triggers. Example: notes of 20 and 20 against 35
    /// give 40, which does not match, and the count is left at 40.
    /// </summary>
    private void CheckCustomerAmountGiven()
    {
        print("CustomerAmountCount" + StaticVariables.CustomerAmountCount + "          CustomerHave" + StaticVariables.CustomerHaveRupees);
        if (StaticVariables.CustomerHaveRupees == StaticVariables.CustomerAmountCount)
        {
            StartCoroutine("ReturnCash");
            CashCollectHint.SetActive(false);
            CashCollectHint2.SetActive(false);
            // The total is reset only on a match, so the next customer starts from zero.
            StaticVariables.CustomerAmountCount = 0;
        }
    }

    /// <summary>
    /// The card was deactivated before this starts. After 0.1 s it gets its inserted pose of half
    /// scale, local position (-4.9, 27.5) and 80° tilt, and its tag goes from NotMove back to
    /// Untagged. After 2 more seconds the ATM calculator appears.
    /// </summary>
    private IEnumerator CreditCardAnimation(GameObject obj)
    {
        yield return new WaitForSeconds(0.1f);
        obj.transform.localScale = new Vector2(0.5f, 0.5f);
        obj.transform.localPosition = new Vector2(-4.9f, 27.5f);
        obj.transform.localRotation = Quaternion.Euler(0f, 0f, 80f);
        obj.tag = "Untagged";
        yield return new WaitForSeconds(2f);
        atmCalculator.SetActive(true);
    }

    /// <summary>
    /// Runs a fixed timeline. The phone slides onto the reader at 0.1 s, and the two cash images
    /// fly to (-70, 720) at 1.1 s and 1.6 s. Everything is hidden and reset at 4.1 s, and the
    /// customer count rises at 4.6 s.
    /// </summary>
    private IEnumerator NFCAnimation(GameObject obj)
    {
        yield return new WaitForSeconds(0.1f);
        iTween.MoveTo(obj.gameObject, iTween.Hash("position", new Vector3(-4.9f, 27.5f), "time", 0.5f, "easeType", iTween.EaseType.linear, "islocal", true));
        yield return new WaitForSeconds(1f);
        Cash1.SetActive(true);
        Cash2.SetActive(true);
        iTween.MoveTo(Cash1.gameObject, iTween.Hash("position", new Vector3(-70f, 720f), "time", 0.5f, "easeType", iTween.EaseType.linear, "islocal", true));
        yield return new WaitForSeconds(0.5f);
        iTween.MoveTo(Cash2.gameObject, iTween.Hash("position", new Vector3(-70f, 720f), "time", 0.5f, "easeType", iTween.EaseType.linear, "islocal", true));
        yield return new WaitForSeconds(2.5f);
        Cash1.SetActive(false);
        Cash2.SetActive(false);
        // Both cash images go back to their start point (10, 87) so the next run tweens them from
        // the same place.
        Cash1.transform.localPosition = new Vector2(10f, 87f);
        Cash2.transform.localPosition = new Vector2(10f, 87f);
        obj.SetActive(false);
        // The phone is hidden and returned under the object named "GameObject 1" at (50, 25) with
        // its tag cleared, which restores it for reuse.
        obj.transform.SetParent(GameObject.Find("GameObject 1").transform);
        obj.transform.localPosition = new Vector2(50f, 25f);
        obj.tag = "Untagged";
        yield return new WaitForSeconds(0.5f);
        StaticVariables.CustomerDonePurchasing++;
        NoOfCustomersDone.GetComponent<Text>().text = StaticVariables.CustomerDonePurchasing.ToString();
        // SendMessage calls CustomerCoinsGet on every component of CalculationObj that defines it.
        CalculationObj.SendMessage("CustomerCoinsGet");
    }

    /// <summary>
    /// Picks hints from the PlayerPrefs flag "BarCode" plus the selected category. GetInt returns 0
    /// for a missing key, so an unset flag takes the first branch; values other than 0 and 1 do
    /// nothing.
    /// </summary>
    private void HintDisable()
    {
        if (PlayerPrefs.GetInt("BarCode" + StaticVariables.CategorySelect) == 0)
        {
            CashReturnHint.SetActive(false);
            CashSlipHint.SetActive(true);
        }
        else if (PlayerPrefs.GetInt("BarCode" + StaticVariables.CategorySelect) == 1)
        {
            CashSlipHint2.SetActive(true);
            CashReturnHint2.SetActive(false);
            CashSlip.transform.SetParent(GameObject.Find("BottomLeft").transform);
            // The slip's tween is stopped before its position is set so a running iTween cannot
            // move it away again.
            iTween.Stop(CashSlip.gameObject);
            CashSlip.transform.localPosition = new Vector2(353f, -166f);
        }
    }

    private IEnumerator ReturnCash()
    {
        yield return new WaitForSeconds(0.2f);
        print("Return Amount" + StaticVariables.ReturnAmount);
        // A return amount of exactly 0 means no change is due. For PaymentType 1 the CashBox
        // shrinks to zero scale, and then the slip and the return text are shown.
        if (StaticVariables.ReturnAmount == 0f)
        {
            if (StaticVariables.PaymentType == 1)
            {
                iTween.ScaleTo(GameObject.Find("CashBox").gameObject, iTween.Hash("time", 0.5f, "scale", new Vector3(0f, 0f, 1f)));
            }
            yield return new WaitForSeconds(0.2f);
            CashSlip.transform.localScale = new Vector3(1f, 1f, 1f);
            CashSlip.SetActive(true);
            TextObject.SetActive(false);
            ReturnTextCal.SetActive(true);
            ReturnTextCalShow.SetActive(true);
        }
        else
        {
            // With change due, the BarCode flag picks between two displays. Mode 0 shows the
            // return hint and calculation text; mode 1 shows the bar text with ReturnAmount
            // written into it.
            if (PlayerPrefs.GetInt("BarCode" + StaticVariables.CategorySelect) == 0)
            {
                CashReturnHint.SetActive(true);
                ReturnTextCal.SetActive(true);
                ReturnTextCalShow.SetActive(true);
                TextObject.SetActive(false);
            }
            else if (PlayerPrefs.GetInt("BarCode" + StaticVariables.CategorySelect) == 1)
            {
                CashCollectHint2.SetActive(false);
                CashReturnHint2.SetActive(true);
                ReturnBarText.SetActive(true);
                ReturnTextObj.SetActive(true);
                ReturnTextObj.GetComponent<Text>().text = StaticVariables.ReturnAmount.ToString();
            }
            popup4.SetActive(true);
            // The 1-dollar clone goes under the object found by name "ReturnRupees", the rest
            // under ReturnAmountParent. SetParent with true keeps world placement, and local
            // position and scale are then overwritten anyway.
            GameObject D1 = Instantiate(Dollar1);
            D1.transform.SetParent(GameObject.Find("ReturnRupees").transform, true);
            D1.transform.localPosition = new Vector3(-176f, 82f, 0f);
            D1.transform.localScale = new Vector3(1f, 1f, 1f);
            GameObject D2 = Instantiate(Dollar2);
            D2.transform.SetParent(ReturnAmountParent.transform, true);
            D2.transform.localPosition = new Vector3(-46f, 82f, 0f);
            D2.transform.localScale = new Vector3(1f, 1f, 1f);
            GameObject D5 = Instantiate(Dollar5);
            D5.transform.SetParent(ReturnAmountParent.transform, true);
            D5.transform.localPosition = new Vector3(84f, 84f, 0f);
            D5.transform.localScale = new Vector3(1f, 1f, 1f);
            GameObject D10 = Instantiate(Dollar10);
            D10.transform.SetParent(ReturnAmountParent.transform, true);
            D10.transform.localPosition = new Vector3(-185f, 23f, 0f);
            D10.transform.localScale = new Vector3(1f, 1f, 1f);
            GameObject D20 = Instantiate(Dollar20);
            D20.transform.SetParent(ReturnAmountParent.transform, true);
            D20.transform.localPosition = new Vector3(-44f, 21f, 0f);
            D20.transform.localScale = new Vector3(1f, 1f, 1f);
            GameObject D50 = Instantiate(Dollar50);
            D50.transform.SetParent(ReturnAmountParent.transform, true);
            D50.transform.localPosition = new Vector3(91f, 23f, 0f);
            D50.transform.localScale = new Vector3(1f, 1f, 1f);
            GameObject D100 = Instantiate(Dollar100);
            D100.transform.SetParent(ReturnAmountParent.transform, true);
            D100.transform.localPosition = new Vector3(-197f, -46f, 0f);
            D100.transform.localScale = new Vector3(1f, 1f, 1f);
            GameObject C50 = Instantiate(Cent50);
            C50.transform.SetParent(ReturnAmountParent.transform, true);
            C50.transform.localPosition = new Vector3(115f, -42f, 0f);
            C50.transform.localScale = new Vector3(1f, 1f, 1f);
            GameObject C25 = Instantiate(Cent25);
            C25.transform.SetParent(ReturnAmountParent.transform, true);
            C25.transform.localPosition = new Vector3(20f, -42f, 0f);
            C25.transform.localScale = new Vector3(1f, 1f, 1f);
            GameObject C10 = Instantiate(Cent10);
            C10.transform.SetParent(ReturnAmountParent.transform, true);
            C10.transform.localPosition = new Vector3(-70f, -40f, 0f);
            C10.transform.localScale = new Vector3(1f, 1f, 1f);
        }
    }
}
