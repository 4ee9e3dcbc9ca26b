using UnityEngine;
#if UNITY_ANDROID
using GooglePlayGames.BasicApi.SavedGame;
#endif
using System;

public abstract class SaveCloud : MonoBehaviour{
	protected byte[] data;
	public abstract void LoadData ();
	public abstract void WriteData (byte[] data, System.TimeSpan totalPlaytime);
}
