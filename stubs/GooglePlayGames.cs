// Stand-in for Google Play Games' saved games (a sign-in and cloud service): an in-memory store that keeps
// each saved game's bytes by file name and answers at once. A test may play the server's part: make an
// open fail, or date a saved game.
using System;
using System.Collections.Generic;
using GooglePlayGames.BasicApi;
using GooglePlayGames.BasicApi.SavedGame;

namespace GooglePlayGames.BasicApi
{
    public enum DataSource { ReadNetworkOnly }
}

namespace GooglePlayGames.BasicApi.SavedGame
{
    public enum SavedGameRequestStatus { Success, InternalError }
    public enum ConflictResolutionStrategy { UseOriginal }

    public interface ISavedGameMetadata
    {
        DateTime LastModifiedTimestamp { get; }
        TimeSpan TotalTimePlayed { get; }
    }

    public class SavedGameMetadataUpdate
    {
        public TimeSpan playedTime;

        public class Builder
        {
            private TimeSpan playedTime;

            public Builder WithUpdatedDescription(string description) { return this; }

            public Builder WithUpdatedPlayedTime(TimeSpan playedTime)
            {
                this.playedTime = playedTime;
                return this;
            }

            public SavedGameMetadataUpdate Build() { return new SavedGameMetadataUpdate { playedTime = playedTime }; }
        }
    }

    public interface ISavedGameClient
    {
        void OpenWithAutomaticConflictResolution(string filename, DataSource source, ConflictResolutionStrategy resolutionStrategy, Action<SavedGameRequestStatus, ISavedGameMetadata> callback);
        void ReadBinaryData(ISavedGameMetadata metadata, Action<SavedGameRequestStatus, byte[]> completedCallback);
        void CommitUpdate(ISavedGameMetadata metadata, SavedGameMetadataUpdate updateForMetadata, byte[] updatedBinaryData, Action<SavedGameRequestStatus, ISavedGameMetadata> callback);
        void Delete(ISavedGameMetadata metadata);
    }
}

namespace GooglePlayGames
{
    public class PlayGamesPlatform
    {
        public static PlayGamesPlatform Instance { get; } = new PlayGamesPlatform();
        public ISavedGameClient SavedGame { get; } = new SavedGameStore();
    }

    public class SavedGameStore : ISavedGameClient
    {
        public class SavedGame : ISavedGameMetadata
        {
            public string filename;
            public byte[] data = new byte[0];
            public DateTime LastModifiedTimestamp { get; set; }
            public TimeSpan TotalTimePlayed { get; set; }
        }

        public readonly Dictionary<string, SavedGame> games = new Dictionary<string, SavedGame>();
        public bool failOpen;

        public void OpenWithAutomaticConflictResolution(string filename, DataSource source, ConflictResolutionStrategy resolutionStrategy, Action<SavedGameRequestStatus, ISavedGameMetadata> callback)
        {
            if (failOpen)
            {
                callback(SavedGameRequestStatus.InternalError, null);
                return;
            }
            SavedGame game;
            if (!games.TryGetValue(filename, out game))
            {
                game = games[filename] = new SavedGame { filename = filename, LastModifiedTimestamp = DateTime.UtcNow };
            }
            callback(SavedGameRequestStatus.Success, game);
        }

        public void ReadBinaryData(ISavedGameMetadata metadata, Action<SavedGameRequestStatus, byte[]> completedCallback)
        {
            completedCallback(SavedGameRequestStatus.Success, ((SavedGame)metadata).data);
        }

        public void CommitUpdate(ISavedGameMetadata metadata, SavedGameMetadataUpdate updateForMetadata, byte[] updatedBinaryData, Action<SavedGameRequestStatus, ISavedGameMetadata> callback)
        {
            SavedGame game = (SavedGame)metadata;
            game.data = updatedBinaryData;
            game.TotalTimePlayed = updateForMetadata.playedTime;
            game.LastModifiedTimestamp = DateTime.UtcNow;
            games[game.filename] = game;
            callback(SavedGameRequestStatus.Success, game);
        }

        public void Delete(ISavedGameMetadata metadata)
        {
            games.Remove(((SavedGame)metadata).filename);
        }
    }
}
