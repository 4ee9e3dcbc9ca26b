// The start: Unity's part and no more. It builds the main menu scene in code with the game's own scripts
// (MainMenuScene), runs frames and a pause through the engine stand-in, and prints what the game logs.
using System;
using UnityEngine;

static class Program
{
    static void Main()
    {
        // The factory attaches the cloud component to CloudManager's own object; the roulette's
        // first wait and the economy file keep their defaults.
        MainMenuScene scene = new MainMenuScene(go => go.AddComponent<GooglePlayCloud>());
        // Subscribed before any frame runs, so an availability raised during the frames below is
        // printed.
        ManagerRoulette.OnRouletteAvaliable += () => Console.WriteLine("Example: the roulette is available");

        // Lets the managers run Start, which loads what the prints below read.
        UnityPlayer.Frames(10, 0.1f);
        Console.WriteLine("Example: EconomyManager started, sc_item 101 gives " + scene.economy.hardCurrencyDAO.GetQuantity(101));
        Console.WriteLine("Example: ManagerAds started, rewarded videos " + scene.ads.currentsAdsView + " of " + scene.ads.LIMIT_REWARDS_ADS_AVAILABLES);
        Console.WriteLine("Example: ManagerAdsChronometer started, next interstitial in " + scene.adsChronometer.chrono.data.timeLeft + " s");
        Console.WriteLine("Example: ManagerRoulette started, available: " + scene.roulette.isRouletteAvailable);
        Console.WriteLine("Example: CloudManager started on " + scene.cloud.saveCloud.GetType().Name);

        // Asks for a rewarded video whose reward is the hard currency amount that adsDAO sets per
        // video.
        scene.ads.LoadVideoReward_GiveCurrency(new Price(scene.economy.adsDAO.GetHCToWatchVideo(), CurrencyType.HARD_CURRENCY), null);
        UnityPlayer.Frames(70, 1f);
        Console.WriteLine("Example: hard currency after the video " + ManagerBilling.instance.GetBalance(CurrencyType.HARD_CURRENCY));

        scene.roulette.LaunchRoulette();
        scene.roulette.SetPrizeWinned(scene.economy.rouletteDAO.GetPrizes()[0]);
        scene.roulette.TakeRoulette();
        scene.roulette.CloseRoulette();
        ManagerBilling.instance.Buy("com.aim.cars.starter");

        // Pausing has CloudManager write the saved values and ManagerPlayerPrefs raise
        // OnStopSave(true); resuming raises OnStopSave(false), so listeners save and then reload.
        UnityPlayer.Pause(true);
        UnityPlayer.Pause(false);
        UnityPlayer.Frames(3, 0.1f);
        Console.WriteLine("Example: roulette available: " + scene.roulette.isRouletteAvailable + ", starter pack on offer: " + ManagerBundle.instance.data.isStarterPack);
    }
}
