/*
 * Exposes the rewind time in minutes, read from the first rebobinado row at construction.
 */
using UnityEngine;
using System;

[System.Serializable]
public class RewindDAO : GenericDAO {
	[SerializeField]
	RewindBO dataBO;

	public RewindDAO(EconomyBO economyData) : base(economyData) {
		this.dataBO = economyData.rebobinado[0];
	}

	public float GetTimeBetweentItems() {
		return dataBO.time_rewind_minutes;
	}
}
