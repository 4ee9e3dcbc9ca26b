/// <summary>
/// Abstract purchase holding a store item id and an amount, where subclasses define Buy and
/// CanAfford and currencyCode is read from ManagerBilling on every access.
/// </summary>
public abstract class PurchaseType
{
	public string idStoreItem
	{
		get;
		set;
	}

	public double amount
	{
		get;
		set;
	}

	public string currencyCode
	{
		get
		{
			return Singleton<ManagerBilling>.instance.currencyISOCode;
		}
	}

	public PurchaseType(string idStoreItem, double amount)
	{
		this.idStoreItem = idStoreItem;
		this.amount = amount;
	}

	public abstract void Buy(DoPurchase doPurchase);

	public abstract bool CanAfford();
}
