/*
 * The offer state is a small JSON under its own ManagerPlayerPrefs key; a missing key reads as
 * "{}", which leaves isStarterPack at its default of true. GiveCurrentBundle gives both currency
 * amounts through ManagerBilling, clears the starter flag, saves it and reloads, so currentBundle
 * moves to BundleDAO's first bundle.
 */
using UnityEngine;

/// <summary>
/// The bundle on offer: the starter pack until it is bought, then the first bundle of BundleDAO.
/// </summary>
public class ManagerBundle : Singleton<ManagerBundle> {

	[System.Serializable]
	public class BundleData {
		public bool isStarterPack = true;
	}

	public BundleData data;
	[HideInInspector]
	public Bundle currentBundle;

	private string KEY_PLAYER_PREFS {
		get {
			return Application.bundleIdentifier + "_ManagerBundle";
		}
	}

	void Start() {
		Load();
	}

	private void Load() {
		// A fresh object comes first, so fields missing from the saved JSON keep their defaults.
		data = new BundleData();
		JsonUtility.FromJsonOverwrite(Singleton<ManagerPlayerPrefs>.instance.GetString(KEY_PLAYER_PREFS, "{}"), data);
		BundleDAO bundleDAO = Singleton<EconomyManager>.instance.bundleDAO;
		currentBundle = data.isStarterPack ? bundleDAO.GetStarterBundle() : bundleDAO.GetBundles()[0];
	}

	public void GiveCurrentBundle() {
		Singleton<ManagerBilling>.instance.Give(new Price(currentBundle.value1, currentBundle.item1));
		Singleton<ManagerBilling>.instance.Give(new Price(currentBundle.value2, currentBundle.item2));

		data.isStarterPack = false;
		Singleton<ManagerPlayerPrefs>.instance.SetString(KEY_PLAYER_PREFS, JsonUtility.ToJson(data));
		Load();
	}
}
