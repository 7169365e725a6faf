/*
 * Shared game state: one lazily created instance, reached through Instance, holds the scene
 * scripts that register into it and five progress counters read from PlayerPrefs.
 */
using UnityEngine;

public class SingletonManager
{
	private static SingletonManager instance;
	public static SingletonManager Instance => instance ??= new SingletonManager();

	public CarsPurchasesManager carPurchasesManager;
	public CoinPurchasesManager coinsPurchasesManager;
	public MainMenu mainMenu;
	public UpgradeManager upgradeManager;
	public AudioManager audioManager;
	public bool PlayerBuying;

	/// <summary>
	/// Read once when the instance is built, with a missing key giving 0; changes reach storage
	/// through SaveData.
	/// </summary>
	public int CoinsEarned = PlayerPrefs.GetInt("CoinsEarned");
	public int X2Multiplier = PlayerPrefs.GetInt("X2Multiplier", 1);
	public int Car01Purchased = PlayerPrefs.GetInt("Car01Purchased");
	public int Car02Purchased = PlayerPrefs.GetInt("Car02Purchased");
	public int Car03Purchased = PlayerPrefs.GetInt("Car03Purchased");

	public void SaveData()
	{
		PlayerPrefs.SetInt("CoinsEarned", CoinsEarned);
		PlayerPrefs.SetInt("X2Multiplier", X2Multiplier);
		PlayerPrefs.SetInt("Car01Purchased", Car01Purchased);
		PlayerPrefs.SetInt("Car02Purchased", Car02Purchased);
		PlayerPrefs.SetInt("Car03Purchased", Car03Purchased);
		PlayerPrefs.Save();
	}
};
