using UnityEngine;

/// <summary>
/// In-house ads: the interstitial panel that offers the current bundle, shown under the UI root.
/// </summary>
public class CustomAdsController : IAds {

	private string TAG = "CustomAdsController";
	private GameObject pnInterstitialPurchase;
	private GameObject pnInterstitialInstance;

	public CustomAdsController(GameObject pnInterstitialPurchase) {
		this.pnInterstitialPurchase = pnInterstitialPurchase;
	}

	public void LoadAdVideo() {
		Logger.Log(TAG, "Showing in-house ad..");
		if (pnInterstitialInstance == null) {
			pnInterstitialInstance = NGUITools.AddChild(UIRootController.currentUIRoot, pnInterstitialPurchase);
		} else {
			pnInterstitialInstance.SetActive(true);
		}
	}

	public void LoadAdVideoWithPostProcess(DoSomethingOnCloseAds doSomethingOnCloseAds) {
		LoadAdVideo();
		if (doSomethingOnCloseAds != null) {
			doSomethingOnCloseAds();
		}
	}
}
