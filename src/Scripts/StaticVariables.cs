/*
 * Holds game-wide state as static fields, so every script reads and writes the same values without
 * needing an instance. It holds three categories of twelve item prices, each kept as both text and
 * numbers, plus per-level tables and per-customer counters. resetAllVariables clears only the
 * per-customer and per-round values; the level, category, unlock and price data carry over.
 */
using UnityEngine;

public class StaticVariables : MonoBehaviour {

	public static int CurrentLevel = 1;
	public static int CategorySelect =1;
	public static int PaymentType;
	public static bool LevelSelectBtnPress;
	public static int RandomItem;
	public static int RandomCustomer;
	public static bool CustomerEntertained;
	public static int CustomerCoins;
	/// <summary>
	/// Each text list and its float list hold the same price at the same index, so changing one
	/// price means changing both.
	/// </summary>
	public static string[] DrinksPriceList = { "5", "5", "5.5", "2", "1.5", "1", "2", "2", "5", "4.5", "3", "6" };
	public static float[] DrinksItemsPrice = { 5f, 5f, 5.5f, 2f, 1.5f, 1f, 2f, 2f, 5f, 4.5f, 3f, 6f };
	public static string[] SweetsPriceList = { "1.5", "5", "2", "5.5", "6", "1", "2.5", "2", "4.5", "5", "3", "5" };
	public static float[] SweetsItemsPrice = { 1.5f, 5f, 2f, 5.5f, 6f, 1f, 2.5f, 2f, 4.5f, 5f, 3f, 5f };
	public static string[] SnacksPriceList = { "5", "6", "2", "1", "1.5", "2.5", "2", "3", "5", "4.5", "5.5", "5" };
	public static float[] SnacksItemsPrice = { 5f, 6f, 2f, 1f, 1.5f, 2.5f, 2f, 3f, 5f, 4.5f, 5.5f, 5f };
	public static float ReturnAmount;
	public static float AmountCalculationForCustomer;

	/// <summary>
	/// These four arrays hold one entry for each of ten levels, read at the same index. For
	/// example, index 6 gives 6 orders, 8 customers, a time value of 50 and 120 coins.
	/// </summary>
	public static int[] TotalOrdersByCustomerInLevel = { 2, 3, 4, 4, 5, 5, 6, 5, 7, 8 };
	public static int[] TotalCustomersInLevel = { 2, 3, 4, 4, 5, 5, 8, 8, 8, 8 };
	public static float[] timeArray = { 60f, 45f, 50f, 50f, 50f, 50f, 50f, 50f, 50f, 50f };
	public static int[] CustomersCoinsInLevel = { 50, 80, 100, 120, 120, 150, 120, 120, 120, 140 };
	public static int restrictNoOfOrdersForCustomer;
	public static bool StoreFromSavePopup;
	public static bool StoreFromUnlockItemPopup;
	public static int CustomerItemsPurchased;
	public static int CustomerDonePurchasing;
	public static int CustomerHaveRupees;
	public static float TotalPrice;
	public static int CustomerAmountCount;

	public static int[] CategoryArray1 = new int[10];
	public static int[] CategoryArray2 = new int[10];
	public static int[] CategoryArray3 = new int[10];
	public static int[] CategoryArray4 = new int[10];
	public static int[] CategoryArray5 = new int[10];
	/// <summary>
	/// Ten slots for each category, with only the first starting at 1 and the rest at 0.
	/// </summary>
	public static int [] Category1Unlock ={ 1, 0, 0, 0, 0, 0, 0, 0, 0, 0};
	public static int [] Category2Unlock ={ 1,0, 0, 0, 0, 0, 0, 0, 0, 0};
	public static int [] Category3Unlock ={ 1,0, 0, 0, 0, 0, 0, 0, 0, 0};
	public static int [] Category4Unlock ={ 1,0, 0, 0, 0, 0, 0, 0, 0, 0};
	public static int [] Category5Unlock ={ 1,0, 0, 0, 0, 0, 0, 0, 0, 0};

	public static bool PauseGamePlay = true;
	public static bool PauseBelt = true;

	public static bool StoreFromTarget = true;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	}


	/// <summary>
	/// PauseGamePlay and StoreFromTarget go back to true, their starting values. PaymentType,
	/// PauseBelt and CustomerAmountCount are left as they are.
	/// </summary>
	public static void resetAllVariables()
	{
		ReturnAmount = 0;
		AmountCalculationForCustomer = 0;
		restrictNoOfOrdersForCustomer = 0;
		CustomerItemsPurchased = 0;
		CustomerDonePurchasing = 0 ;
		RandomItem = 0;
		RandomCustomer = 0;
		CustomerEntertained = false;
		TotalPrice = 0;
		CustomerCoins=0;
		CustomerHaveRupees=0;
		PauseGamePlay = true;
		StoreFromTarget = true;
	}
}
