using System;
using System.IO;
using Heyzap;
using Newtonsoft.Json.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// The main menu scene as the example builds it, on a fresh device; disposing it closes the scene.
/// </summary>
public class GameScene : IDisposable
{
    public static readonly string EconomyJSON = File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "Economy", "economy.json"));

    public EconomyManager economy;
    public ManagerAds ads;
    public ManagerAdsChronometer adsChronometer;
    public ManagerRoulette roulette;
    public CloudManager cloud;
    public GameObject uiRoot;

    public static T Add<T>(string name) where T : Component
    {
        return new GameObject(name).AddComponent<T>();
    }

    /// <summary>A new device: no saved values, connected, the SDKs' defaults.</summary>
    public static void NewDevice()
    {
        UnityPlayer.Clear();
        PlayerPrefs.DeleteAll();
        HeyzapAds.remoteData = "{}";
        HZBannerAd.dimensions = new Rect(0, 0, 320, 50);
        Market.AnswerPaidForTests(false);
        Application.internetReachability = NetworkReachability.ReachableViaLocalAreaNetwork;
    }

    /// <summary>Builds the scene and runs its first frame; no cloudPlatform leaves CloudManager out.</summary>
    public GameScene(bool newDevice = true, Func<GameObject, SaveCloud> cloudPlatform = null, int rouletteFirstMinutes = 1, string economyJSON = null)
    {
        if (newDevice) NewDevice();
        economy = Add<EconomyManager>("EconomyManager");
        JsonUtility.FromJsonOverwrite(new JObject { ["economyJSONString"] = economyJSON ?? EconomyJSON }.ToString(), economy);
        Add<GlobalParameters>("GlobalParameters");
        Add<ManagerPlayerPrefs>("ManagerPlayerPrefs");
        Add<ManagerTime>("ManagerTime");
        Add<ManagerAnalitycs>("ManagerAnalitycs");
        Add<ManagerBilling>("ManagerBilling");
        Add<ManagerBundle>("ManagerBundle");
        Add<ManagerOffer>("ManagerOffer");
        Add<AdsPlayerManager>("AdsPlayerManager");
        ads = Add<ManagerAds>("ManagerAds");
        ads.pnInterstitialPurchase = new GameObject("pnInterstitialPurchase");
        adsChronometer = Add<ManagerAdsChronometer>("ManagerAdsChronometer");
        Add<LocalNotificationsManager>("LocalNotificationsManager").notificacionRoulette = new LocalNotificationElement { id = 1 };
        Add<ManagerScenes>("ManagerScenes").currentMainScene = MainScene.MAIN_MENU;
        GUIWdTopBar topBar = Add<GUIWdTopBar>("wdTopBar");
        topBar.dailyRewardsButton = Add<GUIWdDailyRewardsButton>("wdDailyRewardsButton");
        topBar.dailyRewardsButton.wdFade = Add<UIWidget>("wdFade");
        roulette = Add<ManagerRoulette>("ManagerRoulette");
        roulette.minutesFirstTime = rouletteFirstMinutes;
        roulette.pnRoulette = new GameObject("pnRoulette");
        roulette.prizeNotClaimed = new Prize();
        if (cloudPlatform != null)
        {
            cloud = Add<CloudManager>("CloudManager");
            cloud.saveCloud = cloudPlatform(cloud.gameObject);
        }
        uiRoot = new GameObject("UIRoot");
        uiRoot.AddComponent<UIRoot>();
        new GameObject("Camera").AddComponent<UICamera>().transform.parent = uiRoot.transform;
        uiRoot.AddComponent<UIRootController>();
        UnityPlayer.Frame();
    }

    public void Dispose()
    {
        UnityPlayer.Clear();
    }
}
