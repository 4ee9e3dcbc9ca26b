/*
 * Stores the first skip-timer row from the economy data; no accessor reads it.
 */
using UnityEngine;

[System.Serializable]
public class TimersDAO : GenericDAO {

	[SerializeField]
	private SkipTimersBO dataBO;

	public TimersDAO (EconomyBO economyData) : base(economyData) {
		this.dataBO = economyData.skip_timers_with_blueprints[0];
	}
}
