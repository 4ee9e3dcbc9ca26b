/// <summary>
/// A bundle's offer: two currency amounts, item1 with value1 and item2 with value2, which
/// ManagerBundle.GiveCurrentBundle gives, plus its ids and discount.
/// </summary>
public class Bundle {
	public string id;
	public string consoleId;
	public CurrencyType item1;
	public int value1;
	public CurrencyType item2;
	public int value2;
	public int discount;

	public Bundle(string id, string consoleId, CurrencyType item1, int value1, CurrencyType item2, int value2, int discount) {
		this.id = id;
		this.consoleId = consoleId;
		this.item1 = item1;
		this.value1 = value1;
		this.item2 = item2;
		this.value2 = value2;
		this.discount = discount;
	}
}

/// <summary>
/// A product of the store: how it is paid and what it gives.
/// </summary>
public class VirtualBundle {
	/// <summary>
	/// ManagerBilling.Buy finds the bundle by this id; with duplicate ids, Array.Find returns the
	/// first.
	/// </summary>
	public string id;
	public CreditStore creditStore;
	public IBillingGain gain;
	public PurchaseType purchaseType;

	public VirtualBundle(string id, CreditStore creditStore, IBillingGain gain, PurchaseType purchaseType) {
		this.id = id;
		this.creditStore = creditStore;
		this.gain = gain;
		this.purchaseType = purchaseType;
	}
}
