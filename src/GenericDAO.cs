/*
 * Base for the economy DAOs, keeping the parsed economy object privately.
 */
using UnityEngine;

[System.Serializable]
public class GenericDAO {

	private EconomyBO economyData;

	public GenericDAO (EconomyBO economyData) {
		this.economyData = economyData;
	}
}
