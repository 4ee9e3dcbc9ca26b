using System;

/// <summary>
/// A prize that can be drawn; weight is its chance against the others in its pool.
/// </summary>
[Serializable]
public class Prize {
	public int weight;
	public int id;

	public Prize() {
	}

	public Prize(int weight, int id) {
		this.weight = weight;
		this.id = id;
	}
}

[Serializable]
public class BluePrint {
	public CurrencyType currency;

	public BluePrint(CurrencyType currency) {
		this.currency = currency;
	}
}

[Serializable]
public class PrizeBluePrint : Prize {
	public BluePrint bluePrint;
	public int amount;
	public bool isHide;

	public PrizeBluePrint(BluePrint bluePrint, int amount, int weight, int id, bool isHide) : base(weight, id) {
		this.bluePrint = bluePrint;
		this.amount = amount;
		this.isHide = isHide;
	}
}

[Serializable]
public class PrizeCurrency : Prize {
	public int quantity;

	public PrizeCurrency(int quantity, int weight, int id) : base(weight, id) {
		this.quantity = quantity;
	}
}

[Serializable]
public class PrizeTicket : Prize {
	public int amount;

	public PrizeTicket(int amount, int weight, int id) : base(weight, id) {
		this.amount = amount;
	}
}

[Serializable]
public class PrizeTicketRefill : Prize {
	public PrizeTicketRefill(int weight, int id) : base(weight, id) {
	}
}

[Serializable]
public class PrizeTicketByTime : Prize {
	public float seconds;

	public PrizeTicketByTime(float seconds, int weight, int id) : base(weight, id) {
		this.seconds = seconds;
	}
}

[Serializable]
public class PrizeUnlockCar : Prize {
	public CurrencyType currency;
	public int amount;

	public PrizeUnlockCar(CurrencyType currency, int amount, int weight, int id) : base(weight, id) {
		this.currency = currency;
		this.amount = amount;
	}
}
