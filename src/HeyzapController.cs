/*
 * Wraps the Heyzap SDK behind the IAds interface, covering banners, interstitial videos and
 * incentivized (rewarded) videos. Init starts the SDK, registers one display listener per ad kind
 * plus a mediation listener, then prefetches both video kinds. Show requests either display at
 * once when an ad is cached or start a fetch, leaving the caller to retry later. Rewarded flows
 * share state across calls: the last reward callback, a flag that blocks overlapping shows, and
 * two flags that CheckReward uses to detect an incomplete result followed by playback.
 */
using UnityEngine;
using Heyzap;

public class HeyzapController : IAds
{
    private const string HEYZAP_PUBLISHER_ID = "YOUR_HEYZAP_PUBLISHER_ID";
    private string TAG = "HeyzapController";
    /// <summary>
    /// Reward callback of the most recent rewarded request; run on a complete result, or on hide
    /// after CheckReward's incomplete-then-audio sequence.
    /// </summary>
    public DoSomethingOnCloseAds lastDoSomethingOnCloseAds;
    /// <summary>
    /// Set after a rewarded show is requested and cleared by the show, hide, failed, complete and
    /// incomplete events; while set, LoadAdVideoWithPostProcess refuses to show again.
    /// </summary>
    private bool securityFlag = false;
    private bool incompleteReceived = false;
    private bool audioStartReceived = false;

    public static event AdsFailed OnAdsFailed;

    public void Init()
    {
        // The SDK must be started before any listener is set or any fetch is made.
        HeyzapAds.Start(HEYZAP_PUBLISHER_ID, HeyzapAds.FLAG_NO_OPTIONS);
        if (Debug.isDebugBuild)
        {
            HeyzapAds.ShowMediationTestSuite();
        }
        EventsSubscriptionsForAdVideos();
        EventSubscriptionsForRewards();
        EventSubscriptionsForBanner();
        EventSubscriptionsMediation();
        // Prefetching here lets the first IsAvailable check succeed without waiting for a fetch.
        HZIncentivizedAd.Fetch();
        HZInterstitialAd.Fetch();
    }

    public void LoadAdBanner()
    {
        // Banners appear only when the player profile allows them, unless the debug flag forces
        // ads on.
        if (Singleton<AdsPlayerManager>.instance.haveBanners || ManagerAds.debugFlagToShowAds)
        {
            Logger.Log(TAG, "Loading banner..");
            HZBannerAd.ShowWithOptions(new HZBannerShowOptions { Position = "bottom" } );
        }
        else
        {
            Logger.Log(TAG, "User don't have banner");
        }
    }

    public void ShowAdBanner()
    {
        LoadAdBanner();
    }

    public void HideAdBanner()
    {
        Logger.Log(TAG, "Hiding banner..");
        HZBannerAd.Hide();
    }

    public void LoadAdVideo()
    {
        if (Singleton<AdsPlayerManager>.instance.haveIntersticialAds || ManagerAds.debugFlagToShowAds)
        {
            Logger.Log(TAG, "Loading video..");
            // With no cached interstitial this call only fetches, so the ad is not shown on this
            // call even after the fetch finishes.
            if (!HZInterstitialAd.IsAvailable())
            {
                Logger.Log(TAG, "Fetching video..");
                HZInterstitialAd.Fetch();
            }
            else
            {
                ShowAdVideo();
            }
        }
    }

    public void ShowAdVideo()
    {
        Logger.Log(TAG, "Showing video..");
        HZInterstitialAd.Show();
    }

    public void LoadAdVideoWithPostProcess(DoSomethingOnCloseAds doSomethingOnCloseAds)
    {
        Logger.Log(TAG, "Loading incentive video..");
        // The callback is stored before the availability check, so a later Show or a complete
        // event still has it even if this call only fetches.
        lastDoSomethingOnCloseAds = doSomethingOnCloseAds;
        if (!HZIncentivizedAd.IsAvailable())
        {
            Logger.Log(TAG, "HZIncentivizedAd not available ... fetching incentive video..");
            HZIncentivizedAd.Fetch();
        }
        else
        {
            // For example, a second tap before the SDK reports show finds the flag set and only
            // logs an error, so no second rewarded ad is queued.
            if (!securityFlag)
            {
                ShowAdVideoWithPostProcess(doSomethingOnCloseAds);
                securityFlag = true;
            }
            else
            {
                Logger.LogError(TAG, "HZIncentivicedAd available but bloqued");
            }
        }
    }

    public void ShowAdVideoWithPostProcess(DoSomethingOnCloseAds doSomethingOnCloseAds)
    {
        Logger.Log(TAG, "Showing incentive video..");
        lastDoSomethingOnCloseAds = doSomethingOnCloseAds;
        HZIncentivizedAd.Show();
    }

    public bool IsVideoAvailable()
    {
        return HZInterstitialAd.IsAvailable();
    }

    public bool IsVideoRewardAvailable()
    {
        return HZIncentivizedAd.IsAvailable();
    }

    private void EventsSubscriptionsForAdVideos()
    {
        HZInterstitialAd.AdDisplayListener listener = delegate (string adState, string adTag)
        {
            if (adState.Equals("show"))
            {
                
            }

            if (adState.Equals("hide"))
            {
                // After an interstitial closes, the next one is fetched so a later LoadAdVideo can
                // show without a fetch-only call.
                HZInterstitialAd.Fetch();
            }

            if (adState.Equals("click"))
            {
               
            }

            if (adState.Equals("failed"))
            {
            }

            if (adState.Equals("available"))
            {
            }

            if (adState.Equals("fetch_failed"))
            {
                HZInterstitialAd.Fetch();
            }

            if (adState.Equals("audio_starting"))
            {
            }

            if (adState.Equals("audio_finished"))
            {
            }
        };
        HZInterstitialAd.SetDisplayListener(listener);
    }

