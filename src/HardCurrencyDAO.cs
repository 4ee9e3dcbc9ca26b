/*
 * Looks up hard-currency quantities by item id in the sc_item rows, returning 0 when no row has
 * that id.
 */
using UnityEngine;
using System;

[System.Serializable]
public class HardCurrencyDAO : GenericDAO {
	[SerializeField]
	private HardCurrencyBO[] dataBO;

	public HardCurrencyDAO (EconomyBO economyData) : base(economyData) {
		dataBO = economyData.sc_item;
	}

	public int GetQuantity(int id) {
		HardCurrencyBO currency = Array.Find(dataBO, x => x.id == id);

		if (currency != null) {
			return currency.quantity;
		}
		return 0;
	}
}
