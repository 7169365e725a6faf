/*
 * Maps car indices to store products and sets or clears ownership flags on the shared singleton.
 * On mobile, TryToPurchase only starts a store purchase and returns false without granting the
 * car; on other platforms it calls PurchaseCar at once and returns true. PurchaseCar and RefundCar
 * both save data after changing the flags.
 */
using AlleTro;
using UnityEngine;

public class CarsPurchasesManager : MonoBehaviour
{
	public AudioClip purchaseSound;

	private void Start()
	{
		SingletonManager.Instance.carPurchasesManager = this;
	}

	/// <summary>
	/// Index -1 and any index outside 1 to 3 return the default label, so GetPrice(0) or
	/// GetPrice(-1) yields "Buy".
	/// </summary>
	public string GetPrice(int indexCar)
	{
		string priceLabel = "Buy";
		switch (indexCar)
		{
			case 1:
				priceLabel = Bridge.getProductLocalizedPrice("com.lc.cubikes.secondcar");
				break;
			case 2:
				priceLabel = Bridge.getProductLocalizedPrice("com.lc.cubikes.thirdcar");
				break;
			case 3:
				priceLabel = Bridge.getProductLocalizedPrice("com.lc.cubikes.fourthcar");
				break;
		}

		return priceLabel;
	}

	public bool TryToPurchase(int indexCar)
	{
		if (AppEventHandler.isiOSorAndroid)
		{
			// PlayerBuying is set before the store request, and the flag stays on the singleton
			// while the purchase is in progress.
			SingletonManager.Instance.PlayerBuying = true;
			switch (indexCar)
			{
				case -1:
					Bridge.buyProduct("com.lc.cubikes.unlockall");
					break;
				case 1:
					Bridge.buyProduct("com.lc.cubikes.secondcar");
					break;
				case 2:
					Bridge.buyProduct("com.lc.cubikes.thirdcar");
					break;
				case 3:
					Bridge.buyProduct("com.lc.cubikes.fourthcar");
					break;
			}
			// False tells the caller the car is not owned yet, because the store call only starts
			// the purchase.
			return false;
		}
		else
		{
			PurchaseCar(indexCar);
			return true;
		}
	}

	public void PurchaseCar(int indexCar)
	{
		Debug.Log("Purchase car: " + indexCar);
		// Index 1 sets Car01Purchased, so car indices run one ahead of the flag names, and -1 sets
		// all three. An unknown index changes no flag but still plays the sound, saves and
		// disables the unlock-all button.
		switch (indexCar)
		{
			case -1:
				SingletonManager.Instance.Car01Purchased = 1;
				SingletonManager.Instance.Car02Purchased = 1;
				SingletonManager.Instance.Car03Purchased = 1;
				break;
			case 1:
				SingletonManager.Instance.Car01Purchased = 1;
				break;
			case 2:
				SingletonManager.Instance.Car02Purchased = 1;
				break;
			case 3:
				SingletonManager.Instance.Car03Purchased = 1;
				break;
		}
		PlayPurchaseSound();

		SingletonManager.Instance.SaveData();
		SingletonManager.Instance.mainMenu.DisableUnlockAllButton();
	}

	public void RefundCar(int indexCar)
	{
		Debug.Log("Refund car: " + indexCar);
		switch (indexCar)
		{
			case -1:
				SingletonManager.Instance.Car01Purchased = 0;
				SingletonManager.Instance.Car02Purchased = 0;
				SingletonManager.Instance.Car03Purchased = 0;
				break;
			case 1:
				SingletonManager.Instance.Car01Purchased = 0;
				break;
			case 2:
				SingletonManager.Instance.Car02Purchased = 0;
				break;
			case 3:
				SingletonManager.Instance.Car03Purchased = 0;
				break;
		}

		SingletonManager.Instance.SaveData();
	}

	private void PlayPurchaseSound()
	{
		// The clip plays only if no scene object named "Audio: " plus the clip name is found, so a
		// call made while such an object exists stays silent.
		if (!GameObject.Find("Audio: " + purchaseSound.name))
			SingletonManager.Instance.audioManager.Play(purchaseSound, Vector3.zero, false);
	}
};
