using UnityEngine;
#if UNITY_ANDROID
using UnityEngine.SocialPlatforms;
using GooglePlayGames;
using GooglePlayGames.BasicApi;
using GooglePlayGames.BasicApi.SavedGame;
#endif
using System;

[System.Serializable]
public class RemoteData {

	public Screenshot[] screenshots;

	public RemoteData(string remoteJSON)
	{
		if (remoteJSON == string.Empty || remoteJSON == null) 
		{
			LoadDefaultValues ();
		}
		else
		{
			JsonUtility.FromJsonOverwrite (remoteJSON, this);
			Debug.Log ("...");
		}

	}

	public RemoteData()
	{
		LoadDefaultValues ();
	}

	private void LoadDefaultValues()
	{
		screenshots = new Screenshot[1];
	}
}