    private void EventSubscriptionsForRewards()
    {
        HZIncentivizedAd.AdDisplayListener listener = delegate (string adState, string adTag)
        {
            if (adState.Equals("show"))
            {
                securityFlag = false;
            }
            else if (adState.Equals("hide"))
            {
                Logger.Log(TAG, "hide");

                // Step 2 of CheckReward: if an incomplete result was followed by audio starting,
                // the player is rewarded on hide.
                this.CheckReward(2);

                securityFlag = false;
                
                // When the credit store screen is open, its reward animation is played after the
                // ad closes.
                GUIWdCreditStoreController creditStoreController = GameObject.FindObjectOfType<GUIWdCreditStoreController>();
                if (creditStoreController)
                {
                    creditStoreController.RewardAnimation();
                }
            }
            else if (adState.Equals("click"))
            {
            }
            else if (adState.Equals("failed"))
            {
                Logger.Log(TAG, "failed");
                // Notifies OnAdsFailed subscribers so the UI can react to a failed show.
                LaunchAdsFailed();
                securityFlag = false;
            }
            else if (adState.Equals("available"))
            {
                Logger.Log(TAG, "available");
                
                // A newly cached rewarded ad causes the economy manager to refresh its ads data.
                Singleton<EconomyManager>.instance.InitAdsData();
            }
            else if (adState.Equals("fetch_failed"))
            {
                Logger.Log(TAG, "fetch_failed");
                HZIncentivizedAd.Fetch();
            }
            else if (adState.Equals("incentivized_result_complete"))
            {
                Logger.Log(TAG, "incentivized_result_complete");
                if (lastDoSomethingOnCloseAds != null)
                {
                    // Runs the stored reward callback; the chronometer reload restarts the
                    // interval before the next interstitial preview.
                    lastDoSomethingOnCloseAds();
                }
                securityFlag = false;
                Singleton<ManagerAdsChronometer>.instance.chrono.Reload();
                HZIncentivizedAd.Fetch();
            }
            else if (adState.Equals("incentivized_result_incomplete"))
            {
                Logger.Log(TAG, "incentivized_result_incomplete");

                // Step 0 of CheckReward: remembers the incomplete result, which may turn into a
                // reward if audio then starts and the ad is hidden.
                this.CheckReward(0);

                LaunchAdsFailed();
                securityFlag = false;
                HZIncentivizedAd.Fetch();
            }
            else if (adState.Equals("audio_starting"))
            {
                // Step 1 of CheckReward advances only if an incomplete result came just before
                // this event.
                this.CheckReward(1);

                Logger.Log(TAG, "audio_starting");
            }
            else
            {
                Logger.Log(TAG, adState);
            }
        };
        HZIncentivizedAd.SetDisplayListener(listener);
    }

    private void EventSubscriptionsForBanner()
    {
        HZBannerAd.AdDisplayListener listener = delegate (string adState, string adTag)
        {
            if (adState.Equals("click"))
            {
                Debug.Log("Banner Clicked");
            }
            
            if (adState.Equals("error"))
            {
                Debug.Log("Banner Failed");
            }

            if (adState.Equals("loaded"))
            {
                Logger.Log("Banner Available");
                if(!Singleton<ManagerAds>.instance.showBanner)
                {
                    HideAdBanner();
                }
            }
        };
        HZBannerAd.SetDisplayListener(listener);
    }

    private void EventSubscriptionsMediation()
    {
        HeyzapAds.NetworkCallbackListener networkListener = delegate (string network, string callback)
        {
            // Only show callbacks are logged; other mediation callbacks are ignored.
            if (callback.Equals("show"))
			{
				Debug.Log ("The network: " + network + " showed an ad");
			}
		};

		HeyzapAds.SetNetworkCallbackListener(networkListener);
    }

    //MARK: - HELPER

    public static void LaunchAdsFailed()
    {
        if (OnAdsFailed != null)
        {
            OnAdsFailed();
        }
    }

    /// <summary>
    /// Small state machine over rewarded events: 0 = incomplete result, 1 = audio starting, 2 =
    /// hide. The reward is granted only for the exact order 0, 1, 2. For example incomplete →
    /// audio_starting → hide runs the callback, logs analytics and refetches, while incomplete →
    /// hide only clears the flags.
    /// </summary>
    private void CheckReward(int value)
    {
        switch (value)
        {
            case 0:
                incompleteReceived = true;
                audioStartReceived = false;
                Logger.Log(TAG, "CheckReward for possible cache Ad Fail - Step 0 - incentivized_result_incomplete");
                break;
            case 1:
                // Audio starting without a prior incomplete result leaves both flags unchanged.
                if (incompleteReceived)
                {
                    audioStartReceived = true;
                    incompleteReceived = false;
                    Logger.Log(TAG, "CheckReward for possible cache Ad Fail - Step 1 - audio_starting");
                }
                break;
            case 2:
                if (audioStartReceived)
                {
                    Logger.Log(TAG, "CheckReward for possible cache Ad Fail - Step 2 - Hide");

                    if (lastDoSomethingOnCloseAds != null)
                    {
                        lastDoSomethingOnCloseAds();
                        Logger.Log(TAG, "IncentivizedAd in cache FAILED but was rewarded");
                        Singleton<ManagerAnalitycs>.instance.IncompleteAdRewarded();
                    }

                    securityFlag = false;
                    HZIncentivizedAd.Fetch();
                }

                // Every hide clears both flags, so the sequence has to start again from step 0.
                incompleteReceived = false;
                audioStartReceived = false;
                break;
        }
    }
}
