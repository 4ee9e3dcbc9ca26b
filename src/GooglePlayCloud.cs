using UnityEngine;
using System.Collections;
#if UNITY_ANDROID
using UnityEngine.SocialPlatforms;
using GooglePlayGames;
using GooglePlayGames.BasicApi;
using GooglePlayGames.BasicApi.SavedGame;
#endif
using System;

public class GooglePlayCloud : SaveCloud
{
	string TAG = "GooglePlayCloud";
	private string FILE_NAME 
	{
		get 
		{
			return Application.bundleIdentifier + "_SavedGame_test2";
		}
	}


	private byte [] savedDataDelete;
	private TimeSpan totalPlaytimeDelete;

	#if UNITY_ANDROID
	private ConflictResolutionStrategy conflictResolutionStrategy = ConflictResolutionStrategy.UseOriginal; 

	private DataSource dataSource = DataSource.ReadNetworkOnly;
	#endif
	
	public GooglePlayCloud()
	{
	}

	public override void LoadData()
	{
		#if UNITY_ANDROID
		Logger.Log (TAG, "LoadData - Donwloading data from cloud");
		this.OpenGame (FILE_NAME);
		#endif
	}	

	#if UNITY_ANDROID
	void OpenGame(string filename)
	{
		ISavedGameClient savedGameClient = PlayGamesPlatform.Instance.SavedGame;
		savedGameClient.OpenWithAutomaticConflictResolution(filename, dataSource, this.conflictResolutionStrategy, OnGameOpened);
	}

	void OnGameOpened(SavedGameRequestStatus status, ISavedGameMetadata game)
	{
		if (status == SavedGameRequestStatus.Success) 
		{
			Logger.Log(TAG, "LoadData - Open Game Success");
			ISavedGameClient savedGameClient = PlayGamesPlatform.Instance.SavedGame;
			savedGameClient.ReadBinaryData(game, OnGameDataRead);
		} 
		else 
		{
			Logger.Log(TAG, "LoadData - Could'nt open the game: " + game);
		}
	}

	void OnGameDataRead(SavedGameRequestStatus status, byte[] data)
	{
		if (status == SavedGameRequestStatus.Success) 
		{
			this.data = data;
			string str = System.Text.Encoding.UTF8.GetString(data);
			Logger.Log(TAG, "LoadData - Game read  Success " + str);
			Singleton<CloudManager>.instance.CloudReadData(str != null && str.Length > 0 ? str : System.String.Empty);
		} 
		else 
		{
			Logger.Log(TAG, "LoadData - Couln't read game " + status);
		}
	}
	#endif


	public override void WriteData(byte [] data, TimeSpan totalPlaytime)
	{
		Singleton<CloudManager>.instance.GameCloudSaved(true);
		#if UNITY_ANDROID
		ISavedGameClient savedGameClient = PlayGamesPlatform.Instance.SavedGame;
		
		
		savedGameClient.OpenWithAutomaticConflictResolution(FILE_NAME, dataSource, this.conflictResolutionStrategy, (reqStatus, openedGame) => 
		                                                    {
			if (reqStatus == SavedGameRequestStatus.Success)
			{
				bool isLastGameDateUpgradeThanLocal = openedGame.LastModifiedTimestamp.CompareTo (System.DateTime.UtcNow) > 0;
				Logger.Log(TAG, "WriteData - Checking times -> LastModifiedTimestamp: " + openedGame.LastModifiedTimestamp +" , Now: " + System.DateTime.UtcNow + ", isLastGameDateUpgradeThanLocal: " + isLastGameDateUpgradeThanLocal);

				if (isLastGameDateUpgradeThanLocal)
				{
					Logger.Log(TAG, "DeleteData - Open game successfully but date in cloud is upgrade than local ");
					this.DeleteData (openedGame, data, totalPlaytime);
				}
				else
				{
					Logger.Log(TAG, "WriteData - Open game successfully ");
					this.SaveGame (openedGame, data, totalPlaytime);
				}
				
			}
			else
			{
				Logger.Log(TAG, "WriteData - Couldn't Save game reqStatus: " + reqStatus + ", metadata: " + openedGame);
				Singleton<CloudManager>.instance.GameCloudSaved(false);
			}

		});
		#endif
	}
	
