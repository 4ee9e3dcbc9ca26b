/*
 * Runs a timed roulette reward. Load builds a ChronometerItemsController from the rouletteDAO
 * interval and a first-time delay in seconds, then restores any unclaimed prize saved as JSON
 * under a key derived from the bundle identifier. Load runs from Start and again on each AutoLoad
 * signal. AddTime advances the chronometer, raises OnRouletteAvaliable and updates the roulette
 * notification. When the UI root comes up in the main menu, the panel opens automatically once per
 * session.
 */
using UnityEngine;
using System;

public class ManagerRoulette: Singleton<ManagerRoulette>, ITimeable
{
    #region PROPERTIES
    public int minutesFirstTime;
    public ChronometerItemsController chronoController;
    public Prize prizeNotClaimed;

    [Header("PANEL RULETA A INSTANCIAR")]
    public GameObject pnRoulette;
    GameObject pnRouletteDummy;

    public delegate void RouletteAvaliableCallBack();
    public static event RouletteAvaliableCallBack OnRouletteAvaliable;

    [HideInInspector]
    public bool isPlayerProgressOpened;
    [HideInInspector]
    public bool closingPlayerProgress;

    MainScene mainScene;

    bool isFirstGameOpened;

    public bool rouletteIsOpen;

    /// <summary>
    /// The chronometer is keyed on this prefix, and the prize is stored under the same prefix plus
    /// a suffix.
    /// </summary>
    private string KEY_PLAYER_PREFS
    {
        get
        {
            return Application.bundleIdentifier + "_ManagerRoulette";
        }
    }

    /// <summary>
    /// Reads the controller that Load creates, so it depends on Load having run.
    /// </summary>
    public bool isRouletteAvailable
    {
        get
        {
            return chronoController.data.isAvailable;
        }
    }
    #endregion

    #region UNITY_CALLS
    void OnEnable()
    {
        AutoLoad.OnAutoLoadSignal += Load;

        ManagerPlayerPrefs.OnStopSave += OnStopSave;

        UIRootController.OnUIRootEnable += OnFinishedLoading;
    }

    void OnDisable()
    {
        AutoLoad.OnAutoLoadSignal -= Load;

        ManagerPlayerPrefs.OnStopSave -= OnStopSave;

        UIRootController.OnUIRootEnable -= OnFinishedLoading;
    }

    void Start()
    {
        Load();
    }
    #endregion

    #region LOADING AND SAVING
    private void Save()
    {
        Singleton<ManagerPlayerPrefs>.instance.SetString(KEY_PLAYER_PREFS + "_PRIZE_NOT_CLAIMED", JsonUtility.ToJson(prizeNotClaimed));
    }
    void OnStopSave(bool mustStopToSave)
    {
        chronoController.StopSave(mustStopToSave);
    }

    void Load()
    {
        // Each Load replaces the controller. The first-time delay is converted to seconds; for
        // example, 5 minutes becomes 300.
        chronoController = new ChronometerItemsController(KEY_PLAYER_PREFS, Singleton<EconomyManager>.instance.rouletteDAO.GetTimeBetweenItems(), minutesFirstTime * 60);
        chronoController.Load(false);

        string savedPrize = Singleton<ManagerPlayerPrefs>.instance.GetString(KEY_PLAYER_PREFS + "_PRIZE_NOT_CLAIMED", string.Empty);
        // An empty string and "{}" both count as no stored prize and leave the field null.
        if (savedPrize != string.Empty && savedPrize != "{}")
        {
            try
            {
                // FromJsonOverwrite fills an existing object: the inspector's instance, or a new
                // one after a load that found no prize.
                prizeNotClaimed = prizeNotClaimed ?? new Prize();
                JsonUtility.FromJsonOverwrite(savedPrize, prizeNotClaimed);
            }
            catch (Exception e)
            {
                // A prize that fails to parse is dropped rather than kept half-filled.
                Logger.LogWarning("PrizeNotClaimed Roulette", "Elemento mal parseado en Load: " + e.Message);
                prizeNotClaimed = null;
            }
        }
        else
        {
            prizeNotClaimed = null;
        }

    }

    public void SetPrizeWinned(Prize prizeNotClaimed)
    {
        this.prizeNotClaimed = prizeNotClaimed;
        Save();
    }


    public void AddTime(double timeAmount)
    {
        // The event fires only when AddTime returns true and someone has subscribed, but the
        // notification is refreshed on every call. It is shown only while the roulette is
        // unavailable.
        if (chronoController.AddTime(timeAmount) && OnRouletteAvaliable != null)
        {
            OnRouletteAvaliable();
        }
        Singleton<LocalNotificationsManager>.instance.notificacionRoulette.timeLeft = chronoController.data.timeLeft;
        Singleton<LocalNotificationsManager>.instance.notificacionRoulette.mustShow = !chronoController.data.isAvailable;
    }

    public void TakeRoulette()
    {
        chronoController.Reload();
    }

    #endregion

    #region GAMEOPENED

    void OnFinishedLoading()
    {
        mainScene = Singleton<ManagerScenes>.instance.GetCurrentMainScene();


        // Only the coroutine sets isFirstGameOpened. Leaving the main menu within the 0.25 s delay
        // stops it, so the auto-open is tried again on the next UI enable.
        if (!isFirstGameOpened)
        {
            switch (mainScene)
            {
                case MainScene.MAIN_MENU: StartCoroutine(ShowRouletteCoroutine()); break;
                default: StopAllCoroutines(); break;
            }
        
        }
    }

    System.Collections.IEnumerator ShowRouletteCoroutine()
    {
        yield return new WaitForSeconds(0.25f);

        // The conditions are checked again after the delay, because the scene or the chronometer
        // may have changed in the meantime.
        if (!isFirstGameOpened && chronoController.data.isAvailable && mainScene == MainScene.MAIN_MENU)
            LaunchRoulette();
        isFirstGameOpened = true;
    }

    public void LaunchRoulette()
    {
        
        // CloseRoulette destroys the instance, and Unity's null check then reports it as null, so
        // the next launch instantiates a fresh panel.
        if (pnRouletteDummy == null)
        {
            pnRouletteDummy = NGUITools.AddChild(UIRootController.currentUIRoot, pnRoulette);
        }
        else
        {
            pnRouletteDummy.SetActive(true);
        }

        rouletteIsOpen = true;

        // The fade on the daily rewards button stays visible while the roulette is open and is
        // hidden again by CloseRoulette.
        NGUITools.SetActive(GUIWdTopBar.instance.dailyRewardsButton.wdFade.gameObject, true);
    }

    public void CloseRoulette()
    {
        UnityEngine.Object.Destroy(pnRouletteDummy);

        rouletteIsOpen = false;
        NGUITools.SetActive(GUIWdTopBar.instance.dailyRewardsButton.wdFade.gameObject, false);
    }
    #endregion
}
