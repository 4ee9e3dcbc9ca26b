/// <summary>
/// Blueprints share their values with the car ids 1 to 13, so a car id cast here names that car's
/// blueprint.
/// </summary>
public enum CurrencyType {
	HARD_CURRENCY = 0,
	BLUEPRINT_1 = 1,
	BLUEPRINT_2 = 2,
	BLUEPRINT_3 = 3,
	BLUEPRINT_4 = 4,
	BLUEPRINT_5 = 5,
	BLUEPRINT_6 = 6,
	BLUEPRINT_7 = 7,
	BLUEPRINT_8 = 8,
	BLUEPRINT_9 = 9,
	BLUEPRINT_10 = 10,
	BLUEPRINT_11 = 11,
	BLUEPRINT_12 = 12,
	BLUEPRINT_13 = 13
}

/// <summary>
/// Item ids of the ticket prizes in the gacha and daily reward tables.
/// </summary>
public enum HardCurrencyRewardsId {
	TICKET = 1000,
	TICKET_REFILL = 1001,
	TICKET_ILIMITED = 1002
}
