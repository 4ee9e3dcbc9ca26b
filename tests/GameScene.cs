using System;
using Heyzap;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// The example's main menu scene on a fresh device, after its first frame; disposing it closes the scene.
/// </summary>
public class GameScene : MainMenuScene, IDisposable
{
    /// <summary>A new device: no saved values, connected, the SDKs' defaults.</summary>
    public static Func<GameObject, SaveCloud> NewDevice(Func<GameObject, SaveCloud> cloudPlatform = null)
    {
        UnityPlayer.Clear();
        PlayerPrefs.DeleteAll();
        HeyzapAds.remoteData = "{}";
        HZBannerAd.dimensions = new Rect(0, 0, 320, 50);
        Market.AnswerPaidForTests(false);
        Application.internetReachability = NetworkReachability.ReachableViaLocalAreaNetwork;
        return cloudPlatform;
    }

    public GameScene(bool newDevice = true, Func<GameObject, SaveCloud> cloudPlatform = null, int rouletteFirstMinutes = 1, string economyJSON = null)
        : base(newDevice ? NewDevice(cloudPlatform) : cloudPlatform, rouletteFirstMinutes, economyJSON)
    {
        UnityPlayer.Frame();
    }

    public void Dispose()
    {
        UnityPlayer.Clear();
    }
}
