public enum AdvScene {
	GARAGE,
	WORKSHOP
}

public static class SceneLoader {

	/// <summary>
	/// The additive scenes are named after their kind.
	/// </summary>
	public static string AditiveSceneToName(AdvScene scene) {
		return scene.ToString();
	}
}
