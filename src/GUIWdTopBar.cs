/*
 * Top bar singleton that holds the daily rewards button.
 */
using UnityEngine;

public class GUIWdTopBar : Singleton<GUIWdTopBar> {
	public GUIWdDailyRewardsButton dailyRewardsButton;
}
