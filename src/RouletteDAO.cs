/*
 * Provides the roulette timer in hours and the roulette prize list built from the ruleta rows.
 */
using UnityEngine;
using System.Collections.Generic;

[System.Serializable]
public class RouletteDAO : GenericDAO {
	
	[SerializeField]
	private RouletteBO[] dataBO;
	[SerializeField]
	private RouletteTimerBO[] dataTimerBO;

	public RouletteDAO (EconomyBO economyData) : base(economyData) {
		this.dataBO = economyData.ruleta;
		this.dataTimerBO = economyData.ruleta_timer;
	}

	public float GetTimeBetweenItems() {
		return dataTimerBO[0].timer_hours;
	}

	public List<Prize> GetPrizes() {
		List<Prize> prizes = new List<Prize>();

		for (int i = 0, count = dataBO.Length; i < count; i++) {
			RouletteBO currentRouletteBO = dataBO[i];

			// Rows with zero or negative weight are left out. Each prize amount is the
			// hard-currency quantity for the same id, so EconomyManager's DAOs must already be
			// built; an unknown id gives 0.
			if (currentRouletteBO.weight > 0) {
				prizes.Add(EconomyUtil.GetSc(EconomyManager.instance.hardCurrencyDAO.GetQuantity(currentRouletteBO.id), currentRouletteBO.weight, currentRouletteBO.id));
			}
		}

		return prizes;
	}
}
