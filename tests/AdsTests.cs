/*
 * Drives the ad manager, ad chronometer and player ad profile of a fresh GameScene. Each test
 * feeds remote ad tables as JSON built by AdsTables, advances the scene with UnityPlayer.Frame and
 * plays ad SDK callbacks by raising HZIncentivizedAd events. Results are read from log counts,
 * currency balance, chronometer times and banner size. Log messages are collected from
 * construction on, so each count covers the whole test.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Heyzap;
using UnityEngine;
using Xunit;

public class AdsTests : IDisposable
{
    GameScene scene;
    List<string> logs = new List<string>();
    ManagerAds Ads => scene.ads;
    ManagerAdsChronometer Chrono => scene.adsChronometer;
    AdsPlayerManager Profile => AdsPlayerManager.instance;
    ManagerPlayerPrefs Prefs => ManagerPlayerPrefs.instance;
    static readonly string KeyPrefix = Application.bundleIdentifier + "_";
    const CurrencyType HardCurrency = CurrencyType.HARD_CURRENCY;
    const ADS_TYPE_CONTROLLER HeyzapAd = ADS_TYPE_CONTROLLER.HEYZAP, InHouseAd = ADS_TYPE_CONTROLLER.CUSTOM;
    /// <summary>
    /// Traced through AdsTables: first interstitial at 7, at most 5 reward videos and a cooldown of
    /// 9. It has one player row (day 1, 30 seconds, 100 Heyzap, 0 cross-promo) and a purchaser row
    /// (600 seconds, 0 Heyzap, 100 cross-promo).
    /// </summary>
    static readonly string HeyzapOnly = AdsTables(7, 5, 9, 1, 30, 100, 0, 0, 600, 0, 100);

    public AdsTests() { Application.logMessageReceived += Log; }
    void Log(string c, string t, LogType y) => logs.Add(c);
    int LogCount(string t) => logs.Count(x => x.Contains(t));
    int Balance => ManagerBilling.instance.GetBalance(HardCurrency);
    static void RaiseRewarded(params string[] e) { foreach (string x in e) HZIncentivizedAd.Raise(x); }

    public void Dispose()
    {
        Application.logMessageReceived -= Log;
        Screen.height = 1080;
        Application.internetReachability = NetworkReachability.ReachableViaLocalAreaNetwork;
        scene.Dispose();
    }

    /// <summary>
    /// Takes p in groups of four: days played, seconds between ads, Heyzap percentage and
    /// cross-promo percentage. Every group but the last becomes an ads_player row, and the last
    /// becomes the purchaser row. p.Length must be a multiple of four and at least four; eight
    /// values give one player row.
    /// </summary>
    static string AdsTables(int f, int m, int c, params int[] p)
    {
        Func<int, string> r = i => "{\"days_played_without_purchase\":" + p[i] + ",\"time_between_interstitial\":" + p[i + 1] + ",\"percentage_heyzap\":" + p[i + 2] + ",\"percentage_crosspromo\":" + p[i + 3] + "}";
        return "{\"ads\":[{\"time_first_ad\":" + f + ",\"video_reward_sc\":50,\"max_amount_video_reward\":" + m + ",\"video_reward_cooldown\":" + c + "}],\"ads_player\":["
            + string.Join(",", Enumerable.Range(0, p.Length / 4 - 1).Select(i => r(i * 4))) + "],\"ads_player_purchaser\":[" + r(p.Length - 4) + "]}";
    }

    void StartWithRemoteAds(string remote)
    {
        scene = new GameScene();
        HeyzapAds.remoteData = remote;
        UnityPlayer.Frame();
    }

    static float BannerHeight() { Rect b = new Rect(); HZBannerAd.GetCurrentBannerDimensions(ref b); return b.height; }

    /// <summary>
    /// Sets the saved purchaser flag and reloads the profile so it switches to the purchaser row of
    /// the tables.
    /// </summary>
    void Buy() { Prefs.SetInt(KeyPrefix + "ManagerBilling_PURCHASER", 1); Profile.Load(); }

    [Fact]
    public void RemoteAdsTablesLoadOnceAfterFailedTries()
    {
        // The empty object and the null that follows are two failed loads, and the reward limit
        // stays at 5 while no table has loaded.
        StartWithRemoteAds("{}");
        HeyzapAds.remoteData = null;
        scene.economy.InitAdsData();
        Assert.Equal(new[] { 2, 5 }, new[] { LogCount("LoadHeyzapJson: Failed"), Ads.LIMIT_REWARDS_ADS_AVAILABLES });
        // This player row has 30 seconds, 0 Heyzap and 100 cross-promo, so percentagePurchase
        // takes the cross-promo column. The chronometer starts at the time_first_ad of 7.
        HeyzapAds.remoteData = AdsTables(7, 3, 9, 1, 30, 0, 100, 0, 600, 0, 100);
        RaiseRewarded("available");
        Assert.Equal(new[] { 3, 30, 100, 7 }, new[] { Ads.LIMIT_REWARDS_ADS_AVAILABLES, Profile.secondsBetweenAds, Profile.percentagePurchase, (int)Chrono.chrono.data.timeLeft });
        // A second valid table with a limit of 5 is ignored: the limit stays 3 and only one
        // success is logged.
        HeyzapAds.remoteData = HeyzapOnly;
        RaiseRewarded("available");
        Assert.Equal(new[] { 3, 1 }, new[] { Ads.LIMIT_REWARDS_ADS_AVAILABLES, LogCount("LoadHeyzapJson: Success") });
    }

    [Fact]
    public void ProfileFollowsDaysPlayedOrPurchase()
    {
        // Three player rows start at days 0, 2 and 4 with 10, 20 and 40 seconds. The purchaser row
        // is 60 seconds, 30 Heyzap and 70 cross-promo.
        StartWithRemoteAds(AdsTables(7, 3, 9, 0, 10, 50, 50, 2, 20, 100, 0, 4, 40, 0, 100, 0, 60, 30, 70));
        Action<int, int, bool> day = (d, sec, ban) =>
        {
            // AddDays(1 - d) makes d the day number: d = 1 stores today as the first day, and d =
            // 4 stores three days ago.
            Prefs.SetString(KeyPrefix + "AdsPlayerManager_FIRST_DAY", DateTime.Today.AddDays(1 - d).ToString("yyyy-MM-dd"));
            Profile.Load();
            Assert.Equal(sec, Profile.secondsBetweenAds);
            Assert.Equal(ban, Profile.haveBanners && Profile.haveIntersticialAds);
        };
        day(1, 20, true);
        day(3, 20, true);
        // Day 4 falls on the row with 0 Heyzap, and the test expects banners and interstitials to
        // be off there.
        day(4, 40, false);
        Buy();
        Assert.Equal(new[] { 60, 30, 70 }, new[] { Profile.secondsBetweenAds, Profile.percentageHeizap, Profile.percentagePurchase });
    }

    [Fact]
    public void BannerAndInterstitialNeedHeyzapProfile()
    {
        StartWithRemoteAds(HeyzapOnly);
        Ads.ShowAdBanner();
        UnityPlayer.Frame();
        Assert.Equal(50, BannerHeight());
        Ads.HideAdBanner();
        Assert.Equal(0, BannerHeight());
        Ads.ShowAdVideo(HeyzapAd);
        Ads.ShowAdVideo(HeyzapAd);
        Assert.Equal(new[] { 1, 1 }, new[] { LogCount("Showing video.."), LogCount("Fetching video..") });
        Buy();
        Ads.ShowAdBanner();
        Ads.ShowAdVideo(HeyzapAd);
        Assert.Equal(0, BannerHeight());
        Assert.Equal(2, LogCount("Loading video.."));
    }

    [Fact]
    public void TallBannerIsHiddenAndReportedOnce()
    {
        StartWithRemoteAds(HeyzapOnly);
        Screen.height = 400;
        Ads.ShowAdBanner();
        UnityPlayer.Frame();
        Assert.True(Ads.showBanner);
        // 51 pixels on the 400-pixel screen is 12.75 percent, the figure the log reports. The loop
        // checks that a repeated attempt stays hidden without logging again.
        HZBannerAd.dimensions = new Rect(0, 0, 320, 51);
        for (int i = 0; i < 2; i++)
        {
            Ads.ShowAdBanner();
            UnityPlayer.Frame();
            Assert.False(Ads.showBanner);
        }
        Assert.Equal(1, LogCount("BannerTooHigh: 12.75"));
    }

    [Fact]
    public void InHouseAdNeedsInternetAndBundle()
    {
        StartWithRemoteAds(HeyzapOnly);
        Ads.ShowAdVideo(InHouseAd);
        Transform root = scene.uiRoot.transform;
        GameObject pn = root.GetChild(1).gameObject;
        Assert.Equal("pnInterstitialPurchase", pn.name);
        pn.SetActive(false);
        Ads.ShowAdVideo(InHouseAd);
        Assert.True(pn.activeSelf);
        Assert.Equal(2, root.childCount);
        ManagerBundle.instance.currentBundle = null;
        Ads.ShowAdVideo(InHouseAd);
        Application.internetReachability = NetworkReachability.NotReachable;
        Ads.ShowAdVideo(InHouseAd);
        Assert.Equal(1, LogCount("Loading video.."));
    }

    [Fact]
    public void RewardVideoGivesPriceCountsViewAndSaves()
    {
        StartWithRemoteAds(AdsTables(100, 5, 9, 1, 8, 100, 0, 0, 600, 0, 100));
        int got = 0;
        Ads.LoadVideoReward_GiveCurrency(new Price(50, HardCurrency), () => got++);
        UnityPlayer.Frame();
        Assert.Equal(new[] { 50, 1, 1 }, new[] { Balance, got, Ads.currentsAdsView });
        Assert.Equal(1, LogCount("IncentivedVideoPlayed: CREDIT_STORE_VIDEO_REWARD, 50"));
        // After a reward, the interstitial chronometer restarts at the row's 8 seconds rather than
        // the 100 of time_first_ad, and the reward cooldown starts at 9.
        Assert.Equal(new[] { 8f, 9 }, new[] { Chrono.chrono.data.timeLeft, Chrono.chronoTimeBetweenRewardVideo.data.timeLeft });
        Ads.currentsAdsView = 0;
        Ads.Load();
        Assert.Equal(1, Ads.currentsAdsView);
    }

    [Fact]
    public void NoVideoOrCapReachedGivesNothing()
    {
        scene = new GameScene();
        HeyzapAds.remoteData = AdsTables(7, 2, 9, 1, 30, 100, 0, 0, 600, 0, 100);
        Ads.LoadVideoReward_GiveCurrency(new Price(50, HardCurrency), null);
        UnityPlayer.Frame();
        Assert.Equal(0, Balance);
        Assert.Equal(1, LogCount("IncentivedVideoPlayed"));
        Ads.IncreaseVideoRewardView();
        // With a limit of 2, the call passing true is refused after the second view, while the
        // call without an argument still answers true.
        Assert.True(Ads.CanWathcVideoReward(true));
        Ads.IncreaseVideoRewardView();
        Assert.False(Ads.CanWathcVideoReward(true));
        Assert.True(Ads.CanWathcVideoReward());
        Prefs.SetString(KeyPrefix + "ManagerAds_key", "x");
        Ads.Load();
        Assert.Equal(0, Ads.currentsAdsView);
    }

    [Fact]
    public void IncompleteCachedSequenceRewardsOnce()
    {
        scene = new GameScene();
        int got = 0, f = 0;
        AdsFailed h = () => f++;
        // OnAdsFailed is static, so the handler is removed in finally to keep it out of later
        // tests.
        HeyzapController.OnAdsFailed += h;
        try
        {
            Ads.ShowRewardVideo(HeyzapAd, () => got++);
            // Three cached event sequences are played; together they are expected to give one
            // reward, four failure callbacks and one IncompleteAdRewarded log.
            RaiseRewarded("incentivized_result_incomplete", "audio_starting", "hide", "hide");
            RaiseRewarded("audio_starting", "incentivized_result_incomplete", "hide");
            RaiseRewarded("incentivized_result_incomplete", "hide", "failed");
            Assert.Equal(new[] { 1, 4, 1 }, new[] { got, f, LogCount("IncompleteAdRewarded") });
        }
        finally { HeyzapController.OnAdsFailed -= h; }
    }

    [Fact]
    public void PreviewPicksByPercentagesAndRestartsChrono()
    {
        // The player row has 5 seconds and 100 cross-promo, and the purchaser row has 3 seconds
        // and 100 Heyzap. Turning the starter pack off lets the first preview follow the
        // percentages.
        StartWithRemoteAds(AdsTables(0, 5, 9, 1, 5, 0, 100, 0, 3, 100, 0));
        ManagerBundle.instance.data.isStarterPack = false;
        Chrono.LoadAdsPreview();
        Assert.Equal(1, LogCount("Showing in-house ad"));
        Assert.Equal(5, Chrono.chrono.data.timeLeft);
        Buy();
        Chrono.LoadAdsPreview();
        Chrono.Load();
        Chrono.LoadAdsPreview();
        Assert.Equal(1, LogCount("Loading video.."));
        Assert.Equal(3, Chrono.chrono.data.timeLeft);
    }

    [Fact]
    public void StarterPackThirdPreviewIsInHouseAndCountSaved()
    {
        // This is a Heyzap-only row with 1 second between ads. The Load between previews checks
        // that the preview count survives a reload: four previews give three Heyzap loads and one
        // in-house ad.
        StartWithRemoteAds(AdsTables(0, 5, 9, 1, 1, 100, 0, 0, 600, 0, 100));
        Chrono.LoadAdsPreview();
        Chrono.AddTime(1);
        Chrono.LoadAdsPreview();
        Chrono.Load();
        Chrono.LoadAdsPreview();
        Chrono.AddTime(1);
        Chrono.LoadAdsPreview();
        Assert.Equal(new[] { 3, 1 }, new[] { LogCount("Loading video.."), LogCount("Showing in-house ad") });
    }

    [Fact]
    public void AddTimeCountsDownAndCooldownResetsViews()
    {
        StartWithRemoteAds(AdsTables(3, 5, 2, 1, 30, 100, 0, 0, 600, 0, 100));
        UnityPlayer.Frame(1f);
        Assert.Equal(2, Chrono.chrono.data.timeLeft);
        Ads.IncreaseVideoRewardView();
        UnityPlayer.Frame(1f);
        Ads.IncreaseVideoRewardView();
        // The cooldown started by the first view has counted down from 2 to 1, and the second view
        // does not restart it.
        Assert.Equal(1, Chrono.chronoTimeBetweenRewardVideo.data.timeLeft);
        UnityPlayer.Frame(1f);
        Ads.Load();
        Assert.Equal(0, Ads.currentsAdsView);
    }

    [Fact]
    public void DisabledAdsStillGiveTheReward()
    {
        StartWithRemoteAds(HeyzapOnly);
        Ads.mustShow = false;
        int got = 0;
        Ads.LoadVideoReward_GiveCurrency(new Price(30, HardCurrency), () => got++);
        Assert.Equal(new[] { 30, 1, 1 }, new[] { Balance, got, Ads.currentsAdsView });
    }
}
