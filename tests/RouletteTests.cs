/*
 * Drives the roulette's countdown, availability, notification, saved state and panel through
 * GameScene with simulated frames. The constructor subscribes a counter to the static
 * OnRouletteAvaliable event and Dispose removes it, and xUnit builds a new instance per test, so
 * each test counts only its own availability events. Helpers read the countdown, the prefs saved
 * under the bundle-id key and the roulette panel under the UI root. Several tests close one scene
 * and open another with newDevice false to check that saved waits and prizes carry over.
 */
using System;
using Newtonsoft.Json.Linq;
using UnityEngine;
using Xunit;

public class RouletteTests : IDisposable
{
    int availableEvents;
    void Count() { availableEvents++; }
    public RouletteTests() { ManagerRoulette.OnRouletteAvaliable += Count; }
    public void Dispose() { ManagerRoulette.OnRouletteAvaliable -= Count; }

    /// <summary>
    /// The roulette's saved JSON lives under this key; the unclaimed prize uses the same key with
    /// _PRIZE_NOT_CLAIMED appended.
    /// </summary>
    static string KeyPrefix => Application.bundleIdentifier + "_ManagerRoulette";
    static ManagerPlayerPrefs Prefs => ManagerPlayerPrefs.instance;
    static LocalNotificationElement Notification => LocalNotificationsManager.instance.notificacionRoulette;
    static float Left(GameScene s) => s.roulette.chronoController.data.timeLeft;
    /// <summary>
    /// Deactivating and reactivating the UI root makes its components go through disable and enable
    /// again without building a new scene.
    /// </summary>
    static void Toggle(GameScene s) { s.uiRoot.SetActive(false); s.uiRoot.SetActive(true); }
    static GameObject Panel(GameScene s)
    {
        // Only direct children of the UI root are searched; null means no panel is attached.
        foreach (Transform t in s.uiRoot.transform) if (t.gameObject.name == "pnRoulette") return t.gameObject;
        return null;
    }

    [Fact]
    public void TimeTicksOncePerElapsedSecondAndFollowsReachability()
    {
        using (GameScene s = new GameScene())
        {
            // Five frames of 0.4 s add up to 2 s, taking the one-minute wait from 60 to 58; one 3
            // s frame then takes it to 55, so a long frame counts every whole second in it.
            UnityPlayer.Frames(5, 0.4f);
            Assert.Equal(58, Left(s));
            UnityPlayer.Frame(3f);
            Assert.Equal(55, Left(s));
            // Reachability is read at each access, and carrier data counts as connected.
            Application.internetReachability = NetworkReachability.NotReachable;
            Assert.False(ManagerTime.instance.isInternetAvailable);
            Application.internetReachability = NetworkReachability.ReachableViaCarrierDataNetwork;
            Assert.True(ManagerTime.instance.isInternetAvailable);
        }
    }

    [Fact]
    public void FirstWaitInMinutesThenAvailableWithOneEvent()
    {
        using (GameScene s = new GameScene(rouletteFirstMinutes: 2))
        {
            // Two minutes give a 120 s wait: after 119 one-second frames 1 s is left and the
            // notification is still pending, with no event yet.
            UnityPlayer.Frames(119, 1f);
            Assert.False(s.roulette.isRouletteAvailable);
            Assert.True(Notification.mustShow && Notification.timeLeft == 1 && availableEvents == 0);
            // Five more frames make it available, clear the notification and fire the event
            // exactly once, not once per extra frame.
            UnityPlayer.Frames(5, 1f);
            Assert.True(s.roulette.isRouletteAvailable);
            Assert.True(!Notification.mustShow && Notification.timeLeft == 0 && availableEvents == 1);
        }
    }

    [Fact]
    public void TakeRouletteRestartsWithTheTableTime()
    {
        using (GameScene s = new GameScene(rouletteFirstMinutes: 0))
        {
            Assert.True(s.roulette.isRouletteAvailable);
            // Starting at zero minutes it is available at once; taking it restarts the wait,
            // expected here as 3 s, and the event fires again only when that runs out.
            s.roulette.TakeRoulette();
            UnityPlayer.Frame(1f);
            Assert.False(s.roulette.isRouletteAvailable);
            Assert.True(Notification.timeLeft == 3 && availableEvents == 0);
            UnityPlayer.Frames(3, 1f);
            Assert.True(s.roulette.isRouletteAvailable && availableEvents == 1);
        }
    }

