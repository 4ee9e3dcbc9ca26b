/*
 * Exposes the photo reset time in minutes from the first foto row.
 */
using UnityEngine;
using System;

[System.Serializable]
public class PhotoDAO : GenericDAO {
	[SerializeField]
	PhotoBO dataBO;

	public PhotoDAO(EconomyBO economyData) : base(economyData) {
		this.dataBO = economyData.foto[0];
	}

	public float GetTimeBetweentItems() {
		return dataBO.reset_photo_minutes;
	}
}
