/*
 * xUnit facts that drive the shop scripts through the scene Example.LoadScene builds once, reading
 * results from SingletonManager, widget labels, PlayerPrefs and captured console text. The scene,
 * singleton and PlayerPrefs file are shared by every fact, so each sets the counters it checks
 * first; xUnit runs one class's facts one at a time but in no promised order.
 */
using System;
using System.IO;
using UnityEngine;
using Xunit;

public class ShopTests
{
	static readonly SingletonManager game = SingletonManager.Instance;
	static readonly CarsPurchasesManager cars;
	static readonly CoinPurchasesManager coins;

	static ShopTests()
	{
		Example.LoadScene();
		cars = game.carPurchasesManager;
		coins = game.coinsPurchasesManager;
	}

	/// <summary>
	/// Console.Out is restored in finally, so a failing assertion inside action leaves it as it
	/// was.
	/// </summary>
	static string Output(Action action)
	{
		TextWriter console = Console.Out;
		StringWriter output = new StringWriter();
		Console.SetOut(output);
		try { action(); }
		finally { Console.SetOut(console); }
		return output.ToString();
	}

	[Fact]
	public void BuyingACarUnlocksItSavesAndPlaysOneSound()
	{
		game.Car02Purchased = 0;
		game.mainMenu.unlockAllButton.enabled = true;
		Assert.True(cars.TryToPurchase(2));
		Assert.Equal(1, game.Car02Purchased);
		Assert.Equal(1, PlayerPrefs.GetInt("Car02Purchased"));
		Assert.False(game.mainMenu.unlockAllButton.enabled);
		// Find gives the newest live object of that name, so Same holds only if buying car 3 adds
		// no purchase sound within the clip's one second.
		GameObject sound = GameObject.Find("Audio: Purchase");
		Assert.True(sound);
		cars.TryToPurchase(3);
		Assert.Same(sound, GameObject.Find("Audio: Purchase"));
	}

	[Fact]
	public void UnlockAllAndRefunds()
	{
		// As these assertions show, -1 means all three cars for both TryToPurchase and RefundCar.
		cars.TryToPurchase(-1);
		Assert.Equal((1, 1, 1), (game.Car01Purchased, game.Car02Purchased, game.Car03Purchased));
		cars.RefundCar(2);
		Assert.Equal((1, 0, 1), (game.Car01Purchased, game.Car02Purchased, game.Car03Purchased));
		Assert.Equal(0, PlayerPrefs.GetInt("Car02Purchased"));
		cars.RefundCar(-1);
		Assert.Equal((0, 0, 0), (game.Car01Purchased, game.Car02Purchased, game.Car03Purchased));
	}

	[Fact]
	public void CarPriceIsBuyOrTheStorePrice()
	{
		Assert.Equal("Buy", cars.GetPrice(0));
		Assert.Contains("Store: price of", Output(() => Assert.Equal("", cars.GetPrice(3))));
	}

	[Fact]
	public void EachCoinPackAddsItsCoinsToTheLabel()
	{
		game.CoinsEarned = 0;
		// Pack sizes from LoadScene add up: 0 + 1000, then + 2000 = 3000, then + 3000 = 6000.
		coins.BuyFirstPackCoins();
		Assert.Equal("1000", game.mainMenu.coinsLabel.text);
		coins.BuySecondPackCoins();
		Assert.Equal("3000", game.mainMenu.coinsLabel.text);
		coins.BuyThirdPackCoins();
		Assert.Equal("6000", game.mainMenu.coinsLabel.text);
		Assert.Equal(6000, PlayerPrefs.GetInt("CoinsEarned"));
	}

	[Fact]
	public void DoubleCoinsIsBoughtOnceAndRefunded()
	{
		game.X2Multiplier = 1;
		// Called twice from 1, the multiplier must still end at 2.
		coins.BuyX2Coins();
		coins.BuyX2Coins();
		Assert.Equal(2, game.X2Multiplier);
		Assert.False(game.upgradeManager.x2_Button.enabled);
		Assert.Equal(Color.grey, game.upgradeManager.x2_Button.defaultColor);
		Assert.Equal("DONE!", game.upgradeManager.x2_Price.text);
		coins.RefundX2Coins();
		Assert.Equal(1, PlayerPrefs.GetInt("X2Multiplier"));
	}

	[Fact]
	public void FreeAndSocialCoins()
	{
		game.CoinsEarned = 0;
		// 50 is the freeCoins value LoadScene set; the social grant then adds 200.
		coins.PurchaseFreeCoins();
		Assert.Equal("50", game.mainMenu.coinsLabel.text);
		coins.GrantSocialCoins();
		Assert.Equal("250", game.mainMenu.coinsLabel.text);
	}

	[Fact]
	public void PackPricesOffAPhone()
	{
		coins.SetPrices();
		Assert.Equal("2.99€", coins.coins[2].priceLabel.text);
		Assert.Equal("3000", coins.coins[2].numItemsLabel.text);
	}

	[Fact]
	public void OnAPhoneTheStoreIsAskedAndNothingIsGranted()
	{
		game.CoinsEarned = 0;
		game.Car01Purchased = 0;
		game.X2Multiplier = 1;
		game.PlayerBuying = false;
		// The flag is static and shared, so finally puts it back for the off-phone facts.
		AppEventHandler.isiOSorAndroid = true;
		string output;
		try
		{
			output = Output(() =>
			{
				Assert.False(cars.TryToPurchase(1));
				coins.BuyFirstPackCoins();
				coins.BuyX2Coins();
				coins.PurchaseFreeCoins();
				coins.SetPrices();
			});
		}
		finally { AppEventHandler.isiOSorAndroid = false; }
		// The bridge stub only logs, so the captured text proves the store, ad and load calls were
		// made while no coins, car or doubling were granted.
		Assert.True(game.PlayerBuying);
		Assert.Equal((0, 0, 1), (game.CoinsEarned, game.Car01Purchased, game.X2Multiplier));
		Assert.Equal("BUY", coins.coins[0].priceLabel.text);
		Assert.Equal("1000", coins.coins[0].numItemsLabel.text);
		Assert.Contains("Store: buy", output);
		Assert.Contains("Ads: show", output);
		Assert.Contains("Store: load", output);
	}

	[Fact]
	public void ShadowsAreSwitchedOffUnlessAndroidShadows()
	{
		// The Sun's Soft shadows were turned off during LoadScene; androidShadows keeps them, and
		// a deactivator without a Light prints a message.
		Assert.Equal(LightShadows.None, GameObject.Find("Sun").GetComponent<Light>().shadows);

		GameObject kept = new GameObject("Kept");
		kept.AddComponent<Light>().shadows = LightShadows.Soft;
		kept.AddComponent<ShadowsDeactivatorByDevice>().androidShadows = true;
		kept.SendMessage("Start");
		Assert.Equal(LightShadows.Soft, kept.GetComponent<Light>().shadows);

		GameObject noLight = new GameObject("No light");
		noLight.AddComponent<ShadowsDeactivatorByDevice>();
		Assert.Contains("Put this script on a light!", Output(() => noLight.SendMessage("Start")));
	}

	[Fact]
	public void SavedProgressIsReadAtTheNextStart()
	{
		game.CoinsEarned = 1234;
		game.X2Multiplier = 2;
		game.Car03Purchased = 1;
		game.SaveData();
		// A fresh instance rereads PlayerPrefs in its field initializers, as the next launch
		// would.
		SingletonManager next = new SingletonManager();
		Assert.Equal((1234, 2, 1), (next.CoinsEarned, next.X2Multiplier, next.Car03Purchased));
	}
}