    [Fact]
    public void PauseSavesTheWaitWhichGoesOnWhileClosed()
    {
        // Moves the saved tick stamp back by sec seconds, as if the app had been closed that long;
        // savedTicks is a tick count, so the TimeSpan ticks are subtracted directly.
        Action<int> back = sec =>
        {
            JObject j = JObject.Parse(Prefs.GetString(KeyPrefix, ""));
            j["savedTicks"] = (long)j["savedTicks"] - TimeSpan.FromSeconds(sec).Ticks;
            Prefs.SetString(KeyPrefix, j.ToString());
        };
        using (GameScene s = new GameScene())
        {
            UnityPlayer.Frames(10, 1f);
            UnityPlayer.Pause(true);
            // Pausing must save the remaining 50 s, which is 60 minus ten one-second frames.
            Assert.Equal(50, (float)JObject.Parse(Prefs.GetString(KeyPrefix, ""))["timeLeft"]);
            back(30);
            UnityPlayer.Pause(false);
            // Resuming takes the 30 s moved back off the saved 50, leaving about 20; the range
            // allows for real time passing during the test.
            Assert.InRange(Left(s), 19.5f, 20f);
            UnityPlayer.Pause(true);
            // Moving back 25 s is more than the roughly 20 s left, so the reloaded scene must find
            // the wait over.
            back(25);
        }
        using (GameScene s = new GameScene(false))
        {
            Assert.True(s.roulette.isRouletteAvailable);
        }
    }

    [Fact]
    public void PrizeKeptAcrossReloadsAndEmptyGivesNone()
    {
        // The prize has weight 20 and id 999, as the reloaded scene checks.
        using (GameScene s = new GameScene()) s.roulette.SetPrizeWinned(new Prize(20, 999));
        using (GameScene s = new GameScene(false))
        {
            Assert.True(s.roulette.prizeNotClaimed.id == 999 && s.roulette.prizeNotClaimed.weight == 20);
            foreach (string v in new[] { "", "{}" })
            {
                // A non-null prize is set first so that null after the reload proves
                // AutoLoad.Signal replaced it; both an empty string and an empty object must load
                // as no prize.
                s.roulette.prizeNotClaimed = new Prize();
                Prefs.SetString(KeyPrefix + "_PRIZE_NOT_CLAIMED", v);
                AutoLoad.Signal();
                Assert.Null(s.roulette.prizeNotClaimed);
            }
        }
    }

    [Fact]
    public void LaunchAddsThePanelOnceAndCloseDestroysIt()
    {
        using (GameScene s = new GameScene())
        {
            GameObject fade = GUIWdTopBar.instance.dailyRewardsButton.wdFade.gameObject;
            s.roulette.LaunchRoulette();
            GameObject p = Panel(s);
            // Launching adds the panel, marks the roulette open and shows the daily rewards fade.
            Assert.True(p != null && s.roulette.rouletteIsOpen && fade.activeSelf);
            p.SetActive(false);
            // A second launch with the panel hidden must reactivate it rather than add another
            // child.
            s.roulette.LaunchRoulette();
            Assert.True(p.activeSelf && s.uiRoot.transform.childCount == 2);
            s.roulette.CloseRoulette();
            // Closing destroys the panel, which Unity's == reports as null, and hides the fade;
            // launching again must build a new panel.
            Assert.True(p == null && Panel(s) == null && !s.roulette.rouletteIsOpen && !fade.activeSelf);
            s.roulette.LaunchRoulette();
            Assert.True(Panel(s) != null && fade.activeSelf);
        }
    }

    [Fact]
    public void OpensByItselfOnceInMainMenuWhenAvailable()
    {
        using (GameScene s = new GameScene(rouletteFirstMinutes: 0))
        {
            // The roulette is available from the start but must not open within these five frames,
            // only within the next three.
            UnityPlayer.Frames(5);
            Assert.False(s.roulette.rouletteIsOpen);
            UnityPlayer.Frames(3);
            Assert.True(s.roulette.rouletteIsOpen && Panel(s) != null);
            s.roulette.CloseRoulette();
            // After closing, re-enabling the UI root and running ten frames must not reopen it, so
            // it opens by itself only once.
            Toggle(s);
            UnityPlayer.Frames(10);
            Assert.False(s.roulette.rouletteIsOpen);
        }
    }

    [Fact]
    public void DoesNotOpenByItselfOutOfMainMenuOrWhileLocked()
    {
        using (GameScene s = new GameScene(rouletteFirstMinutes: 0))
        {
            // With gameplay as the current main scene, re-enabling the root must not open it.
            ManagerScenes.instance.currentMainScene = MainScene.GAMEPLAY;
            Toggle(s);
            UnityPlayer.Frames(10);
            Assert.False(s.roulette.rouletteIsOpen);
        }
        // A fresh scene still waits a minute, so the locked roulette must stay closed through ten
        // frames.
        using (GameScene s = new GameScene())
        {
            UnityPlayer.Frames(10);
            Assert.False(s.roulette.rouletteIsOpen);
        }
    }

    [Fact]
    public void NotificationInitialisedFromTheTable()
    {
        using (new GameScene())
        {
            // The notification must be enabled by scene setup, without any frames beyond the
            // constructor's.
            Assert.True(Notification.enable);
        }
    }
}
