public abstract class Offer {
	public string id;

	public abstract void Give();
}

/// <summary>
/// A discounted amount of one currency for a car; its id is "carId_currency_amount".
/// </summary>
public class CarDiscountOffer : Offer {
	public int carId;
	public CurrencyType currency;
	public int amount;
	public int discount;

	public CarDiscountOffer(int carId, CurrencyType currency, int amount, int discount) {
		this.id = carId + "_" + currency + "_" + amount;
		this.carId = carId;
		this.currency = currency;
		this.amount = amount;
		this.discount = discount;
	}

	public override void Give() {
		Singleton<ManagerBilling>.instance.Give(new Price(amount, currency));
	}
}
