/*
 * Configures local notifications from the economy's notification rows by id and supplies a
 * cooldown.
 */
using UnityEngine;
using System;

[Serializable]
public class NotificationDAO : GenericDAO {

	[SerializeField]
	NotificationsBO[] dataBO;
	[SerializeField]
	NotificationsCoolDownBO[] dataCoolDownBO;

	public NotificationDAO(EconomyBO economyData) : base(economyData) {
		this.dataBO = economyData.notifications;
	}

	public void Initialice(LocalNotificationElement notificationElement) {
		NotificationsBO currentNotificationBO = Array.Find(dataBO, x => x.id == notificationElement.id);

		// Enabled only when active is exactly 1; a missing row disables the element and sets its
		// priority to 100.
		if (currentNotificationBO != null) {
			notificationElement.enable = currentNotificationBO.active == 1;
		} else {
			notificationElement.priority = 100;
			notificationElement.enable = false;
		}
	}

	public float GetCoolDown() {
		return 10800;
	}
}
