/*
 * Times ad opportunities with two chronometers: one sets the interval between interstitial
 * previews, the other the cooldown after which the rewarded view count resets. LoadAdsPreview
 * checks the first chronometer, picks Heyzap or a custom ad by weighted chance or by a
 * starter-pack counter, then reloads it. AddTime ticks both chronometers, and the reward view
 * event restarts the cooldown when the first view of a window is counted.
 */
using UnityEngine;

public class ManagerAdsChronometer : Singleton<ManagerAdsChronometer>, ITimeable
{
    [SerializeField]
    public ChronometerItemsController chrono;

    public ChronometerItemsController chronoTimeBetweenRewardVideo;

    /// <summary>
    /// Counts previews while a starter-pack bundle is active; saved so it persists across sessions.
    /// </summary>
    private int timesShowed;

    public int countHeizapAds
    {
        get
        {
            return Singleton<AdsPlayerManager>.instance.percentageHeizap;
        }
    }

    public int countPurchaseAds
    {
        get
        {
            return Singleton<AdsPlayerManager>.instance.percentagePurchase;
        }
    }

    void OnEnable()
    {
        AutoLoad.OnAutoLoadSignal += Load;
        ManagerPlayerPrefs.OnStopSave += OnStopSave;
        ManagerAds.OnAdsRewardAvailable += OnAdsRewardAvailable;
    }

    void OnDisable()
    {
        AutoLoad.OnAutoLoadSignal -= Load;
        ManagerPlayerPrefs.OnStopSave -= OnStopSave;
        ManagerAds.OnAdsRewardAvailable -= OnAdsRewardAvailable;
    }

    void Start()
    {
        Load();
    }

    public void LoadAdsPreview()
    {
        if (chrono.data.isAvailable)
        {
            if ((Singleton<ManagerBundle>.instance.currentBundle != null) && Singleton<ManagerBundle>.instance.data.isStarterPack)
            {
                timesShowed++;

                // Only the third such preview forces the custom ad; later ones, once the count is
                // past 3, go back to weighted choice.
                if (timesShowed == 3)
                {
                    Singleton<ManagerAds>.instance.ShowAdVideo(ADS_TYPE_CONTROLLER.CUSTOM);
                    this.chrono.Reload();
                }
                else
                {
                    ShowVideoByProbs();
                }
                Save();
            }
            else
            {
                ShowVideoByProbs();
            }
        }
    }

    private void ShowVideoByProbs()
    {
        // Percentages serve as weights: index 0 picks Heyzap and index 1 picks a custom ad; for
        // example weights 70 and 30 choose Heyzap about 70 percent of the time.
        float[] probs = new float[2] { countHeizapAds, countPurchaseAds };
        int random = AxesRandom.RandomByFrecuency(probs);

        Singleton<ManagerAds>.instance.ShowAdVideo(random == 0 ? ADS_TYPE_CONTROLLER.HEYZAP : ADS_TYPE_CONTROLLER.CUSTOM);
        this.chrono.Reload();
    }

    public void AddTime(double timeAmount)
    {
        chrono.AddTime(1);

        // When the cooldown chronometer reports true, the rewarded view count is reset to zero.
        if (chronoTimeBetweenRewardVideo.AddTime(1))
        {
             Singleton<ManagerAds>.instance.ResetVideoRewards();
        }
    }

    // Guardar los datos actuales
    private void Save()
    {
        Singleton<ManagerPlayerPrefs>.instance.SetInt(KEY_PLAYER_PREFS + "_TIMES_SHOWED", timesShowed);
    }

    // Obtener la clave del chronometro
    string KEY_PLAYER_PREFS
    {
        get
        {
            return Application.bundleIdentifier + "_ManagerAdsChronometer_key";
        }
    }

    void OnStopSave(bool mustStopToSave)
    {
        chrono.StopSave(mustStopToSave);
        chronoTimeBetweenRewardVideo.StopSave(mustStopToSave);
    }

    // Inicializa el chrono para ser usado
    public void Load()
    {       
        // Rebuilt on each load from current economy settings, then restored from saved state under
        // this key.
        chrono = new ChronometerItemsController(KEY_PLAYER_PREFS, Singleton<AdsPlayerManager>.instance.secondsBetweenAds, Singleton<EconomyManager>.instance.adsDAO.GetTimeFirstIntersticial());
        chrono.Load(false);

        chronoTimeBetweenRewardVideo = new ChronometerItemsController(KEY_PLAYER_PREFS + "_TIME_BETWEEN_REWARD", Singleton<EconomyManager>.instance.adsDAO.VideoRewardCoolDown(), 0);
        chronoTimeBetweenRewardVideo.Load(false);

        timesShowed = Singleton<ManagerPlayerPrefs>.instance.GetInt(KEY_PLAYER_PREFS + "_TIMES_SHOWED", 0);
    }

    void OnAdsRewardAvailable()
    {
        // Only the first view of a window restarts the cooldown, so the window is timed from that
        // first view; the reset to 0 also raises the event but leaves the chronometer as it is.
        if (Singleton<ManagerAds>.instance.currentsAdsView == 1)
        {
            chronoTimeBetweenRewardVideo.Reload();
        }
    }
}
