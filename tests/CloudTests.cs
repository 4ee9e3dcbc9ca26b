/*
 * Round-trips player prefs, ad views, chronometer time and roulette prizes through the Google Play
 * saved-game store and the iCloud store. One scene saves on pause, and a second scene built after
 * GameScene.NewDevice loads the data. The constructor runs Dispose first, so the shared static
 * stores, failure flags and log hook start clean even after a test that stopped midway.
 */
using System;
using System.Collections.Generic;
using System.Text;
using GooglePlayGames;
using UnityEngine;
using Xunit;

public class CloudTests : IDisposable
{
    static SavedGameStore Store { get { return (SavedGameStore)PlayGamesPlatform.Instance.SavedGame; } }
    static iCloudManager ICloud { get { return ISN_Singleton<iCloudManager>.Instance; } }
    static readonly Func<GameObject, SaveCloud> GP = g => g.AddComponent<GooglePlayCloud>(), IOS = g => g.AddComponent<IOSCloud>();
    static ManagerPlayerPrefs Prefs { get { return Singleton<ManagerPlayerPrefs>.instance; } }
    /// <summary>
    /// Name of the saved game that the Google Play tests read, re-date and overwrite directly.
    /// </summary>
    static readonly string F = Application.bundleIdentifier + "_SavedGame_test2";
    readonly List<string> logs = new List<string>();

    public CloudTests()
    {
        Dispose();
        Application.logMessageReceived += Log;
    }

    void Log(string m, string s, LogType t) { logs.Add(m); }

    public void Dispose()
    {
        Application.logMessageReceived -= Log;
        UnityPlayer.Clear();
        Store.games.Clear();
        Store.failOpen = false;
        ICloud.isAvailable = true;
        // A null value makes requestDataForKey answer with iCloudData whose IsEmpty is true.
        ICloud.setData("keyPlayerPrefs", null);
    }

    /// <summary>
    /// Changes one value in each manager the cloud save covers, then pauses, which the tests expect
    /// to trigger the save.
    /// </summary>
    static void SaveAndPause(GameScene s)
    {
        Prefs.SetString("k", "v");
        s.ads.IncreaseVideoRewardView();
        s.adsChronometer.chrono.data.isAvailable = false;
        s.adsChronometer.chrono.data.timeLeft = 1234;
        UnityPlayer.Pause(true);
    }

    /// <summary>
    /// The range allows the restored chronometer to have counted down a few seconds between the
    /// save and the load.
    /// </summary>
    static void AssertReloaded(GameScene s)
    {
        Assert.Equal("v", Prefs.GetString("k", ""));
        Assert.Contains("\"v\"", PlayerPrefs.GetString("ManagerPlayerPrefs", ""));
        Assert.Equal(1, s.ads.currentsAdsView);
        Assert.InRange(s.adsChronometer.chrono.data.timeLeft, 1230, 1234);
    }

    [Fact]
    public void GooglePlayRoundTripReloadsManagersOnNewDevice()
    {
        using (GameScene s = new GameScene(cloudPlatform: GP))
        {
            SaveAndPause(s);
            Assert.False(s.cloud.isSavingCloud);
        }
        GameScene.NewDevice();
        using (GameScene s = new GameScene(newDevice: false, cloudPlatform: GP))
        {
            AssertReloaded(s);
        }
    }

    [Fact]
    public void ICloudRoundTripReloadsManagersOnNewDevice()
    {
        using (GameScene s = new GameScene(cloudPlatform: IOS))
        {
            SaveAndPause(s);
            // Unlike Google Play, the iCloud save is still flagged in progress right after the
            // pause. The flag is clear again in the scene that loads it.
            Assert.True(s.cloud.isSavingCloud);
        }
        GameScene.NewDevice();
        using (GameScene s = new GameScene(newDevice: false, cloudPlatform: IOS))
        {
            AssertReloaded(s);
            Assert.False(s.cloud.isSavingCloud);
        }
    }

    [Fact]
    public void RoulettePrizeComesBackFromCloudOnNewDevice()
    {
        using (GameScene s = new GameScene(cloudPlatform: GP))
        {
            s.roulette.SetPrizeWinned(new Prize(3, 7));
            UnityPlayer.Pause(true);
        }
        GameScene.NewDevice();
        using (GameScene s = new GameScene(newDevice: false, cloudPlatform: GP))
        {
            Assert.Equal(7, s.roulette.prizeNotClaimed.id);
        }
    }

    [Fact]
    public void NewerCloudSaveIsDeletedThenSavedAfterHalfSecond()
    {
        using (GameScene s = new GameScene(cloudPlatform: GP))
        {
            // Dating the cloud copy an hour ahead makes it newer than the local data, and the
            // pause deletes it. The new save appears only after more than half a second: 0.4
            // seconds of frames is not enough, but 0.6 is.
            Store.games[F].LastModifiedTimestamp = DateTime.UtcNow.AddHours(1);
            Prefs.SetString("k", "new");
            UnityPlayer.Pause(true);
            Assert.False(Store.games.ContainsKey(F));
            UnityPlayer.Frames(2, 0.2f);
            Assert.False(Store.games.ContainsKey(F));
            Assert.True(s.cloud.isSavingCloud);
            UnityPlayer.Frame(0.2f);
            Assert.Contains("\"new\"", Encoding.UTF8.GetString(Store.games[F].data));
            Assert.False(s.cloud.isSavingCloud);
        }
    }

    [Fact]
    public void EmptyOrUnavailableICloudKeepsLocalValues()
    {
        using (GameScene s = new GameScene())
        {
            Prefs.SetString("k", "v");
            s.ads.IncreaseVideoRewardView();
        }
        // iCloud init then reports failure with the stub's error text, which the game logs after a
        // Code Error prefix while keeping the local values.
        ICloud.isAvailable = false;
        using (GameScene s = new GameScene(newDevice: false, cloudPlatform: IOS))
        {
            Assert.Equal("v", Prefs.GetString("k", ""));
            Assert.Equal(1, s.ads.currentsAdsView);
            Assert.Contains(logs, m => m.Contains("Code Error: iCloud is not available"));
        }
    }

    [Fact]
    public void FailedGooglePlayOpenAppliesAndWritesNothing()
    {
        // The cloud holds a different value for k. With opening set to fail, that value is not
        // applied and the cloud copy is not overwritten on pause.
        Store.games[F] = new SavedGameStore.SavedGame { filename = F, data = Encoding.UTF8.GetBytes("{\"keys\":[\"k\"],\"values\":[\"cloud\"]}") };
        using (new GameScene())
        {
            Prefs.SetString("k", "v");
        }
        Store.failOpen = true;
        using (GameScene s = new GameScene(newDevice: false, cloudPlatform: GP))
        {
            Assert.Equal("v", Prefs.GetString("k", ""));
            UnityPlayer.Pause(true);
            Assert.Contains("cloud", Encoding.UTF8.GetString(Store.games[F].data));
            Assert.Contains(logs, m => m.Contains("Couldn't Save game"));
        }
    }

    [Fact]
    public void RemoteDataFillsScreenshotsOrDefaultsToOneEmptySlot()
    {
        Assert.Equal(2, new RemoteData("{\"screenshots\":[{},{}]}").screenshots.Length);
        // Null or empty JSON leaves a single null screenshot slot.
        foreach (string json in new[] { "", null })
        {
            Assert.Null(Assert.Single(new RemoteData(json).screenshots));
        }
    }
}
