/// <summary>
/// What a purchase gives the player once it is paid.
/// </summary>
public interface IBillingGain {
	void Give();
}

/// <summary>
/// Runs once the purchase is paid.
/// </summary>
public delegate void DoPurchase();

/// <summary>
/// Store sections; the iap table's pack column holds their values.
/// </summary>
public enum CreditStore {
	BUNDLE = 0
}
