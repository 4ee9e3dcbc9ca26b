/*
 * Builds the main menu scene in code: each manager gets its own GameObject through Add, and the
 * serialized fields a scene file would set are assigned right after the component is added. The
 * economy text reaches EconomyManager through the same JSON overwrite a loaded scene would use.
 * The optional cloud factory receives CloudManager's own object so the SaveCloud it returns can
 * live on it. The fields keep the managers that Program reads back.
 */
using System;
using System.IO;
using Newtonsoft.Json.Linq;
using UnityEngine;

/// <summary>
/// The main menu scene as its scene file would hold it: the game's objects, EconomyManager first, with
/// their serialized fields set.
/// </summary>
public class MainMenuScene
{
    /// <summary>
    /// Read once for the process, on the type's first use; a missing file makes that first use
    /// throw.
    /// </summary>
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

    /// <summary>No cloudPlatform leaves CloudManager out.</summary>
    public MainMenuScene(Func<GameObject, SaveCloud> cloudPlatform, int rouletteFirstMinutes = 1, string economyJSON = null)
    {
        economy = Add<EconomyManager>("EconomyManager");
        // Wraps the text as the string value of economyJSONString, escaped by JObject, and
        // overwrites that field; only null falls back to the file, while an empty string is kept
        // as given.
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
        // Id 1; LocalNotificationsManager.Start hands this element to the notification table.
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
            // Must be set here, because CloudManager.Start calls saveCloud.LoadData.
            cloud.saveCloud = cloudPlatform(cloud.gameObject);
        }
        uiRoot = new GameObject("UIRoot");
        uiRoot.AddComponent<UIRoot>();
        Add<UICamera>("Camera").transform.parent = uiRoot.transform;
        uiRoot.AddComponent<UIRootController>();
    }
}
