using UnityEngine;
using System;

public enum Analitycs_INCENTIVE_VIDEO_TYPE {
	CREDIT_STORE_VIDEO_REWARD
}

/// <summary>
/// Logs the game's analytics events and keeps the player's session counters across sessions.
/// </summary>
public class ManagerAnalitycs : Singleton<ManagerAnalitycs> {

	private string TAG = "ManagerAnalitycs";
	public _ManagerAnalitycs data;

	private string KEY_PLAYER_PREFS {
		get {
			return Application.bundleIdentifier + "_ManagerAnalitycs";
		}
	}

	void Start() {
		Load();
	}

	/// <summary>
	/// Counts this session; a session on the day after the last one adds a consecutive day, a
	/// skipped day starts the count again.
	/// </summary>
	private void Load() {
		data = new _ManagerAnalitycs();
		string saved = Singleton<ManagerPlayerPrefs>.instance.GetString(KEY_PLAYER_PREFS, string.Empty);
		if (saved == string.Empty) {
			data.LoadDefault();
		} else {
			JsonUtility.FromJsonOverwrite(saved, data);
		}

		string today = DateTime.Today.ToString("yyyy-MM-dd");
		if (data.lastDayPlayed != today) {
			bool yesterday = data.lastDayPlayed == DateTime.Today.AddDays(-1).ToString("yyyy-MM-dd");
			data.consecutiveDaysPlaying = yesterday ? data.consecutiveDaysPlaying + 1 : 1;
			data.dailySessionNumber = 0;
			data.lastDayPlayed = today;
		}
		data.sessionNumber++;
		data.dailySessionNumber++;
		Singleton<ManagerPlayerPrefs>.instance.SetString(KEY_PLAYER_PREFS, JsonUtility.ToJson(data));

		Logger.Log(TAG, "Session " + data.sessionNumber + ", consecutive days " + data.consecutiveDaysPlaying);
	}

	public void Atributtion(string source) {
		Logger.Log(TAG, "Atributtion source: " + source);
	}

	public void BannerTooHigh(float percentageOfScreen) {
		Logger.Log(TAG, "BannerTooHigh: " + percentageOfScreen + "% of the screen");
	}

	public void IncentivedVideoPlayed(Analitycs_INCENTIVE_VIDEO_TYPE type, int amount) {
		Logger.Log(TAG, "IncentivedVideoPlayed: " + type + ", " + amount);
	}

	public void IncompleteAdRewarded() {
		Logger.Log(TAG, "IncompleteAdRewarded");
	}

	public void LoadHeyzapJson(string result) {
		Logger.Log(TAG, "LoadHeyzapJson: " + result);
	}
}
