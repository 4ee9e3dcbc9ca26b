public enum MainScene {
	MAIN_MENU,
	GAMEPLAY
}

public class ManagerScenes : Singleton<ManagerScenes> {

	public MainScene currentMainScene;

	public MainScene GetCurrentMainScene() {
		return currentMainScene;
	}
}
