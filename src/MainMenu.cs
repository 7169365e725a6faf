/*
 * Registers itself with SingletonManager at Start, then shows the coin total; SetCoins rereads
 * CoinsEarned each time it is called.
 */
using UnityEngine;

public class MainMenu : MonoBehaviour
{
	public UILabel coinsLabel;
	public UIButton unlockAllButton;

	private void Start()
	{
		SingletonManager.Instance.mainMenu = this;
		SetCoins();
	}

	public void SetCoins()
	{
		coinsLabel.text = SingletonManager.Instance.CoinsEarned.ToString();
	}

	public void DisableUnlockAllButton()
	{
		unlockAllButton.enabled = false;
	}
};
