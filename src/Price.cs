[System.Serializable]
public class Price {
	public int amount;
	public CurrencyType currency;

	public Price(int amount, CurrencyType currency) {
		this.amount = amount;
		this.currency = currency;
	}
}
