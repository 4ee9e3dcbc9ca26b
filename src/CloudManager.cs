using UnityEngine;
using System;
using System.Text;

/// <summary>
/// Keeps the saved values in the platform's cloud: read at start, written when the game pauses.
/// </summary>
public class CloudManager : Singleton<CloudManager> {

	private string TAG = "CloudManager";
	public SaveCloud saveCloud;
	[HideInInspector]
	public bool isSavingCloud;

	void Start() {
		saveCloud.LoadData();
	}

	void OnApplicationPause(bool paused) {
		if (paused) {
			byte[] data = Encoding.UTF8.GetBytes(Singleton<ManagerPlayerPrefs>.instance.GetAllData());
			saveCloud.WriteData(data, TimeSpan.FromSeconds(Time.unscaledTime));
		}
	}

	/// <summary>
	/// Replaces the saved values with the cloud's and has the managers read them again; an empty
	/// cloud changes nothing.
	/// </summary>
	public void CloudReadData(string data) {
		if (data == string.Empty) {
			Logger.Log(TAG, "No data in the cloud");
			return;
		}
		Singleton<ManagerPlayerPrefs>.instance.SetAllData(data);
		AutoLoad.Signal();
	}

	/// <summary>
	/// True while a cloud write is in progress.
	/// </summary>
	public void GameCloudSaved(bool isSaving) {
		isSavingCloud = isSaving;
	}
}
