/// <summary>
/// Holds the garage car manager that GUIControllerGarage reads.
/// </summary>
public class GUIControllerMainMenu : Singleton<GUIControllerMainMenu> {
	public GarageCarsManager garageCarsManager;
}