	#if UNITY_ANDROID
	void SaveGame(ISavedGameMetadata game, byte[] savedData, TimeSpan totalPlaytime)
	{
		ISavedGameClient savedGameClient = PlayGamesPlatform.Instance.SavedGame;
		
		
		SavedGameMetadataUpdate.Builder builder = new SavedGameMetadataUpdate.Builder();
		builder = builder
			.WithUpdatedDescription("Saved game at " + System.DateTime.Now)
			.WithUpdatedPlayedTime(totalPlaytime);
		
		
		SavedGameMetadataUpdate updatedMetadata = builder.Build();
		
		
		Logger.Log(TAG, "WriteData - Saving game starting commit ");
		savedGameClient.CommitUpdate(game, updatedMetadata, savedData, this.OnSavedGameWritten);
	}
	public void OnSavedGameWritten(SavedGameRequestStatus status, ISavedGameMetadata game) 
	{
		Singleton<CloudManager>.instance.GameCloudSaved(false);
		if (status == SavedGameRequestStatus.Success) 
		{
			Logger.Log(TAG, "WriteData - Game saved");
			this.LoadDataAfterSave();
			
		} 
		else
		{
			Logger.Log(TAG, "WriteData - Couldn't save game " + status);
		}
	}

	public void LoadDataAfterSave()
	{
		Logger.Log (TAG, "WriteData - Downloading data after save ");
		OpenAfterSave(FILE_NAME);
	}


	void OnDataReadAfterSave(SavedGameRequestStatus status, byte[] data)
	{
		if (status == SavedGameRequestStatus.Success) 
		{
			this.data = data;

			string str = System.Text.Encoding.UTF8.GetString(data);
			Logger.Log(TAG, "WriteData - Game read  Success after save: " + str);
		} 
		else 
		{
			Logger.Log(TAG, "WriteData - Couln't read game after save " + status);
		}
	}
	 
	void OpenAfterSave(string filename)
	{
		ISavedGameClient savedGameClient = PlayGamesPlatform.Instance.SavedGame;
		savedGameClient.OpenWithAutomaticConflictResolution(filename, dataSource, conflictResolutionStrategy, OnSavedGameOpenedAfterSave);
	}
	
	void OnSavedGameOpenedAfterSave(SavedGameRequestStatus status, ISavedGameMetadata game)
	{
		if (status == SavedGameRequestStatus.Success) 
		{
			ISavedGameClient savedGameClient = PlayGamesPlatform.Instance.SavedGame;
			Logger.Log(TAG, "WriteData - Open Game Success after save LastModifiedTimestamp: " + game.LastModifiedTimestamp + " ,TotalTimePlayed: " + game.TotalTimePlayed);
			savedGameClient.ReadBinaryData(game, OnDataReadAfterSave);
		} 
		else 
		{
			Logger.Log(TAG, "WriteData - Couldn't open the game after save: " + game);
		}
	}
	#endif


	#region DELETING_DATA
	#if UNITY_ANDROID
	void DeleteData(ISavedGameMetadata game, byte[] savedData, TimeSpan totalPlaytime)
	{
		this.savedDataDelete = savedData;
		this.totalPlaytimeDelete = totalPlaytime;
		ISavedGameClient savedGameClient = PlayGamesPlatform.Instance.SavedGame;
		savedGameClient.OpenWithAutomaticConflictResolution(FILE_NAME, dataSource, conflictResolutionStrategy, OnDeleteGame);
	}


	public void OnDeleteGame(SavedGameRequestStatus status, ISavedGameMetadata game) 
	{
		if (status == SavedGameRequestStatus.Success) 
		{
			ISavedGameClient savedGameClient = PlayGamesPlatform.Instance.SavedGame;
			Logger.Log(TAG, "DeleteData - Delete Game Success after save LastModifiedTimestamp: " + game.LastModifiedTimestamp + " ,TotalTimePlayed: " + game.TotalTimePlayed);
			savedGameClient.Delete(game);


			StartCoroutine(this.SaveGameAfterDelete(game, this.savedDataDelete, this.totalPlaytimeDelete));
		} 
		else
		{
			Logger.Log(TAG, "DeleteData - Couldn't open : " + game);
			Singleton<CloudManager>.instance.GameCloudSaved(false);
		}
	}


	IEnumerator SaveGameAfterDelete(ISavedGameMetadata game, byte[] savedData, TimeSpan totalPlaytime)
	{
		yield return new WaitForSeconds(0.5f);
		Logger.Log(TAG, "WriteData  - After delete game successfully ");
		ISavedGameClient savedGameClient = PlayGamesPlatform.Instance.SavedGame;
		
		
		savedGameClient.OpenWithAutomaticConflictResolution(FILE_NAME, dataSource, this.conflictResolutionStrategy, (reqStatus, openedGame) => 
		                                                    {
			if (reqStatus == SavedGameRequestStatus.Success)
			{
				this.SaveGame (openedGame, savedData, totalPlaytime);
			}
			else
			{
				Logger.Log(TAG, "WriteData - SaveGameAfterDelete - Couldn't Save game reqStatus: " + reqStatus + ", metadata: " + openedGame);
				Singleton<CloudManager>.instance.GameCloudSaved(false);
			}
			
		});
	}
	#endif
	#endregion
}
