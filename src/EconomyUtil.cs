/*
 * Static factories for prize objects that pass weight and id through; each reorders arguments for
 * the prize constructors, e.g. GetBluePrint's amount goes first to PrizeBluePrint.
 */
using UnityEngine;

public class EconomyUtil {

	public static Prize GetBluePrint (CurrencyType currency, int weight,int id, int amount,  bool isHide = false) {
		return new PrizeBluePrint(new BluePrint(currency), amount, weight, id, isHide);
	}
	
	public static Prize GetSc(int quantity, int weight, int id) {
		return new PrizeCurrency(quantity, weight, id);
	}

	public static Prize GetTicket(int amount ,int weight, int id) {
		return new PrizeTicket(amount, weight, id);
	}

	public static Prize GetTicketRefill(int weight, int id) {
		return new PrizeTicketRefill(weight, id);
	}

	public static Prize GetTicketIlimited(int weight, int id) {
		// Duration is a fixed 600f, and GetUnlockCar always unlocks an amount of 1.
		return new PrizeTicketByTime(600f, weight, id);
	}

	public static Prize GetUnlockCar (CurrencyType currency, int weight, int id) {
		return new PrizeUnlockCar(currency, 1, weight, id);
	}
}
