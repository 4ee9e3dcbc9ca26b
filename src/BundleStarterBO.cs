/// <summary>
/// Serializable data matching BundleBO's fields, keyed by id instead, plus an integer timer.
/// </summary>
[System.Serializable]
public class BundleStarterBO {
	public string id;
	public string console_id;
	public string item_1;
	public string item_2;
	public int value_1;
	public int value_2;
	public int discount;
	public int timer;
}
