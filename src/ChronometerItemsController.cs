using UnityEngine;
using System;

/// <summary>
/// Counts down to the next item: timeFirst seconds the first time, then timeBetween after each
/// Reload. Its state is saved under key when the game pauses, with the time, so the count goes on
/// while the game is closed.
/// </summary>
[Serializable]
public class ChronometerItemsController {

	[Serializable]
	public class ChronometerData {
		public bool isAvailable;
		public float timeLeft;
		public long savedTicks;
	}

	public ChronometerData data;
	private string key;
	private float timeBetween;
	private float timeFirst;

	public ChronometerItemsController(string key, float timeBetween, float timeFirst) {
		this.key = key;
		this.timeBetween = timeBetween;
		this.timeFirst = timeFirst;
	}

	/// <summary>
	/// Reads the saved state less the time gone since; with restart, or nothing saved, the first
	/// wait starts.
	/// </summary>
	public void Load(bool restart) {
		data = new ChronometerData { isAvailable = timeFirst <= 0, timeLeft = timeFirst };
		string saved = Singleton<ManagerPlayerPrefs>.instance.GetString(key, string.Empty);
		if (restart || saved == string.Empty) {
			return;
		}
		JsonUtility.FromJsonOverwrite(saved, data);
		AddTime(TimeSpan.FromTicks(DateTime.UtcNow.Ticks - data.savedTicks).TotalSeconds);
	}

	public void Reload() {
		data.isAvailable = false;
		data.timeLeft = timeBetween;
	}

	/// <summary>
	/// True only on the call that makes the item available.
	/// </summary>
	public bool AddTime(double seconds) {
		if (data.isAvailable) {
			return false;
		}
		data.timeLeft = Math.Max(0, data.timeLeft - (float)seconds);
		data.isAvailable = data.timeLeft <= 0;
		return data.isAvailable;
	}

	/// <summary>
	/// Saves on pause (true); on resume (false) reads the state back with the time gone meanwhile.
	/// </summary>
	public void StopSave(bool mustStopToSave) {
		if (!mustStopToSave) {
			Load(false);
			return;
		}
		data.savedTicks = DateTime.UtcNow.Ticks;
		Singleton<ManagerPlayerPrefs>.instance.SetString(key, JsonUtility.ToJson(data));
	}
}
