/*
 * Root of the economy data. Each public field is an array of row objects for one named table, and
 * each DAO constructor shown here reads the arrays it needs from it. Single-row tables are arrays
 * too, and several constructors take element 0 of them, so those arrays need at least one row.
 */
using UnityEngine;
using System;

[Serializable]
public class EconomyBO
{
    public CarPricesBO[] car_prices;
    /// <summary>
    /// maletero feeds the trunk capacity and timer lookups in CarDAO, matched by car id and upgrade
    /// step.
    /// </summary>
    public TrunkBO[] maletero;
    public TrunkStartTimerBO[] maletero_start_timer;
    public UpgradesBO[] upgrades;
    public InsigniasFactorBO[] insignias_sc;
    public BulleyesBO[] badges_tiers;
    public BulleyesEntrypointsChancesBO[] dianas_entrypoints_chances;
    public BulleyesRewardBO[] dianas_sc_reward;
    public BulleyesClusterBO[] diana_clusters;
    public BulleyesTimersBO[] diana_timers;
    /// <summary>
    /// BlueprintDAO indexes city_blueprints_diff by spawner id minus one.
    /// </summary>
    public BluePrintSpawnerBO[] city_blueprints_diff;
    public BluePrintTiersBO[] city_blueprints_tiers;
    public BluePrintTimersBO[] city_blueprints_parameters;
    public MissionsBO[] missions;
    public MissionsRewardsBO[] missions_rewards_per_cars;
    public SlotsBO[] slots;
    public GachaParametersBO[] gacha_parameters;
    public GachaRollsBO[] gacha_rolls;
    public GachaTiersBO[] gacha_tiers;
    public DailyRewardBO[] daily_rewards;
    public DailyRewardParamsBO[] daily_rewards_params;
    public TicketsBO[] tickets;
    public ChallengeBO[] pruebas_rewards_1_time;
    public ChallengeBO[] pruebas_rewards_2_time;
    public ChallengeClusterBO[] pruebas_clusters;
    public ChallengeCarRequirementBO[] prueba_car_requirement;
    public ChallengeTimerBO[] pruebas_timer;
    /// <summary>
    /// Holds car weights, while prueba_car_requirement holds per-type challenge counts. The two
    /// names differ by one letter.
    /// </summary>
    public ChallengeCarWeightBO[] pruebas_car_requirement;
    public ChallengeTicketBO[] tickets_por_prueba;
    public SkipTimersBO[] skip_timers_with_blueprints;
    public BundleBO[] bundles;
    public BundleStarterBO[] starter_pack;
    public CarOfferDiscountBO[] car_prices_offers;
    public BundleCarOfferParamsBO[] bundle_offer_parameters;
    public RouletteBO[] ruleta;
    public RouletteTimerBO[] ruleta_timer;
    /// <summary>
    /// Rows pair an item id with a quantity.
    /// </summary>
    public HardCurrencyBO[] sc_item;
    public BillingPricesBO[] all_prices;
    public PhotoBO[] foto;
    public RewindBO[] rebobinado;
    public NotificationsBO[] notifications;
    public WorkshopBO[] vanity;
    public BillingPackBO[] iap;

    public AdsBO[] ads;
    public AdsPlayerBO[] ads_player;
    public AdsPlayerPurchaserBO[] ads_player_purchaser;
    public MinigameScoreNeededBO[] minigame_score_needed;
}
