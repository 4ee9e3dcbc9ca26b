/*
 * Builds gacha prizes from the economy's gacha tables. Each tier row holds an item id and one
 * weight per tier; GetGachaDictionary turns these into a cached list of weighted prizes per tier,
 * and GetGachaPrizes draws from each tier as many times as the first roll row asks. Price and free
 * timer come from the first parameters row.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

[System.Serializable]
public class GachaDAO : GenericDAO {

	[SerializeField]
	private GachaParametersBO[] gachaParametersBO;
	[SerializeField]
	private GachaRollsBO[] gachaRollsBO;
	[SerializeField]
	private GachaTiersBO[] gachaTiersBO;

	private Dictionary<int, List<Prize>> gachaPosiblePrize;

	public GachaDAO (EconomyBO economyData) : base(economyData) {
		gachaParametersBO = economyData.gacha_parameters;
		gachaRollsBO = economyData.gacha_rolls;
		gachaTiersBO = economyData.gacha_tiers;
	}

	public Price GetPrice() {
		return new Price(gachaParametersBO[0].gacha_price, CurrencyType.HARD_CURRENCY);
	}
	
	public float GetTimeBetweenItems() {
		return gachaParametersBO[0].gacha_free_timer;
	}

	private List<Prize> prizesPosibles;

	public List<Prize> GetGachaPosiblePrizes() {
		// Cached after the first build, but an empty result is rebuilt on each call. Every entry
		// has a fixed weight of 100, unlike the tier weights used for draws.
		if (prizesPosibles != null && prizesPosibles.Count > 0) return prizesPosibles;

		prizesPosibles = new List<Prize>();

		for (int i = 0, counti = gachaTiersBO.Length; i < counti; i++) {
			// The ticket item ids give ticket prizes; any other id is cast to a currency
			// type and given as a blueprint.
			switch (gachaTiersBO[i].item_id) {
				case (int)HardCurrencyRewardsId.TICKET:
					prizesPosibles.Add(EconomyUtil.GetTicket(1, 100, 1));
				break;
				case (int)HardCurrencyRewardsId.TICKET_REFILL:
					prizesPosibles.Add(EconomyUtil.GetTicketRefill(100, 1));
				break;
				case (int)HardCurrencyRewardsId.TICKET_ILIMITED:
					prizesPosibles.Add(EconomyUtil.GetTicketIlimited(100, 1));
				break;
				default:
					prizesPosibles.Add(EconomyUtil.GetBluePrint((CurrencyType)gachaTiersBO[i].item_id, 100, gachaTiersBO[i].item_id, 1));
				break;
			}
		}

		return prizesPosibles;
	}

	public List<Prize> GetGachaPrizes() {
		Dictionary<int, List<Prize>> gachaPosiblePrize = GetGachaDictionary();

		List<Prize> newprizes = new List<Prize>();
		GachaRollsBO gacharoll = gachaRollsBO[0];
		// Roll tier i gives the number of draws from dictionary key i, so the roll's tier array
		// must not be longer than the tier rows' arrays or the lookup throws KeyNotFoundException.
		// With roll tiers [2, 1], two prizes come from tier 0 and one from tier 1.
		for (int i = 0, counti = gacharoll.tier.Length; i < counti; i++) {
			List<Prize> prizes = gachaPosiblePrize[i];
			for (int n = 0, countn = gacharoll.tier[i]; n < countn; n++) {
				newprizes.Add(ChoosePrize(prizes));
			}
		}

		return newprizes;
	}

	/// <summary>
	/// Passes the prize weights, in list order, to AxesRandom.RandomByFrecuency and returns the
	/// prize at the index it yields; that prize is the cached instance, so repeated draws can
	/// return the same object.
	/// </summary>
	private Prize ChoosePrize(List<Prize> prizes) {
		List<float> weights = new List<float>();

		for (int i = 0, count = prizes.Count; i < count; i++) {
			weights.Add(prizes[i].weight);
		}

		int result = AxesRandom.RandomByFrecuency(weights.ToArray());
		return prizes[result];
	}

	private Dictionary<int, List<Prize>> GetGachaDictionary() {
		if (gachaPosiblePrize != null && gachaPosiblePrize.Count > 0) return gachaPosiblePrize;

		gachaPosiblePrize = new Dictionary<int, List<Prize>>();

		// Tier count comes from the first tier row, and every row needs at least that many
		// weights. A row's weight for a tier becomes its prize weight there and zero leaves it
		// out: rows with weights [50, 0] and [30, 20] put both in tier 0 and only the second in
		// tier 1.
		for (int i = 0, count = gachaTiersBO[0].tier.Length; i < count; i++) {
			List<Prize> prizes = new List<Prize>();

			for (int n = 0, counti = gachaTiersBO.Length; n < counti; n++) {
				switch (gachaTiersBO[n].item_id) {
					case (int)HardCurrencyRewardsId.TICKET:
						if (gachaTiersBO[n].tier[i] > 0) {
							prizes.Add(EconomyUtil.GetTicket(1, gachaTiersBO[n].tier[i], 1));
						}
					break;
					case (int)HardCurrencyRewardsId.TICKET_REFILL:
						if (gachaTiersBO[n].tier[i] > 0) {
							prizes.Add(EconomyUtil.GetTicketRefill(gachaTiersBO[n].tier[i], 1));
						}
					break;
					case (int)HardCurrencyRewardsId.TICKET_ILIMITED:
						if (gachaTiersBO[n].tier[i] > 0) {
							prizes.Add(EconomyUtil.GetTicketIlimited(gachaTiersBO[n].tier[i], 1));
						}
					break;
					default:
						if (gachaTiersBO[n].tier[i] > 0) {
							// The blueprint's id is the item id and its amount is 1, as in the
							// possible-prize list.
							prizes.Add(EconomyUtil.GetBluePrint((CurrencyType)gachaTiersBO[n].item_id, gachaTiersBO[n].tier[i], gachaTiersBO[n].item_id, 1));
						}
					break;
				}
			}

			gachaPosiblePrize.Add(i, prizes);
		}

		return gachaPosiblePrize;
	}
}
