// The start: Unity's part and no more. It builds the main menu scene in code with the game's own scripts,
// sets their serialized fields as the scene file would, runs frames and a pause through the engine
// stand-in, and prints what the game logs.
using System;
using System.IO;
using Newtonsoft.Json.Linq;
using UnityEngine;

static class Program
{
    static T Add<T>(string name) where T : Component
    {
        return new GameObject(name).AddComponent<T>();
    }

    static void Main()
    {
        EconomyManager economy = Add<EconomyManager>("EconomyManager");
        string economyJSON = File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "Economy", "economy.json"));
        JsonUtility.FromJsonOverwrite(new JObject { ["economyJSONString"] = economyJSON }.ToString(), economy);
        Add<GlobalParameters>("GlobalParameters");
        Add<ManagerPlayerPrefs>("ManagerPlayerPrefs");
        Add<ManagerTime>("ManagerTime");
        Add<ManagerAnalitycs>("ManagerAnalitycs");
        Add<ManagerBilling>("ManagerBilling");
        Add<ManagerBundle>("ManagerBundle");
        Add<ManagerOffer>("ManagerOffer");
        Add<AdsPlayerManager>("AdsPlayerManager");
        ManagerAds ads = Add<ManagerAds>("ManagerAds");
        ads.pnInterstitialPurchase = new GameObject("pnInterstitialPurchase");
        ManagerAdsChronometer adsChronometer = Add<ManagerAdsChronometer>("ManagerAdsChronometer");
        Add<LocalNotificationsManager>("LocalNotificationsManager").notificacionRoulette = new LocalNotificationElement { id = 1 };
        Add<ManagerScenes>("ManagerScenes").currentMainScene = MainScene.MAIN_MENU;
        GUIWdTopBar topBar = Add<GUIWdTopBar>("wdTopBar");
        topBar.dailyRewardsButton = Add<GUIWdDailyRewardsButton>("wdDailyRewardsButton");
        topBar.dailyRewardsButton.wdFade = Add<UIWidget>("wdFade");
        ManagerRoulette roulette = Add<ManagerRoulette>("ManagerRoulette");
        roulette.minutesFirstTime = 1;
        roulette.pnRoulette = new GameObject("pnRoulette");
        roulette.prizeNotClaimed = new Prize();
        CloudManager cloud = Add<CloudManager>("CloudManager");
        cloud.saveCloud = cloud.gameObject.AddComponent<GooglePlayCloud>();
        GameObject uiRoot = new GameObject("UIRoot");
        uiRoot.AddComponent<UIRoot>();
        new GameObject("Camera").AddComponent<UICamera>().transform.parent = uiRoot.transform;
        uiRoot.AddComponent<UIRootController>();

        ManagerRoulette.OnRouletteAvaliable += () => Console.WriteLine("Example: the roulette is available");

        UnityPlayer.Frames(10, 0.1f);
        Console.WriteLine("Example: EconomyManager started, sc_item 101 gives " + economy.hardCurrencyDAO.GetQuantity(101));
        Console.WriteLine("Example: ManagerAds started, rewarded videos " + ads.currentsAdsView + " of " + ads.LIMIT_REWARDS_ADS_AVAILABLES);
        Console.WriteLine("Example: ManagerAdsChronometer started, next interstitial in " + adsChronometer.chrono.data.timeLeft + " s");
        Console.WriteLine("Example: ManagerRoulette started, available: " + roulette.isRouletteAvailable);
        Console.WriteLine("Example: CloudManager started on " + cloud.saveCloud.GetType().Name);

        ads.LoadVideoReward_GiveCurrency(new Price(economy.adsDAO.GetHCToWatchVideo(), CurrencyType.HARD_CURRENCY), null);
        UnityPlayer.Frames(70, 1f);
        Console.WriteLine("Example: hard currency after the video " + ManagerBilling.instance.GetBalance(CurrencyType.HARD_CURRENCY));

        roulette.LaunchRoulette();
        roulette.SetPrizeWinned(economy.rouletteDAO.GetPrizes()[0]);
        roulette.TakeRoulette();
        roulette.CloseRoulette();
        ManagerBilling.instance.Buy("com.aim.cars.starter");

        UnityPlayer.Pause(true);
        UnityPlayer.Pause(false);
        UnityPlayer.Frames(3, 0.1f);
        Console.WriteLine("Example: roulette available: " + roulette.isRouletteAvailable + ", starter pack on offer: " + ManagerBundle.instance.data.isStarterPack);
    }
}
