/// <summary>
/// Admin my view ads
/// </summary>
using UnityEngine;

public class ManagerAds : Singleton<ManagerAds>
{
    /// <summary>
    /// Price stored by LoadVideoReward_GiveCurrency and paid out later by GiveCurrencyAds.
    /// </summary>
    private Price lastPrice;

    public delegate void AdsRewardAvailableCallBack();
    /// <summary>
    /// Raised whenever the rewarded view count changes; ManagerAdsChronometer listens to start its
    /// cooldown.
    /// </summary>
    public static AdsRewardAvailableCallBack OnAdsRewardAvailable = null;

    private HeyzapController heyzapController;
    private CustomAdsController customAdsController;
    public GameObject pnInterstitialPurchase;

    [HideInInspector]
    public GameObject goAdsFadeInstance;
    public GameObject pnAdsFade;

    [Header("Limits Ads/Hour")]
    public GameObject pnNoAdsAvailable;
    private string TAG = "ManagerAds";

    public int LIMIT_REWARDS_ADS_AVAILABLES = 20;
    /// <summary>
    /// When false, banners and interstitials are skipped and reward callbacks run at once without
    /// any video.
    /// </summary>
    public bool mustShow = true;
    [HideInInspector]
    public int currentsAdsView = 0;
    /// <summary>
    /// Set to the intended banner visibility; the banner loaded listener hides the banner when this
    /// is false, and Update checks the banner height only while it is true.
    /// </summary>
    public bool showBanner = false;
    private DoSomethingOnCloseAds doSomethingOnCloseAds = null;
    internal static bool debugFlagToShowAds = false;
    bool bannerTooHighReported = false;

    GameObject currentUIRoot
    {
        get
        {
            return UIRoot.list[0].GetComponentInChildren<UICamera>().gameObject;
        }
    }

    void OnEnable()
    {
        // Auto-load signals reload the limit and the saved view count.
        AutoLoad.OnAutoLoadSignal += Load;
    }

    void OnDisable()
    {
        AutoLoad.OnAutoLoadSignal -= Load;
    }

    

    void Start()
    {

        showBanner = false;
        // Load runs before the controller is created so the limit and count are ready when ads
        // start.
        Load();
        heyzapController = new HeyzapController();
        customAdsController = new CustomAdsController(pnInterstitialPurchase);

        heyzapController.Init();
    }

    public void ShowAdBanner()
    {
        if (mustShow)
        {
            showBanner = true;
            heyzapController.LoadAdBanner();
        }
    }

    public void HideAdBanner()
    {
        if (mustShow)
        {
            showBanner = false;
            heyzapController.HideAdBanner();
        }
    }

    public void ShowAdVideo(ADS_TYPE_CONTROLLER adsType)
    {
        if (!mustShow) { return; }

        switch (adsType)
        {
            case ADS_TYPE_CONTROLLER.HEYZAP:
                heyzapController.LoadAdVideo();
                break;
            case ADS_TYPE_CONTROLLER.CUSTOM:
                // Custom ads need internet; offline, nothing is shown and no Heyzap ad is used as
                // a substitute.
                if (!Singleton<ManagerTime>.instance.isInternetAvailable)
                {
                    return;
                }

                // Without a current bundle to promote, the custom slot falls back to a Heyzap
                // interstitial.
                if (Singleton<ManagerBundle>.instance.currentBundle != null)
                {
                    customAdsController.LoadAdVideo();
                }
                else
                {
                    heyzapController.LoadAdVideo();
                }
                break;
        }
    }

    public void ShowRewardVideo(ADS_TYPE_CONTROLLER adsType, DoSomethingOnCloseAds doSomethingOnClose)
    {
        if (!mustShow)
        {
            // With ads disabled the reward callback runs right away, so the player still receives
            // the reward.
            if (doSomethingOnClose != null)
            {
                doSomethingOnClose();
            }
            return;
        }

        switch (adsType)
        {
            case ADS_TYPE_CONTROLLER.HEYZAP:
                heyzapController.LoadAdVideoWithPostProcess(doSomethingOnClose);
                break;
            case ADS_TYPE_CONTROLLER.CUSTOM:
                customAdsController.LoadAdVideoWithPostProcess(doSomethingOnClose);
                // Restarts the interstitial chronometer after a custom rewarded request.
                Singleton<ManagerAdsChronometer>.instance.chrono.Reload();
                break;
        }
    }

