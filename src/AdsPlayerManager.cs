using UnityEngine;
using System;

/// <summary>
/// The ads profile of the player: the purchaser row once they have bought, else the AdsDAO row
/// reached by the days played since the first one.
/// </summary>
public class AdsPlayerManager : Singleton<AdsPlayerManager> {

	[HideInInspector]
	public bool haveBanners;
	[HideInInspector]
	public bool haveIntersticialAds;
	[HideInInspector]
	public int percentageHeizap;
	[HideInInspector]
	public int percentagePurchase;
	[HideInInspector]
	public int secondsBetweenAds;

	private string KEY_PLAYER_PREFS {
		get {
			return Application.bundleIdentifier + "_AdsPlayerManager_FIRST_DAY";
		}
	}

	void Start() {
		Load();
	}

	public void Load() {
		AdsPlayer adsPlayer;
		if (Singleton<ManagerBilling>.instance.isPurchaser) {
			adsPlayer = Singleton<EconomyManager>.instance.adsDAO.GetAdsPlayerPurchaser();
		} else {
			// Rows are in rising order of days; the last one the player has reached applies.
			AdsPlayer[] adsPlayers = Singleton<EconomyManager>.instance.adsDAO.GetAdsPlayers();
			int daysPlayed = GetDaysPlayed();
			adsPlayer = adsPlayers[0];
			foreach (AdsPlayer item in adsPlayers) {
				if (item.days <= daysPlayed) {
					adsPlayer = item;
				}
			}
		}

		secondsBetweenAds = adsPlayer.secondsBetweenAds;
		percentageHeizap = adsPlayer.percentageHeyzap;
		percentagePurchase = adsPlayer.percentageCrosspromo;
		// Banners and interstitials both come from Heyzap.
		haveBanners = haveIntersticialAds = percentageHeizap > 0;
	}

	/// <summary>
	/// 1 on the first day.
	/// </summary>
	private int GetDaysPlayed() {
		string firstDay = Singleton<ManagerPlayerPrefs>.instance.GetString(KEY_PLAYER_PREFS, string.Empty);
		if (firstDay == string.Empty) {
			firstDay = DateTime.Today.ToString("yyyy-MM-dd");
			Singleton<ManagerPlayerPrefs>.instance.SetString(KEY_PLAYER_PREFS, firstDay);
		}
		return (DateTime.Today - DateTime.Parse(firstDay)).Days + 1;
	}
}
