/*
 * Balances and the purchaser flag live in ManagerPlayerPrefs under keys built from the bundle
 * identifier, so they travel with the cloud save. Buy needs Start to have loaded the
 * VirtualBundles first. It hands the bundle's PurchaseType a callback; on payment that callback
 * marks the player a purchaser, which AdsPlayerManager reads to pick the purchaser ads row, and
 * then gives the gain.
 */
using UnityEngine;
using System;

/// <summary>
/// Sells BundleDAO's billing bundles and keeps the player's balance of each currency.
/// </summary>
public class ManagerBilling : Singleton<ManagerBilling> {

	private string TAG = "ManagerBilling";
	private VirtualBundle[] bundles;

	public string currencyISOCode {
		get {
			return Market.currencyISOCode;
		}
	}

	private string KEY_PLAYER_PREFS {
		get {
			return Application.bundleIdentifier + "_ManagerBilling";
		}
	}

	public bool isPurchaser {
		get {
			return Singleton<ManagerPlayerPrefs>.instance.GetInt(KEY_PLAYER_PREFS + "_PURCHASER", 0) == 1;
		}
	}

	void Start() {
		bundles = Singleton<EconomyManager>.instance.bundleDAO.GetBundlestToBillingManager();
	}

	/// <summary>
	/// The bundle's gain is given only once its purchase is paid.
	/// </summary>
	public void Buy(string id) {
		VirtualBundle bundle = Array.Find(bundles, x => x.id == id);
		Logger.Log(TAG, "Buying " + id + " for " + bundle.purchaseType.amount + " " + bundle.purchaseType.currencyCode);
		bundle.purchaseType.Buy(delegate {
			Singleton<ManagerPlayerPrefs>.instance.SetInt(KEY_PLAYER_PREFS + "_PURCHASER", 1);
			bundle.gain.Give();
		});
	}

	public void Give(Price price) {
		// The balance key ends in the currency name, such as _HARD_CURRENCY; adding 5 to a balance
		// of 20 saves 25.
		Singleton<ManagerPlayerPrefs>.instance.SetInt(KEY_PLAYER_PREFS + "_" + price.currency, GetBalance(price.currency) + price.amount);
	}

	public int GetBalance(CurrencyType currency) {
		return Singleton<ManagerPlayerPrefs>.instance.GetInt(KEY_PLAYER_PREFS + "_" + currency, 0);
	}
}
