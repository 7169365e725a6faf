// Plays Unity's part: lays out the scene the editor would hold, starts it, presses the buttons named on
// the command line (a method of the shop's scripts, with the next argument as its value when it is a whole
// number) and prints what the screens show.
using System;
using UnityEngine;

public static class Example
{
	/// <summary>
	/// Each widget gets its own GameObject named after it, so every label and button is a separate
	/// object that Find can reach by name.
	/// </summary>
	static T Widget<T>(string name) where T : Component, new() => new GameObject(name).AddComponent<T>();

	/// <summary>
	/// Builds four root objects and wires the shop's fields before any Start runs; Awake already
	/// runs inside AddComponent, so AudioManager is registered as soon as it is added.
	/// </summary>
	public static void LoadScene()
	{
		GameObject gui = new GameObject("GUISceneController");
		MainMenu mainMenu = gui.AddComponent<MainMenu>();
		mainMenu.coinsLabel = Widget<UILabel>("Coins");
		mainMenu.unlockAllButton = Widget<UIButton>("Unlock all");

		GameObject upgrades = new GameObject("Upgrades");
		UpgradeManager upgradeManager = upgrades.AddComponent<UpgradeManager>();
		upgradeManager.x2_Button = Widget<UIButton>("X2");
		upgradeManager.x2_Price = Widget<UILabel>("X2 price");

		GameObject shop = new GameObject("Shop");
		shop.AddComponent<AudioManager>();
		// One clip of one second is shared by both purchase managers; AudioManager.Play destroys a
		// non-looping copy after that length.
		AudioClip purchaseSound = new AudioClip { name = "Purchase", length = 1 };
		shop.AddComponent<CarsPurchasesManager>().purchaseSound = purchaseSound;
		CoinPurchasesManager coinPurchases = shop.AddComponent<CoinPurchasesManager>();
		coinPurchases.purchaseSound = purchaseSound;
		coinPurchases.freeCoins = 50;
		coinPurchases.GUISceneController = gui;
		coinPurchases.coins = new ItemPurchase[3];
		// Pack i holds 1000·(i+1) coins at i+0.99: 1000 for 0.99, 2000 for 1.99, 3000 for 2.99.
		for (int i = 0; i < 3; i++)
			coinPurchases.coins[i] = new ItemPurchase
			{
				priceLabel = Widget<UILabel>("Pack price " + i),
				numItemsLabel = Widget<UILabel>("Pack count " + i),
				numItems = 1000 * (i + 1),
				price = i + 0.99f
			};

		GameObject sun = new GameObject("Sun");
		sun.AddComponent<Light>().shadows = LightShadows.Soft;
		sun.AddComponent<ShadowsDeactivatorByDevice>();

		// Start goes out in this order, so the menu and upgrade manager register with
		// SingletonManager before the shop's and the sun's Start runs.
		foreach (GameObject obj in new[] { gui, upgrades, shop, sun })
			obj.SendMessage("Start");
	}

	public static void Main(string[] args)
	{
		LoadScene();
		GameObject shop = GameObject.Find("Shop");
		for (int i = 0; i < args.Length; i++)
		{
			// A whole number after a name becomes that call's value and is skipped: RefundCar 2
			// BuyFirstPackCoins sends RefundCar(2), then BuyFirstPackCoins with no value.
			object value = i + 1 < args.Length && int.TryParse(args[i + 1], out int number) ? number : null;
			shop.SendMessage(args[i], value);
			if (value != null)
				i++;
		}

		SingletonManager game = SingletonManager.Instance;
		Console.WriteLine("Coins: " + game.mainMenu.coinsLabel.text);
		Console.WriteLine("X2: " + game.X2Multiplier + ", price label: " + game.upgradeManager.x2_Price.text);
		Console.WriteLine("Cars 1-3: " + game.Car01Purchased + game.Car02Purchased + game.Car03Purchased
			+ ", unlock all: " + (game.mainMenu.unlockAllButton.enabled ? "on" : "off"));
		foreach (ItemPurchase pack in game.coinsPurchasesManager.coins)
			Console.WriteLine("Pack: " + pack.numItemsLabel.text + " coins for " + pack.priceLabel.text);
		for (int car = 0; car < 4; car++)
			Console.WriteLine("Car " + car + " price: " + game.carPurchasesManager.GetPrice(car));
		Console.WriteLine("Sun shadows: " + GameObject.Find("Sun").GetComponent<Light>().shadows);
	}
}
