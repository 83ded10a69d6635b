// Stand-in for the GSSAndroidInApp billing plug-in: a purchase is only asked for and stays unpaid; only a test may confirm it.
using UnityEngine;

namespace GSSAndroidInApp
{
	public interface IinAppPurchaseEvents
	{
		void PurchaseSuccessful (string SKU);
	}

	public class AndroidInAppPurchases
	{
		static string pendingSku;
		static IinAppPurchaseEvents pendingListener;

		public static void PurchaseItem (string sku, IinAppPurchaseEvents listener)
		{
			pendingSku = sku;
			pendingListener = listener;
			Debug.Log ("Billing: purchase of " + sku + " asked, not paid");
		}

		internal static void ConfirmPending ()
		{
			IinAppPurchaseEvents listener = pendingListener;
			pendingListener = null;
			listener.PurchaseSuccessful (pendingSku);
		}
	}
}
