/// <summary>
/// A coin pack's coin count and price, with labels showing each.
/// </summary>
[System.Serializable]
public class ItemPurchase
{
	public UILabel priceLabel;
	public UILabel numItemsLabel;
	public int numItems;
	public float price;
};
