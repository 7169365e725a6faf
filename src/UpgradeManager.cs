/*
 * Holds the double-coins button and price label, registering itself at Start.
 */
using UnityEngine;

public class UpgradeManager : MonoBehaviour
{
	public UIButton x2_Button;
	public UILabel x2_Price;

	private void Start()
	{
		SingletonManager.Instance.upgradeManager = this;
	}
};
