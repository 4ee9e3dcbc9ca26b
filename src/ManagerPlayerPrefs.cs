using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// The game's saved values, kept together under one PlayerPrefs key so that the cloud can save and
/// restore them as one string.
/// </summary>
public class ManagerPlayerPrefs : Singleton<ManagerPlayerPrefs> {

	public delegate void StopSaveCallBack(bool mustStopToSave);
	/// <summary>
	/// Raised when the game pauses (true) and resumes (false).
	/// </summary>
	public static event StopSaveCallBack OnStopSave;

	private const string KEY_PLAYER_PREFS = "ManagerPlayerPrefs";

	[System.Serializable]
	private class PrefsData {
		public List<string> keys = new List<string>();
		public List<string> values = new List<string>();
	}

	private PrefsData data;

	void Awake() {
		SetAllData(PlayerPrefs.GetString(KEY_PLAYER_PREFS, string.Empty));
	}

	void OnApplicationPause(bool paused) {
		if (OnStopSave != null) {
			OnStopSave(paused);
		}
		PlayerPrefs.Save();
	}

	public void SetString(string key, string value) {
		int index = data.keys.IndexOf(key);
		if (index < 0) {
			data.keys.Add(key);
			data.values.Add(value);
		} else {
			data.values[index] = value;
		}
		PlayerPrefs.SetString(KEY_PLAYER_PREFS, GetAllData());
	}

	public string GetString(string key, string defaultValue) {
		int index = data.keys.IndexOf(key);
		return index < 0 ? defaultValue : data.values[index];
	}

	public void SetInt(string key, int value) {
		SetString(key, value.ToString());
	}

	public int GetInt(string key, int defaultValue) {
		int value;
		return int.TryParse(GetString(key, string.Empty), out value) ? value : defaultValue;
	}

	public string GetAllData() {
		return JsonUtility.ToJson(data);
	}

	/// <summary>
	/// Replaces every saved value with those of GetAllData's string; an empty string clears them.
	/// </summary>
	public void SetAllData(string allData) {
		data = new PrefsData();
		if (allData != string.Empty) {
			JsonUtility.FromJsonOverwrite(allData, data);
		}
		PlayerPrefs.SetString(KEY_PLAYER_PREFS, GetAllData());
	}
}
