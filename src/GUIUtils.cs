using UnityEngine;

/// <summary>
/// The colours of the game's UI.
/// </summary>
public class GUIUtils : Singleton<GUIUtils> {
	public Color Blanco = Color.white;
	public Color Negro = Color.black;
	public Color VerdeAguaClaro = new Color(0.6f, 1f, 0.9f);
}
