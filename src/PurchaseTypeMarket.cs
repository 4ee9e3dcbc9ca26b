/// <summary>
/// Paid with real money through the platform's market.
/// </summary>
public class PurchaseTypeMarket : PurchaseType {

	public PurchaseTypeMarket(string idStoreItem, double amount) : base(idStoreItem, amount) {
	}

	public override void Buy(DoPurchase doPurchase) {
		Market.Purchase(idStoreItem, delegate (bool paid) {
			if (paid) {
				doPurchase();
			}
		});
	}

	public override bool CanAfford() {
		return true;
	}
}
