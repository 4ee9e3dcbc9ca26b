/*
 * Fills a ColorInfo's type, price and type index from the vanity row with the same id.
 */
using UnityEngine;
using System;

[Serializable]
public class WorkshopDAO: GenericDAO {

	[SerializeField]
	WorkshopBO[] dataBO;

	public WorkshopDAO(EconomyBO economyData) : base(economyData) {
		this.dataBO = economyData.vanity;
	}

	public void Load(ColorInfo colorInfo) {
		WorkshopBO currentWorkshopBO = Array.Find(dataBO, x => x.id == colorInfo.id);

		if (currentWorkshopBO != null) {
			colorInfo.type = currentWorkshopBO.type;
			colorInfo.price = currentWorkshopBO.price;
			colorInfo.type_index = currentWorkshopBO.type_index;
		} else {
			colorInfo.type = string.Empty;
			colorInfo.price = 0;
			colorInfo.type_index = -1;
		}
	}
}
