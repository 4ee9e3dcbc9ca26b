/// <summary>
/// Serializable public-field data pairing two items with two integer values and a discount.
/// </summary>
[System.Serializable]
public class BundleBO {
	public string bundle_id;
	public string console_id;
	public string item_1;
	public string item_2;
	public int value_1;
	public int value_2;
	public int discount;
}
