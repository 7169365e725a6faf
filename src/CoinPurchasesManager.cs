/*
 * Handles coin packs, the double-coins upgrade and free or social coin grants, keeping balances
 * and the multiplier on the shared singleton. Each Buy method branches on platform. On mobile it
 * sets PlayerBuying and asks the store bridge to buy, granting nothing itself. Elsewhere it calls
 * the matching Purchase method directly. Coin grants save data, play the purchase sound and send
 * "SetCoins" to GUISceneController so the shown balance refreshes. SetPrices fills the pack labels
 * from store prices, from a "BUY" placeholder, or from local euro prices.
 */
using AlleTro;
using UnityEngine;

public class CoinPurchasesManager : MonoBehaviour
{
	public ItemPurchase[] coins;
	public ItemPurchase X2;
	public int freeCoins;
	public int socialCoins = 200;
	public AudioClip purchaseSound;
	public GameObject GUISceneController;

	private void Awake()
	{
		Debug.Log("CoinPurchasesManager Awake()");
		// Unity runs Awake before any Start, so registering here lets other components find this
		// manager in their Start. Start registers again and then fills the prices.
		SingletonManager.Instance.coinsPurchasesManager = this;
	}

	private void Start()
	{
		Debug.Log("CoinPurchasesManager Start()");
		SingletonManager.Instance.coinsPurchasesManager = this;
		SetPrices();
	}

	public void SetPrices()
	{
		if(AppEventHandler.isiOSorAndroid)
		{
			if(AlleTro.Bridge.IsStoreLoaded && AlleTro.Bridge.IsConnected)
			{
			    // skus[i] is paired with coins[i], so the coins array must list the stack, pile
			    // and vault packs in that order and hold at most three entries.
			    string[] skus = { "com.lc.cubikes.stackofcoins", "com.lc.cubikes.pileofcoins", "com.lc.cubikes.vaultofcoins" };
			    for (int i = 0; i < coins.Length; i++)
			    {
			        coins[i].priceLabel.text = AlleTro.Bridge.getProductLocalizedPrice(skus[i]);
			        coins[i].numItemsLabel.text = coins[i].numItems.ToString();
			    }
			}
			else
            {
                for (int i = 0; i < coins.Length; i++)
                {
                    coins[i].priceLabel.text = "BUY";
					coins[i].numItemsLabel.text = coins[i].numItems.ToString();
                }
                // The labels stay "BUY" until SetPrices runs again after the store has loaded.
                AlleTro.Bridge.loadStore();
            }
		}
		else
		{
			for (int i = 0; i < coins.Length; i++)
			{
				// For example, a price of 2 with numItems 500 shows "2€" and "500".
				coins[i].priceLabel.text = coins[i].price.ToString() + "€";
				coins[i].numItemsLabel.text = coins[i].numItems.ToString();
			}
		}
	}

	public void BuyX2Coins()
	{
		if(AppEventHandler.isiOSorAndroid)
		{
			SingletonManager.Instance.PlayerBuying = true;
			Bridge.buyProduct("com.lc.cubikes.doublecoins");
		}
		else
		{
			PurchaseX2Coins();
		}
	}

	public void PurchaseX2Coins()
	{
		// Only a multiplier of 1 is raised, so buying again leaves it at 2 rather than 3.
		if (SingletonManager.Instance.X2Multiplier == 1)
		{
			SingletonManager.Instance.X2Multiplier++;
		}
		SingletonManager.Instance.SaveData();
		PlayPurchaseSound();
        // upgradeManager may be absent, and Unity's null check then skips the button update.
        if(SingletonManager.Instance.upgradeManager)
        {
            SingletonManager.Instance.upgradeManager.x2_Button.enabled = false;
            SingletonManager.Instance.upgradeManager.x2_Button.defaultColor = Color.grey;
            SingletonManager.Instance.upgradeManager.x2_Price.text = "DONE!";
        }
	}

	public void RefundX2Coins()
	{
		// Resets to 1 whatever the previous value was.
		SingletonManager.Instance.X2Multiplier = 1;
		SingletonManager.Instance.SaveData();
	}

	//MENU FUNCTIONS: social coins and free coins!
	public void PurchaseFreeCoins()
	{
		if(AppEventHandler.isiOSorAndroid)
		{
			// Showing the ad grants nothing here; only the non-mobile branch calls GrantFreeCoins
			// directly.
			AlleTro.Bridge.showHZIncentivizedAd("free-coins");
		}
		else
		{
			GrantFreeCoins();
		}
	}
	
	public void GrantFreeCoins()
	{
		SingletonManager.Instance.CoinsEarned += freeCoins;
		SingletonManager.Instance.SaveData();
		PlayPurchaseSound();
		GUISceneController.SendMessage("SetCoins");
	}
	
	public void GrantSocialCoins()
	{
		Debug.Log(":::::" + Time.time + ":" + SingletonManager.Instance + " GUISC: " + GUISceneController);
		SingletonManager.Instance.CoinsEarned += socialCoins;
		SingletonManager.Instance.SaveData();
		PlayPurchaseSound();
		GUISceneController.SendMessage("SetCoins");
	}

	//REAL PURCHASES: coins purchase
	public void BuyFirstPackCoins()
	{
		if(AppEventHandler.isiOSorAndroid)
		{
			SingletonManager.Instance.PlayerBuying = true;
			Bridge.buyProduct("com.lc.cubikes.stackofcoins");
		}
		else
		{
			PurchaseFirstPackCoins();
		}
	}

	public void PurchaseFirstPackCoins()
	{
		// Indices 0, 1 and 2 follow the SKU order in SetPrices, so reordering coins changes which
		// pack each product grants.
		SingletonManager.Instance.CoinsEarned += coins[0].numItems;
		SingletonManager.Instance.SaveData();
		PlayPurchaseSound();
		GUISceneController.SendMessage("SetCoins");
	}

	public void BuySecondPackCoins()
	{
		if(AppEventHandler.isiOSorAndroid)
		{
			SingletonManager.Instance.PlayerBuying = true;
			Bridge.buyProduct("com.lc.cubikes.pileofcoins");
		}
		else
		{
			PurchaseSecondPackCoins();
		}
	}

	public void PurchaseSecondPackCoins()
	{
		SingletonManager.Instance.CoinsEarned += coins[1].numItems;
		SingletonManager.Instance.SaveData();
		PlayPurchaseSound();
		GUISceneController.SendMessage("SetCoins");
	}

	public void BuyThirdPackCoins()
	{
		if(AppEventHandler.isiOSorAndroid)
		{
			SingletonManager.Instance.PlayerBuying = true;
			Bridge.buyProduct("com.lc.cubikes.vaultofcoins");
		}
		else
		{
			PurchaseThirdPackCoins();
		}
	}

	public void PurchaseThirdPackCoins()
	{
		SingletonManager.Instance.CoinsEarned += coins[2].numItems;
		SingletonManager.Instance.SaveData();
		PlayPurchaseSound();
		GUISceneController.SendMessage("SetCoins");
	}

	private void PlayPurchaseSound()
	{
		// This plays unconditionally, unlike the car manager's check, so quick repeated grants can
		// overlap their sounds.
		SingletonManager.Instance.audioManager.Play(purchaseSound, Vector3.zero, false);
	}
};
