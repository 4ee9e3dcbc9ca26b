/*
 * Singleton that parses the embedded economy JSON into one EconomyBO at Start and builds every DAO
 * from it, exposing them as public fields for other code. Ads settings can later be replaced from
 * Heyzap remote data through InitAdsData, which rebuilds only adsDAO and then reloads the ads
 * managers.
 */
using UnityEngine;
using System.Security.Cryptography;
using Heyzap;

public class EconomyManager : Singleton<EconomyManager> {

	[HideInInspector]
	public HardCurrencyDAO hardCurrencyDAO;
	[HideInInspector]
	public BulleyesDAO bulleyesDAO;
	[HideInInspector]
	public BlueprintDAO blueprintDAO;
	[HideInInspector]
	public CarDAO carDAO;
	[HideInInspector]
	public ChallengeDAO challengeDAO;
	[HideInInspector]
	public MissionDAO missionDAO;
	[HideInInspector]
	public GachaDAO gachaDAO;
	[HideInInspector]
	public TicketsDAO ticketsDAO;
	[HideInInspector]
	public BundleDAO bundleDAO;
	[HideInInspector]
	public CarDiscountOfferDAO carDiscountOfferDAO;
	[HideInInspector]
	public BundleOfferParamsDAO bundleOfferParamsDAO;
	[HideInInspector]
	public RouletteDAO rouletteDAO;
	[HideInInspector]
	public PhotoDAO photoDAO;
	[HideInInspector]
	public RewindDAO rewindDAO;
	[HideInInspector]
	public NotificationDAO notificationDAO;
	[HideInInspector]
	public WorkshopDAO workshopDAO;
	[HideInInspector]
	public BillingDAO billingDAO;
	[HideInInspector]
	public AdsDAO adsDAO;
	[HideInInspector]
	public DailyRewardDAO dailyRewardDAO;
	[HideInInspector]
	public TimersDAO timersDAO;

	[SerializeField]
	private string economyJSONString;
	[SerializeField]
	private string passPhrase;

	private bool alreadyInit;

	private void Start() {
		Init();
	}

	private void Init() {
		EconomyBO economy = new EconomyBO();
		// FromJsonOverwrite fills the fresh object in place; fields missing from the JSON keep
		// their defaults.
		JsonUtility.FromJsonOverwrite(economyJSONString, economy);

		hardCurrencyDAO = new HardCurrencyDAO(economy);
		bulleyesDAO = new BulleyesDAO(economy);
		blueprintDAO = new BlueprintDAO(economy);
		carDAO = new CarDAO(economy);
		challengeDAO = new ChallengeDAO(economy);
		missionDAO = new MissionDAO(economy);
		gachaDAO = new GachaDAO(economy);
		ticketsDAO = new TicketsDAO(economy);
		bundleDAO = new BundleDAO(economy);
		carDiscountOfferDAO = new CarDiscountOfferDAO(economy);
		bundleOfferParamsDAO = new BundleOfferParamsDAO(economy);
		rouletteDAO = new RouletteDAO(economy);
		photoDAO = new PhotoDAO(economy);
		rewindDAO = new RewindDAO(economy);
		notificationDAO = new NotificationDAO(economy);
		workshopDAO = new WorkshopDAO(economy);
		billingDAO = new BillingDAO(economy);
		adsDAO = new AdsDAO(economy);
		dailyRewardDAO = new DailyRewardDAO(economy);
		timersDAO = new TimersDAO(economy);
	}

	/// <summary>
	/// alreadyInit is set only after a successful load, so a call that finds no remote data can be
	/// retried, while calls after a success return at once.
	/// </summary>
	public void InitAdsData() {
		if (alreadyInit) return;

		// A fresh EconomyBO, so only fields present in the remote JSON are filled; the other DAOs
		// keep the data from Init.
		EconomyBO economy = new EconomyBO();

		var data = HeyzapAds.GetRemoteData();
		if (data != null && data != "{}") {
			JsonUtility.FromJsonOverwrite(HeyzapAds.GetRemoteData(), economy);
			
			// adsDAO is replaced before the three managers reload and before analytics records the
			// result.
			adsDAO = new AdsDAO(economy);
			AdsPlayerManager.instance.Load();
			ManagerAds.instance.Load();
			ManagerAdsChronometer.instance.Load();

			ManagerAnalitycs.instance.LoadHeyzapJson("Success");

			alreadyInit = true;
		} else {
			ManagerAnalitycs.instance.LoadHeyzapJson("Failed");
		}
	}
}
