/*
 * Daily rewards button holding its fade widget, set by MainMenuScene.
 */
using UnityEngine;

public class GUIWdDailyRewardsButton : MonoBehaviour {
	public UIWidget wdFade;
}
