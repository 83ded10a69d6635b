/*
 * Runs the checkout round for one level. On load it shows either the screen monitor or the barcode
 * machine, depending on the category's saved BarCode flag, and turns on the counter for categories
 * 1 to 3. StartButton launches FirstCustomerIn, and later customers arrive through
 * NextCustomerCall; both spawn a customer prefab, pick the ordered item, the payment type and an
 * order cap drawn from OrdersInLevels, then unlock the shelf items. CustomerDuration drains the
 * customer's patience bar once a second, and when the bar nearly empties it runs
 * SavemePopupAnimation, which ends by freezing time. Most state is shared with other scripts
 * through StaticVariables.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using System.Collections.Generic;
public class GameManageScript : MonoBehaviour {
    public GameObject[] BG;
    calculationScript _calculationScript;
    public GameObject ScreenMonitor;
    public GameObject BarCodeMachine;
    public GameObject CounterC1;
    public GameObject CounterC2;
    public GameObject CounterC3;
    /// <summary>
    /// Per-level pools of order caps, indexed by CurrentLevel - 1. Each customer takes one value at
    /// random and removes it, so a level's list of n entries serves n customers for this
    /// component's lifetime; level 3, for instance, hands out 2, 2, 4 and 3 in some order.
    /// </summary>
    List<List<int>> OrdersInLevels = new List<List<int>>(){
        new List<int>() {//Level 1
            2,2
        },
        new List<int>() {//Level 2
        2,2,3                                                               
        },
        new List<int>() {//Level 3
            2,2,4,3
        },
          new List<int>() {//Level 4
            3,3,3,3
        },
         new List<int>() {//Level 5
        2,2,3,4,4
        },
          new List<int>() {//Level 6
            3,3,3,3,3
        },
           new List<int>() {//Level 7
            2,2,2,3,3,4,5,5
        },
           new List<int> {//Level 8
            2,2,2,2,2,2,2,2
        },
        new List<int>() {//Level 9
            2,2,2,3,3,4,5,5
        },
        new List<int>() {//Level 10
            2,2,2,2,2,2,2,2
        }
    };
    public GameObject TransBG;
    public GameObject LevelTarget;
    public GameObject[] NextCustomer;
    public GameObject ItemDragHint;
    /// <summary>
    /// The customer spawned most recently; CustomerDuration and the tap listeners read this field
    /// rather than a per-customer copy.
    /// </summary>
    GameObject NextNewCustomer;
    public GameObject itemCollideWithBeltObj;
    public GameObject[] ItemsC1;
    public GameObject[] ItemsC2;
    public GameObject[] ItemsC3;
    public GameObject SaveMePopup;
    /// <summary>
    /// Set true once the save-me popup has finished sliding in and time is frozen.
    /// </summary>
    public bool SaveMeTimerRun = false;
    // Use this for initialization
    void Start () {
        _calculationScript = GameObject.FindObjectOfType<calculationScript>();
        // The BarCode key is read only once here, so a later change to it does not swap the
        // monitor and the machine on this screen.
        if (PlayerPrefs.GetInt("BarCode" + StaticVariables.CategorySelect) == 0)
        {
            ScreenMonitor.SetActive(true);
        }
        else
        {
            BarCodeMachine.SetActive(true);
        }
        // Only categories 1 to 3 have a counter; any other CategorySelect leaves all three
        // inactive.
        if (StaticVariables.CategorySelect == 1)
        {
            CounterC1.SetActive(true);
        }
        else if (StaticVariables.CategorySelect == 2)
        {
            CounterC2.SetActive(true);
        }
        else if (StaticVariables.CategorySelect == 3)
        {
            CounterC3.SetActive(true);
        }
    }

    // Update is called once per frame
    void Update () {
	
	}
    public void StartButton()
    {
        StaticVariables.PauseGamePlay = false;
        StaticVariables.StoreFromTarget = false;
        TransBG.SetActive(false);
        LevelTarget.SetActive(false);     
        // The coroutine is started by its string name, so StopCoroutine("FirstCustomerIn") can
        // stop it.
        StartCoroutine("FirstCustomerIn");
    }
    IEnumerator FirstCustomerIn()
    {
        yield return new WaitForSeconds(0.3f);
        StaticVariables.RandomCustomer = NewCustomer();
        // NewCustomer returns 1 to 4, so NextCustomer needs at least four prefabs; the index is
        // shifted to zero-based here.
        NextNewCustomer = Instantiate(NextCustomer[StaticVariables.RandomCustomer - 1]);
        NextNewCustomer.transform.SetParent(GameObject.Find("CustomersList").transform, false);
        NextNewCustomer.transform.localPosition = new Vector3(-850, -110, 0);
        // The lambda reads the NextNewCustomer field at click time, so it passes whichever
        // customer the field holds when the tap happens.
        NextNewCustomer.GetComponent<Button>().onClick.AddListener(() =>
        {
            CustomerTapFunction(NextNewCustomer.gameObject);
        });
        // The integer Random.Range excludes its upper bound, giving an item number from 1 to 12
        // that matches the Items1 to Items12 names and the sprite paths below.
        StaticVariables.RandomItem = Random.Range(1, 13);
        print("Item Order By Customer" + StaticVariables.RandomItem);
        NextNewCustomer.transform.GetChild(3).GetChild(0).GetComponent<Image>().sprite = Resources.Load<Sprite>("CustomerItems/Category" + StaticVariables.CategorySelect + "/" + "Item" + StaticVariables.RandomItem);
        SetPaymentTypeSelection();

        // CurrentLevel must be 1 to 10, and the level's list must still hold an entry, since the
        // chosen index is read and then removed.
        int LimitOrdersIndex = Random.Range(0, OrdersInLevels[StaticVariables.CurrentLevel - 1].Count);
        StaticVariables.restrictNoOfOrdersForCustomer = OrdersInLevels[StaticVariables.CurrentLevel - 1][LimitOrdersIndex];
        OrdersInLevels[StaticVariables.CurrentLevel - 1].RemoveAt(LimitOrdersIndex);

        // Only the first customer releases the belt here; NewCustomerComeNow leaves PauseBelt as
        // it finds it.
        StaticVariables.PauseBelt = false;
        yield return new WaitForSeconds(2);
        // Child 3, whose first child shows the ordered item, scales up to full size once the
        // two-second entry wait is over.
        iTween.ScaleTo(NextNewCustomer.transform.GetChild(3).gameObject, iTween.Hash("time", 0.5f, "scale", Vector3.one, "easeType", iTween.EaseType.easeInBounce));
        ItemsDraggableTrue();
        yield return new WaitForSeconds(0.5f);
        ItemDragHint.SetActive(true);
        // The patience timer starts last, after the items are unlocked and the hint is shown, and
        // ticks once a second.
        InvokeRepeating("CustomerDuration", 0.1f, 1f);
    }
    public void NextCustomerCall()
    {
        StartCoroutine(NewCustomerComeNow());      
    }
    /// <summary>
    /// Unlike FirstCustomerIn, this resets the purchased count, sets the payment type only after
    /// the two-second entry, and re-enables the belt trigger that ItemCollideWithBelt switches off
    /// when an item lands.
    /// </summary>
    IEnumerator NewCustomerComeNow()
    {
        StaticVariables.CustomerItemsPurchased = 0;
        yield return new WaitForSeconds(1);
        StaticVariables.RandomCustomer = NewCustomer();
        NextNewCustomer = Instantiate(NextCustomer[StaticVariables.RandomCustomer - 1]);
        NextNewCustomer.transform.SetParent(GameObject.Find("CustomersList").transform, false);
        NextNewCustomer.transform.localPosition = new Vector3(-850, -110, 0);
        NextNewCustomer.GetComponent<Button>().onClick.AddListener(() =>
        {
            CustomerTapFunction(NextNewCustomer.gameObject);
        });
        StaticVariables.RandomItem = Random.Range(1, 13);
        NextNewCustomer.transform.GetChild(3).GetChild(0).GetComponent<Image>().sprite = Resources.Load<Sprite>("CustomerItems/Category" + StaticVariables.CategorySelect + "/" + "Item" + StaticVariables.RandomItem);
        print("Item Order By Customer" + StaticVariables.RandomItem);
        yield return new WaitForSeconds(2);
        iTween.ScaleTo(NextNewCustomer.transform.GetChild(3).gameObject, iTween.Hash("time", 0.5f, "scale", Vector3.one, "easeType", iTween.EaseType.easeInBounce));
        ItemsDraggableTrue();
        SetPaymentTypeSelection();
        itemCollideWithBeltObj.GetComponent<BoxCollider2D>().enabled = true;

        int LimitOrdersIndex = Random.Range(0, OrdersInLevels[StaticVariables.CurrentLevel - 1].Count);
        StaticVariables.restrictNoOfOrdersForCustomer = OrdersInLevels[StaticVariables.CurrentLevel - 1][LimitOrdersIndex];
        OrdersInLevels[StaticVariables.CurrentLevel - 1].RemoveAt(LimitOrdersIndex);


        yield return new WaitForSeconds(0.5f);
        ItemDragHint.SetActive(true);
        InvokeRepeating("CustomerDuration", 0.1f, 1f);

    }
    /// <summary>
    /// Turning raycastTarget on lets the UI event system hit the shelf images again, so their drag
    /// handlers fire. The loop assumes the chosen category array holds at least 12 items;
    /// categories other than 1 to 3 change nothing.
    /// </summary>
    public void ItemsDraggableTrue()
    {
        for (int i = 0; i < 12; i++)
        {
            if (StaticVariables.CategorySelect == 1)
            {
                ItemsC1[i].GetComponent<Image>().raycastTarget = true;
            }
            else if (StaticVariables.CategorySelect == 2)
            {
                ItemsC2[i].GetComponent<Image>().raycastTarget = true;
            }
            else if (StaticVariables.CategorySelect == 3)
            {
                ItemsC3[i].GetComponent<Image>().raycastTarget = true;
            }
        }
    }
    /// <summary>
    /// With raycastTarget off, pointer events pass through the item images, which locks them
    /// against dragging.
    /// </summary>
    public void ItemsDraggableFalse()
    {
        for (int i = 0; i < 12; i++)
        {
            if (StaticVariables.CategorySelect == 1)
            {
                ItemsC1[i].GetComponent<Image>().raycastTarget = false;
            }
            else if (StaticVariables.CategorySelect == 2)
            {
                ItemsC2[i].GetComponent<Image>().raycastTarget = false;
            }
            else if (StaticVariables.CategorySelect == 3)
            {
                ItemsC3[i].GetComponent<Image>().raycastTarget = false;
            }
        }
    }
    /// <summary>
    /// Draws 1 to 4 until the value differs from the previous customer. For example, with
    /// RandomCustomer at 3, a draw of 3 recurses and a draw of 1 is returned; three values remain
    /// open, so each draw ends the search with a three-in-four chance.
    /// </summary>
    int NewCustomer()
    {
        int RadCus = Random.Range(1, 5);
        if (StaticVariables.RandomCustomer != RadCus)
        {
            return RadCus;
        }
        else
        {
            return NewCustomer();
        }
    }
    /// <summary>
    /// Chooses the payment by level, then falls back to cash when the category hasn't unlocked that
    /// method. Levels up to 2 pay cash, levels 3 to 7 draw 1 or 2, and levels 8 to 10 draw 1 to 3;
    /// any other level keeps the previous PaymentType. For example, at level 9 in category 2, a
    /// draw of 3 with NFC2 never set becomes 1.
    /// </summary>
    public void SetPaymentTypeSelection()
    {//1 =cash,2=atmCard,3=NFC
        if (StaticVariables.CurrentLevel <= 2)
        {
            StaticVariables.PaymentType = 1;
        }
        else if (StaticVariables.CurrentLevel > 2 && StaticVariables.CurrentLevel <= 7)
        {
            StaticVariables.PaymentType = Random.Range(1, 3);
        }
        else if (StaticVariables.CurrentLevel > 7 && StaticVariables.CurrentLevel <= 10)
        {
            StaticVariables.PaymentType = Random.Range(1, 4);
        }
        // Categories 1 to 5 each have their own AtmCard and NFC keys. A value of 0 means locked,
        // and GetInt also returns 0 for a key that was never set.
        if (StaticVariables.CategorySelect == 1)
        {
            if (StaticVariables.PaymentType == 2)
            {
                if (PlayerPrefs.GetInt("AtmCard1") == 0)
                {
                    StaticVariables.PaymentType = 1;
                }
            }
            else if (StaticVariables.PaymentType == 3)
            {
                if (PlayerPrefs.GetInt("NFC1") == 0)
                {
                    StaticVariables.PaymentType = 1;
                }
            }
        }
        else if (StaticVariables.CategorySelect == 2)
        {
            if (StaticVariables.PaymentType == 2)
            {
                if (PlayerPrefs.GetInt("AtmCard2") == 0)
                {
                    StaticVariables.PaymentType = 1;
                }
            }
            else if (StaticVariables.PaymentType == 3)
            {
                if (PlayerPrefs.GetInt("NFC2") == 0)
                {
                    StaticVariables.PaymentType = 1;
                }
            }
        }
        else if (StaticVariables.CategorySelect == 3)
        {
            if (StaticVariables.PaymentType == 2)
            {
                if (PlayerPrefs.GetInt("AtmCard3") == 0)
                {
                    StaticVariables.PaymentType = 1;
                }
            }
            else if (StaticVariables.PaymentType == 3)
            {
                if (PlayerPrefs.GetInt("NFC3") == 0)
                {
                    StaticVariables.PaymentType = 1;
                }
            }
        }
        else if (StaticVariables.CategorySelect == 4)
        {
            if (StaticVariables.PaymentType == 2)
            {
                if (PlayerPrefs.GetInt("AtmCard4") == 0)
                {
                    StaticVariables.PaymentType = 1;
                }
            }
            else if (StaticVariables.PaymentType == 3)
            {
                if (PlayerPrefs.GetInt("NFC4") == 0)
                {
                    StaticVariables.PaymentType = 1;
                }
            }
        }
        else if (StaticVariables.CategorySelect == 5)
        {
            if (StaticVariables.PaymentType == 2)
            {
                if (PlayerPrefs.GetInt("AtmCard5") == 0)
                {
                    StaticVariables.PaymentType = 1;
                }
            }
            else if (StaticVariables.PaymentType == 3)
            {
                if (PlayerPrefs.GetInt("NFC5") == 0)
                {
                    StaticVariables.PaymentType = 1;
                }
            }
        }
        print("Payment Type::" + StaticVariables.PaymentType);
        
    }
    /// <summary>
    /// Each call adds its own repeating schedule, and the CancelInvoke in CancelCustomerDuration
    /// stops every schedule of that name at once.
    /// </summary>
    public void StartCustomerDuration()
    {
        InvokeRepeating("CustomerDuration", 0.1f, 1f);
    }
    public void CancelCustomerDuration()
    {
        CancelInvoke("CustomerDuration");
    }
    /// <summary>
    /// Drains the patience bar on child 1 by 1 / timeArray[level - 1] per tick and skips ticks
    /// while PauseGamePlay is set. With a time of 20 the step is 0.05, so a full bar reaches the
    /// 0.05 threshold after about 19 seconds.
    /// </summary>
    void CustomerDuration()
    {
        if (NextNewCustomer != null)
        {
            if (NextNewCustomer.transform.GetChild(1).GetComponent<Image>().fillAmount > 0 && StaticVariables.PauseGamePlay == false)
            {
                NextNewCustomer.transform.GetChild(1).GetComponent<Image>().fillAmount -= (1f / StaticVariables.timeArray[StaticVariables.CurrentLevel - 1]);
                if (NextNewCustomer.transform.GetChild(1).GetComponent<Image>().fillAmount <= 0.05f)
                {
                    // Once the bar is near empty, the timer stops, the bar is zeroed and turned
                    // green, and the save-me popup slides in.
                    CancelInvoke("CustomerDuration");
                    StartCoroutine("SavemePopupAnimation", SaveMePopup);
                    NextNewCustomer.transform.GetChild(1).GetComponent<Image>().color = Color.green;
                    NextNewCustomer.transform.GetChild(1).GetComponent<Image>().fillAmount = 0;
                }
            }
        }
    }
    void CustomerTapFunction(GameObject obj)
    {
        // Forwards the tapped customer to the calculationScript found in Start.
        _calculationScript.CustomerTap(obj.gameObject);
    }

    /// <summary>
    /// Slides the popup to (0, 20) over 0.3 s and then settles it at the origin over 0.1 s. A fresh
    /// TweenPosition is added for each leg and destroyed afterwards, so GetComponent always finds
    /// the current one.
    /// </summary>
    IEnumerator SavemePopupAnimation(GameObject image)
    {
        yield return new WaitForSeconds(0.2f);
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
        SaveMeTimerRun = true;
        // Freezing time comes last because WaitForSeconds runs on scaled time; setting timeScale
        // to 0 any earlier would stall this coroutine and the popup would stop partway.
        Time.timeScale = 0;
    }
}
