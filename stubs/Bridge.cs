// Stand-in for the native bridge to the phone's app store and ad network: the store never loads here,
// so no price is known, nothing is bought and no ad is shown; each call logs what it was asked.
using UnityEngine;

namespace AlleTro
{
	public static class Bridge
	{
		public static bool IsStoreLoaded => false;
		public static bool IsConnected => false;

		public static void loadStore() => Debug.Log("Store: load");
		public static void buyProduct(string sku) => Debug.Log("Store: buy " + sku);
		public static void showHZIncentivizedAd(string tag) => Debug.Log("Ads: show " + tag);

		public static string getProductLocalizedPrice(string sku)
		{
			Debug.Log("Store: price of " + sku);
			return "";
		}
	}
}
