/*
 * Exposes ticket capacity and the free-ticket timer from the first tickets row read at
 * construction.
 */
using UnityEngine;

[System.Serializable]
public class TicketsDAO : GenericDAO {

	[SerializeField]
	private TicketsBO dataBO;

	public TicketsDAO(EconomyBO economyData) : base(economyData) {
		this.dataBO = economyData.tickets[0];
	}

	public int GetMaxTicketsHold() {
		return dataBO.max_tickets;
	}

	public int GetTimeBetweenTickets() {
		return dataBO.timer_free;
	}
}
