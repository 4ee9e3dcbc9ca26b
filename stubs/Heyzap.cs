// Stand-in for the Heyzap ad SDK: no network and no ads. It keeps whether an ad is fetched and raises the
// listener events the SDK would raise, one frame later, from a hidden object of the scene. A test may play
// the SDK's part: set the remote data or the banner's size, or raise an event itself.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace Heyzap
{
    public static class HeyzapAds
    {
        public const int FLAG_NO_OPTIONS = 0;
        public delegate void NetworkCallbackListener(string network, string callback);
        private static NetworkCallbackListener networkListener;

        /// <summary>The JSON the publisher set on the SDK's dashboard.</summary>
        public static string remoteData = "{}";

        public static void Start(string publisherId, int options)
        {
            HZIncentivizedAd.Reset();
            HZInterstitialAd.Reset();
            HZBannerAd.Reset();
        }

        public static void ShowMediationTestSuite() { Debug.Log("Heyzap: mediation test suite"); }
        public static string GetRemoteData() { return remoteData; }
        public static void SetNetworkCallbackListener(NetworkCallbackListener listener) { networkListener = listener; }

        internal static void NetworkShowed()
        {
            if (networkListener != null) networkListener("stand-in", "show");
        }
    }

    /// <summary>What each kind of ad shares: its listener, a fetch that makes it available, a show.</summary>
    public class HZAd<TAd>
    {
        public delegate void AdDisplayListener(string adState, string adTag);
        private static AdDisplayListener listener;
        private static bool available;

        internal static void Reset() { available = false; }
        public static void SetDisplayListener(AdDisplayListener adListener) { listener = adListener; }
        public static bool IsAvailable() { return available; }

        public static void Fetch()
        {
            SdkEvents.Later(() =>
            {
                available = true;
                Raise("available");
            });
        }

        /// <summary>Hands the listener an event, as the SDK does.</summary>
        public static void Raise(string adState)
        {
            if (listener != null) listener(adState, "default");
        }

        protected static void ShowAd(params string[] events)
        {
            bool wasAvailable = available;
            available = false;
            SdkEvents.Later(() =>
            {
                if (!wasAvailable)
                {
                    Raise("failed");
                    return;
                }
                HeyzapAds.NetworkShowed();
                foreach (string adState in events) Raise(adState);
            });
        }
    }

    public class HZIncentivizedAd : HZAd<HZIncentivizedAd>
    {
        public static void Show() { ShowAd("show", "audio_starting", "audio_finished", "incentivized_result_complete", "hide"); }
    }

    public class HZInterstitialAd : HZAd<HZInterstitialAd>
    {
        public static void Show() { ShowAd("show", "hide"); }
    }

    public class HZBannerShowOptions
    {
        public string Position;
    }

    public class HZBannerAd : HZAd<HZBannerAd>
    {
        private static bool showing;

        /// <summary>The size the network's banner takes on the screen.</summary>
        public static Rect dimensions = new Rect(0, 0, 320, 50);

        internal static new void Reset() { showing = false; }

        public static void ShowWithOptions(HZBannerShowOptions options)
        {
            showing = true;
            SdkEvents.Later(() => Raise("loaded"));
        }

        public static void Hide() { showing = false; }

        public static void GetCurrentBannerDimensions(ref Rect banner)
        {
            banner = showing ? dimensions : new Rect();
        }
    }

    /// <summary>The object through which the native SDK reaches the scene; it hands on the events on the next frame.</summary>
    internal class SdkEvents : MonoBehaviour
    {
        private static SdkEvents current;
        private static readonly Queue<Action> pending = new Queue<Action>();

        internal static void Later(Action sdkEvent)
        {
            if (current == null)
            {
                pending.Clear();
                current = new GameObject("HeyzapEvents").AddComponent<SdkEvents>();
            }
            pending.Enqueue(sdkEvent);
        }

        void Update()
        {
            for (int count = pending.Count; count > 0; count--) pending.Dequeue()();
        }
    }
}
