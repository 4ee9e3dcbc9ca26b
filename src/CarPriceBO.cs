using System;

/// <summary>
/// Price row of a car slot, kept in the Resources asset DataCarPriceBO and at the head of each
/// car_prices row.
/// </summary>
[Serializable]
public class CarPriceBO {
	public int id;
	public int sc_start;
	public int sc_item;
}

[Serializable]
public class CarPricesBO : CarPriceBO {
	public int car_id;
	public int sc_price;
	public int blueprint_id;
	public int blueprint_quantity;
	public int rank_min;
	public int rank_max;
}

[Serializable]
public class InsigniasFactorBO {
	public int sc;
	public int insignia;
}

[Serializable]
public class MinigameScoreNeededBO {
	public int track_id;
	public float rabbit_random;
}

[Serializable]
public class BillingPricesBO {
	public int index;
	public string type;
	public string bundle_id;
	/// <summary>
	/// Written with a decimal comma, e.g. "4,99".
	/// </summary>
	public string euro_price;
}