    public void LoadVideoReward(DoSomethingOnCloseAds doSomethingOnCloseAds)
    {
        ShowRewardVideo(ADS_TYPE_CONTROLLER.HEYZAP, doSomethingOnCloseAds);
    }

    public bool CanWathcVideoReward(bool needLimit = false)
    {
        if (needLimit)
        {
            // With the limit, for example 20 views against a limit of 20 gives false even if an ad
            // is cached.
            return currentsAdsView < LIMIT_REWARDS_ADS_AVAILABLES && heyzapController.IsVideoRewardAvailable();
        }
        else
        {
            return heyzapController.IsVideoRewardAvailable();
        }
    }

    public void LoadVideoReward_GiveCurrency(Price price, DoSomethingOnCloseAds doSomethingOnCloseAds)
    {
        this.doSomethingOnCloseAds = doSomethingOnCloseAds;
        lastPrice = price;
        if (!mustShow)
        {
            GiveCurrencyAds();
            return;
        }

        if (CanWathcVideoReward())
        {
            // GiveCurrencyAds is passed as the callback so the price stored above is paid and the
            // caller's callback runs after it.
            ShowRewardVideo(ADS_TYPE_CONTROLLER.HEYZAP, new DoSomethingOnCloseAds(GiveCurrencyAds));
        }

        // The analytics event is sent whether or not a video was available to show.
        Singleton<ManagerAnalitycs>.instance.IncentivedVideoPlayed(Analitycs_INCENTIVE_VIDEO_TYPE.CREDIT_STORE_VIDEO_REWARD, price.amount);
    }

    public void IncreaseVideoRewardView()
    {
        currentsAdsView++;
        if (OnAdsRewardAvailable != null)
        {
            OnAdsRewardAvailable();
        }

        // The count is saved on every increment so it survives restarts.
        Save();
    }

    public void ResetVideoRewards()
    {
        currentsAdsView = 0;

        Save();

        if (OnAdsRewardAvailable != null)
        {
            OnAdsRewardAvailable();
        }
    }

    #region PreferencesManager
    string KEY_PLAYER_PREFS
    {
        get
        {
            // Key is scoped by bundle identifier so different builds keep separate counts.
            return Application.bundleIdentifier + "_ManagerAds_key";
        }
    }

    // Guardar los datos actuales
    public void Save()
    {
        Singleton<ManagerPlayerPrefs>.instance.SetString(KEY_PLAYER_PREFS, currentsAdsView + "");
    }

    public void Load()
    {
        LIMIT_REWARDS_ADS_AVAILABLES = Singleton<EconomyManager>.instance.adsDAO.MaxVideoRewardsAvailable();
        // A missing value reads as "0"; unparsable text also resets the count to 0.
        if (!int.TryParse(Singleton<ManagerPlayerPrefs>.instance.GetString(KEY_PLAYER_PREFS, "0"), out currentsAdsView))
        {
            currentsAdsView = 0;
        }
    }
    #endregion

    Rect boundsBanner = new Rect();

    void Update()
    {
        if (showBanner)
        {
            Heyzap.HZBannerAd.GetCurrentBannerDimensions(ref boundsBanner);

            // Banner height as a percentage of screen height; for example 150 px on a 1080 px
            // screen is about 13.9 percent, above 12.5, so the banner is hidden, while 100 px is
            // about 9.3 percent and stays.
            if ((boundsBanner.size.y * 100) / Screen.height > 12.5f)
            {
                // The oversized banner is reported to analytics only once per ManagerAds instance,
                // though it is hidden each time.
                if (!bannerTooHighReported)
                {
                    Singleton<ManagerAnalitycs>.instance.BannerTooHigh((boundsBanner.size.y * 100) / Screen.height);
                    bannerTooHighReported = true;
                }
                HideAdBanner();
            }
        }
    }

    public void GiveCurrencyAds()
    {
        // Counts the view and pays lastPrice before running the caller's callback.
        IncreaseVideoRewardView();
        Singleton<ManagerBilling>.instance.Give(lastPrice);
        if (doSomethingOnCloseAds != null)
        {
            doSomethingOnCloseAds();
        }
    }
}
