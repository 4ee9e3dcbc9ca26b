/*
 * Tests single UI and manager components outside the full menu: each builds the objects and fields
 * a component needs, activates it, runs frames through UnityPlayer and checks the resulting
 * sprites, alphas, colours, positions, shader values or saved analytics. The constructor resets
 * the device with GameScene.NewDevice and Dispose clears the player, so objects do not leak
 * between tests. The analytics tests open consecutive GameScenes with newDevice false to read how
 * session counters change across launches and days.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class WidgetTests : IDisposable
{
    public WidgetTests() { GameScene.NewDevice(); }
    public void Dispose() { UnityPlayer.Clear(); }

    /// <summary>
    /// Creates T through GameScene.Add, naming the object after the type, then reparents it under p
    /// when one is given.
    /// </summary>
    static T Add<T>(GameObject p = null) where T : Component
    {
        T c = GameScene.Add<T>(typeof(T).Name);
        if (p != null) c.transform.parent = p.transform;
        return c;
    }

    /// <summary>
    /// Components added to an inactive object can have their fields set before activation runs
    /// their enable code.
    /// </summary>
    static GameObject Inactive() { GameObject g = new GameObject("off"); g.SetActive(false); return g; }

    [Fact]
    public void CarsGridBuildsCentresAndRefreshes()
    {
        // Car 1 is locked and the character indices are 0, 6 and 12, which reappear as car_00,
        // car_06 and car_12 in the sprite names.
        List<CarDummyInfo> cars = Enumerable.Range(0, 3).Select(i => new CarDummyInfo { dummyCarStatus = new DummyCarStatus { isUnlocked = i != 1, carInfo = new CarInfo { carProgress = new CarProgress(1, null) { characterIndex = i * 6 } } } }).ToList();
        GarageCarsManager m = Add<GarageCarsManager>();
        m.carListLogic = new CarListLogic { carList = cars };
        Add<GUIControllerMainMenu>().garageCarsManager = m;
        GUIControllerGarage g = Add<GUIControllerGarage>();
        g.centerOnChild = Add<UICenterOnChild>();
        g.selectedCarIndex = 2;
        GUIWdScrollCarElement pf = Add<GUIWdScrollCarElement>();
        GameObject p = pf.gameObject;
        pf.spCar = Add<UISprite>(p); pf.spUnlocked = Add<UISprite>(p); pf.spUnlockedFrame = Add<UISprite>(p);
        GUIWdCarsGrid grid = Add<GUIWdCarsGrid>();
        grid.gameObject.AddComponent<UIGrid>().cellWidth = 100;
        grid.wdScrollCarElementPrefab = pf.gameObject.AddComponent<UIWidget>();
        grid.scrollElements = new List<Transform>();
        UnityPlayer.Frame();
        Func<string> s = () => string.Join(",", grid.scrollElements.Select(t => t.GetComponent<GUIWdScrollCarElement>())
            .Select(e => e.spCar.spriteName + " " + e.spUnlockedFrame.spriteName + " " + e.spUnlocked.gameObject.activeSelf));
        // Locked cars get the grey frame and hide the unlocked sprite.
        Assert.Equal("car_00_won BOX_CAR True,car_06_won BOX_CAR_GREY False,car_12_won BOX_CAR True", s());
        // With a cell width of 100 the third element sits at x 200, and it is centred because
        // selectedCarIndex is 2.
        Assert.Equal(200f, grid.scrollElements[2].localPosition.x);
        Assert.Same(grid.scrollElements[2].gameObject, g.centerOnChild.centeredObject);
        // Unlocking car 1 and calling UpdateGUI must refresh that element's frame and unlocked
        // sprite.
        cars[1].dummyCarStatus.isUnlocked = true;
        grid.UpdateGUI();
        Assert.Equal("car_06_won BOX_CAR True", s().Split(',')[1]);
    }

    [Fact]
    public void LanguageButtonCyclesFlags()
    {
        ManagerPlayerSettigns ps = Add<ManagerPlayerSettigns>();
        GameObject o = Inactive();
        GUIWdLanguageButtonTutorial b = o.AddComponent<GUIWdLanguageButtonTutorial>();
        b.image = o.AddComponent<Image>();
        b.spanishFlag = new Sprite(); b.englihFlag = new Sprite();
        o.SetActive(true);
        Action<Languages, Sprite> ok = (l, f) => { Assert.Equal(l, ps.language); Assert.Same(f, b.image.sprite); };
        // Language starts at ES with the Spanish flag; each ChangeLanguage toggles between ES and
        // EN and swaps the flag with it.
        ok(Languages.ES, b.spanishFlag);
        b.ChangeLanguage();
        ok(Languages.EN, b.englihFlag);
        b.ChangeLanguage();
        ok(Languages.ES, b.spanishFlag);
    }

    [Fact]
    public void AlphaOnParentDimsWhileEnabled()
    {
        GameObject o = Inactive();
        UIWidget w = Add<UIWidget>();
        o.AddComponent<AlphaOnParent>().wdAlpha = w;
        o.SetActive(true);
        // The target widget is dimmed to 0.5 while the component is enabled and restored to 1 on
        // disable.
        Assert.Equal(0.5f, w.alpha);
        o.SetActive(false);
        Assert.Equal(1f, w.alpha);
    }

    [Fact]
    public void FadeDriveButtonBlocksWhileEnabled()
    {
        GUIUtils u = Add<GUIUtils>();
        GameObject o = Inactive();
        FadeDriveButton f = o.AddComponent<FadeDriveButton>();
        f.collider = o.AddComponent<BoxCollider2D>();
        f.spDegraded = Add<UISprite>(); f.spShadow = Add<UISprite>();
        f.lbDrive = Add<UILabel>(); f.icCircle = Add<UILabel>(); f.icWheel = Add<UILabel>();
        o.SetActive(true);
        // While enabled, the collider is off, the gradient sprite turns black, the wheel icon is
        // half transparent and the shadow is hidden.
        Assert.False(f.collider.enabled);
        Assert.Equal(u.Negro, f.spDegraded.color);
        Assert.Equal(0.5f, f.icWheel.alpha);
        Assert.Equal(0f, f.spShadow.alpha);
        o.SetActive(false);
        // Disabling turns the collider back on and restores the label colour, the shadow colour
        // and its full alpha.
        Assert.True(f.collider.enabled);
        Assert.Equal(u.Negro, f.lbDrive.color);
        Assert.Equal(u.VerdeAguaClaro, f.spShadow.color);
        Assert.Equal(1f, f.spShadow.alpha);
    }

    [Fact]
    public void AutoHideFadesWhilePaused()
    {
        GameObject o = Inactive();
        UIWidget w = o.AddComponent<UIWidget>();
        AutoHide h = o.AddComponent<AutoHide>();
        h.time = 2;
        h.tweenAlpha = o.AddComponent<TweenAlpha>();
        h.tweenAlpha.from = 0;
        // With time scale 0 the 2 s wait must still pass: after 1.5 s alpha is still 1, after 2.5
        // s it is at the tween's from value 0.
        Time.timeScale = 0;
        o.SetActive(true);
        UnityPlayer.Frame(1.5f);
        Assert.Equal(1f, w.alpha);
        UnityPlayer.Frame(1f);
        Assert.Equal(0f, w.alpha);
    }

    [Fact]
    public void DayNightFollowsSineOfTime()
    {
        Add<DayNightController>();
        // Precision 3 compares to three decimals; frames add up, so the second call checks the
        // value after 0.3 s in all.
        Action<float, float> ok = (t, v) => { UnityPlayer.Frame(t); Assert.Equal(v, Shader.GetGlobalFloat("_DayNight"), 3); };
        ok(0.1f, 0.9207f);
        ok(0.2f, 0.5706f);
    }

    [Fact]
    public void Configure2DButtonsPlacesAndThrowsOnMissing()
    {
        Configure2DButtons c = Add<Configure2DButtons>();
        // Each button's local position is its part's position minus the configurer's y of 5, e.g.
        // the part at (1,0,0) gives (1,-5,0).
        c.transform.position = new Vector3(0, 5, 0);
        string[] a = { "WindScreenPosition", "WheelCoverPosition", "BodyPosition" }, b = { "wdWindScreenButton", "wdWheelCoverButton", "wdCarBodyButton" };
        List<FollowTransform> f = new List<FollowTransform>();
        for (int i = 0; i < 3; i++)
        {
            // These objects get the names Configure is expected to find.
            LookAtCarPosition l = GameScene.Add<LookAtCarPosition>(a[i]);
            l.carPosition = new GameObject("part").transform;
            l.carPosition.position = new Vector3(i + 1, 0, 0);
            f.Add(GameScene.Add<FollowTransform>(b[i]));
            f[i].target = l.transform;
        }
        c.Configure();
        for (int i = 0; i < 3; i++) Assert.Equal(new Vector3(i + 1, -5, 0), f[i].transform.localPosition);
        // With one of the named objects inactive, Configure is expected to throw
        // NullReferenceException.
        GameObject.Find(a[2]).SetActive(false);
        Assert.Throws<NullReferenceException>(() => c.Configure());
    }

    [Fact]
    public void CampaignTrackingNeedsASource()
    {
        using (new GameScene())
        {
            List<string> log = new List<string>();
            // Only attribution messages are kept, so other logging from the scene does not affect
            // the comparison.
            Application.LogCallback h = (m, s, t) => { if (m.Contains("Atributtion")) log.Add(m); };
            Application.logMessageReceived += h;
            GameObject o = Add<CampaignTracking>().gameObject;
            // Single quotes become double quotes to form valid JSON; only the payload with a
            // non-empty source may log, so an empty or missing source must log nothing.
            foreach (string j in new[] { "{'source':'google','medium':'cpc'}", "{'source':''}", "{'medium':'cpc'}" }) o.SendMessage("campaignTrackingRequestCallbackInternal", j.Replace('\'', '"'));
            Application.logMessageReceived -= h;
            Assert.Equal(new[] { "ManagerAnalitycs: Atributtion source: google" }, log);
        }
    }

    /// <summary>
    /// Dates use the same yyyy-MM-dd form as lastDayPlayed, relative to today.
    /// </summary>
    static string Day(int d) { return DateTime.Today.AddDays(d).ToString("yyyy-MM-dd"); }

    static string Session(bool fresh)
    {
        using (new GameScene(fresh))
        {
            _ManagerAnalitycs d = ManagerAnalitycs.instance.data;
            // One launch's counters in the order session, daily session, consecutive days, last
            // day played.
            return d.sessionNumber + " " + d.dailySessionNumber + " " + d.consecutiveDaysPlaying + " " + d.lastDayPlayed;
        }
    }

    static string After(string day)
    {
        // Saves counters of 5, 4 and 3 with the given last day in one scene, so the next launch
        // reads them.
        using (new GameScene()) ManagerPlayerPrefs.instance.SetString(Application.bundleIdentifier + "_ManagerAnalitycs", JsonUtility.ToJson(new _ManagerAnalitycs { sessionNumber = 5, dailySessionNumber = 4, consecutiveDaysPlaying = 3, lastDayPlayed = day }));
        return Session(false);
    }

    [Fact]
    public void AnalyticsCountsSessions()
    {
        // The first launch counts 1 of everything; a second launch the same day raises session and
        // daily counts but not the day streak.
        Assert.Equal("1 1 1 " + Day(0), Session(true));
        Assert.Equal("2 2 1 " + Day(0), Session(false));
    }

    [Fact]
    public void AnalyticsCountsConsecutiveDays()
    {
        // Same day: daily count goes 4 to 5 and the streak stays 3; yesterday: daily resets to 1
        // and the streak becomes 4; two days ago: the streak restarts at 1.
        Assert.Equal("6 5 3 " + Day(0), After(Day(0)));
        Assert.Equal("6 1 4 " + Day(0), After(Day(-1)));
        Assert.Equal("6 1 1 " + Day(0), After(Day(-2)));
    }

    [Fact]
    public void AditiveSceneNamedByKind()
    {
        // The scene's name is the enum member's name.
        Assert.Equal("WORKSHOP", new AditiveScene(AdvScene.WORKSHOP).name);
    }
}
