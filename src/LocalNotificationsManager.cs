/// <summary>
/// The game's local notifications, set up from the notifications table.
/// </summary>
public class LocalNotificationsManager : Singleton<LocalNotificationsManager> {

	public LocalNotificationElement notificacionRoulette;

	void Start() {
		Singleton<EconomyManager>.instance.notificationDAO.Initialice(notificacionRoulette);
	}
}
