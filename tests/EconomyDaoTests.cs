/*
 * Checks the data-access objects reached through EconomyManager against the economy tables a fresh
 * GameScene loads. Returned prices, prizes, bundles and rows are turned into short strings and
 * compared with expected text. Random draws are sampled many times and checked against sets or
 * pools. Missing keys are expected to throw NullReferenceException, return empty, or return a
 * fallback, depending on the lookup.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Xunit;

public class EconomyDaoTests : IDisposable
{
    readonly GameScene scene = new GameScene();
    EconomyManager Economy => scene.economy;

    public void Dispose() => scene.Dispose();

    /// <summary>
    /// Builds a minimal car for lookups keyed by car id, unlocked slot and level. The slot defaults
    /// to FRONT_2 and the level to 1.
    /// </summary>
    static CarInfo Car(int id, string slot = "FRONT_2", int lv = 1) => new CarInfo { ID = id, carProgress = new CarProgress(lv, null) { unlockedSlots = slot }, parameters = new CarParameters { characterId = 1 } };

    /// <summary>
    /// Writes each price as amount:currency. The currency with enum value 0 prints as HC and others
    /// by name, as in 1500:HC,20:BLUEPRINT_2.
    /// </summary>
    static string Prices(params Price[] ps) => string.Join(",", ps.Select(p => p.amount + ":" + (p.currency == 0 ? "HC" : "" + p.currency)));

    static string Describe(Prize p)
    {
        // Substring(5) drops the five-letter Prize prefix, so PrizeBluePrint becomes BluePrint.
        // Weight, id and the fields of each subtype follow.
        string s = p.GetType().Name.Substring(5) + " w" + p.weight + " #" + p.id;
        if (p is PrizeBluePrint b) s += " " + b.bluePrint.currency + " x" + b.amount + (b.isHide ? " hide" : "");
        if (p is PrizeCurrency c) s += " q" + c.quantity;
        if (p is PrizeTicket t) s += " x" + t.amount;
        if (p is PrizeUnlockCar u) s += " " + u.currency + " x" + u.amount;
        return s;
    }

    static string DescribeAll(IEnumerable<Prize> ps) => string.Join(", ", ps.Select(Describe));

    [Fact]
    public void CarPricesRanksAndBadgeFactorReadCarPrices()
    {
        CarDAO c = Economy.carDAO;
        Assert.Equal("1500:HC,20:BLUEPRINT_2", Prices(c.GetPricesById(2)));
        Assert.Equal("10:BLUEPRINT_1", Prices(c.GetPricesById(1)));
        Assert.Equal("3000:HC", Prices(c.GetPricesById(3)));
        // An unknown car id gives no prices and ranks of 0, 0 rather than an error.
        Assert.Empty(c.GetPricesById(9));
        Assert.Equal(new[] { 6, 12 }, c.GetRanks(3));
        Assert.Equal(new[] { 0, 0 }, c.GetRanks(9));
        Assert.Equal(2, c.GetConversionFactorBadgesSC());
    }

    [Fact]
    public void CarTrunkAndUpgradeRowsMatchCarAndLevel()
    {
        CarDAO c = Economy.carDAO;
        CarTrunk t = c.GetTrunkByCar(Car(1, lv: 2));
        Assert.Equal((1, 500, 150), (t.carId, t.timer, t.capacity));
        t = c.GetTrunkByCar(Car(1), 1);
        Assert.Equal((600, 100), (t.timer, t.capacity));
        Assert.Equal(900, c.GetTrunkByCar(Car(2)).timer);
        // Car 3 has no trunk row, and the lookup throws instead of returning null.
        Assert.Throws<NullReferenceException>(() => c.GetTrunkByCar(Car(3)));
        CarProgress p = c.GetProgressByCar(Car(1));
        Assert.Equal(1, p.level);
        Assert.Equal("200:HC,5:BLUEPRINT_1", Prices(p.upgradePrice));
        Assert.Equal("400:HC", Prices(c.GetProgressByCarAnLevel(Car(1), 2).upgradePrice));
        Assert.Equal("15:BLUEPRINT_1", Prices(c.GetProgressByCarAnLevel(Car(1), 3).upgradePrice));
        Assert.Equal("300:HC,8:BLUEPRINT_2", Prices(c.GetProgressByCar(Car(2)).upgradePrice));
        // Car 1 has no progress row for level 4, matching its limit level of 3 checked below; car
        // 9 has a limit of 0.
        Assert.Throws<NullReferenceException>(() => c.GetProgressByCarAnLevel(Car(1), 4));
        Assert.Equal(new[] { 3, 1, 0 }, new[] { 1, 2, 9 }.Select(i => c.GetProgressLimitLevel(Car(i))));
    }

    [Fact]
    public void CarSlotRowsAndSlotPricesComeFromResources()
    {
        CarDAO c = Economy.carDAO;
        Assert.Equal("FRONT_1 FRONT_2 REAR_1", string.Join(" ", c.GetCarInfoBOSlot().Select(x => x.slot)));
        // A code argument narrows the slot rows to the single matching row, and a code with no row
        // gives an empty list.
        CarInfoBO r = Assert.Single(c.GetCarInfoBOSlot(110020));
        Assert.Equal((1, "FRONT_2", 120), (r.car_id, r.slot, r.unlock_time));
        Assert.Equal(1, Assert.Single(c.GetCarInfoBOSlot(100010)).car_id);
        Assert.Empty(c.GetCarInfoBOSlot(130020));
        Assert.Equal("800:BLUEPRINT_1", Prices(c.GetInitPrice(Car(1))));
        Assert.Equal("1200:BLUEPRINT_1", Prices(c.GetInitPrice(Car(3, "REAR_1"))));
        // The init price depends on both car and slot, and a slot without a row throws.
        Assert.Throws<NullReferenceException>(() => c.GetInitPrice(Car(1, "REAR_2")));
        Assert.Equal("50:HC,80:HC", Prices(c.GetPrice(1), c.GetPrice(2)));
        Assert.Equal(0.75f, c.GetRabbitScoreNeeded(TrackType.TRACK_1));
        Assert.Equal(0.5f, c.GetRabbitScoreNeeded(TrackType.TRACK_2));
    }

    [Fact]
    public void BlueprintUnlockTimeIsTheRowOfTheCarsSlot()
    {
        BlueprintDAO b = Economy.blueprintDAO;
        // The unlock time comes from the slot row: car 1 in FRONT_2 gives the same 120 seen in the
        // slot test.
        Assert.Equal(120, b.GetUnlockTime(Car(1)));
        Assert.Equal(60, b.GetUnlockTime(Car(1, "FRONT_1")));
        Assert.Equal(300, b.GetUnlockTime(Car(2, "REAR_1")));
        Assert.Throws<NullReferenceException>(() => b.GetUnlockTime(Car(2, "REAR_2")));
    }

    [Fact]
    public void BlueprintSpawnersDrawFromTheirTier()
    {
        BlueprintDAO b = Economy.blueprintDAO;
        Assert.Equal(120f, b.GetTimeBetweentItems());
        Assert.Equal(5, b.GetMaxItemsAvailable());
        Assert.Equal(new[] { 1, 2, 3 }, b.GetBluePrints().Select(x => x.id));
        Assert.Equal(CurrencyType.BLUEPRINT_3, b.GetBluePrintBySpawner(2));
        // Sampling 1000 draws gathers the blueprints a spawner can return: 1 and 2 for spawner 1,
        // and all of 1 to 13 for spawner 3.
        Func<int, IEnumerable<int>> Draw = i => Enumerable.Range(0, 1000).Select(_ => (int)b.GetBluePrintBySpawner(i)).Distinct().OrderBy(x => x);
        Assert.Equal(new[] { 1, 2 }, Draw(1));
        Assert.Equal(Enumerable.Range(1, 13), Draw(3));
        Assert.Throws<IndexOutOfRangeException>(() => b.GetBluePrintBySpawner(0));
    }

    [Fact]
    public void BullseyeRewardsChancesAndClusters()
    {
        BulleyesDAO b = Economy.bulleyesDAO;
        Assert.Equal(4f, b.GetTimeBetweentItems());
        Assert.Equal(50, b.GetRewardByType(BulleyesRewardType.REWARD_1));
        Assert.Equal(200, b.GetRewardByType(BulleyesRewardType.REWARD_3));
        Assert.Equal(new[] { 10, 30, 60 }, b.GetPercentageByTier(1));
        Assert.Equal(new[] { 50, 40, 10 }, b.GetPercentageByTier(3));
        // An unknown tier gives three zero percentages, and an unknown cluster gives an empty
        // array.
        Assert.Equal(new int[3], b.GetPercentageByTier(4));
        Assert.Equal(new[] { 2, 1, 0 }, b.GetNumberOfItemAvailableByCluster(1));
        Assert.Equal(new[] { 1, 1, 1 }, b.GetNumberOfItemAvailableByCluster(2));
        Assert.Empty(b.GetNumberOfItemAvailableByCluster(0));
        Assert.Equal("1/1/1 2/2/1 3/3/2", string.Join(" ", b.GetBullEyes().Select(x => x.badgeId + "/" + x.tier + "/" + x.cluster)));
    }

    [Fact]
    public void ChallengeClustersTimersCountsWeightsAndTickets()
    {
        ChallengeDAO c = Economy.challengeDAO;
        // An unknown challenge gives cluster -1.
        Assert.Equal(new[] { 1, 2, 2, -1 }, new[] { 1, 2, 3, 9 }.Select(c.GetClusterByChallenge));
        Assert.Equal(2, c.GetClustersLength());
        Assert.Equal(6f, c.GetTimeBetweenChargeChallenges());
        Assert.Equal(new[] { 3, 2, 1 }, new[] { 0, 1, 2 }.Select(c.GetNumberOfChallengesByType));
        // Weights come back in the order of the cars passed, and a car with no weight row throws.
        Assert.Equal(new[] { 40f, 60f }, c.GetCarWeight(new[] { Car(2), Car(1) }));
        Assert.Throws<NullReferenceException>(() => c.GetCarWeight(new[] { Car(3) }));
        Assert.Equal(1, c.GetTicketsSpendByChallenge());
    }

    [Fact]
    public void ThimblerigPrizesPairBlueprintsAndItems()
    {
        ChallengeDAO c = Economy.challengeDAO;
        // The flag selects a different prize list for the same id: with true, id 1 has four
        // weighted prizes; with false, it has only one blueprint.
        Assert.Equal("BluePrint w30 #1 BLUEPRINT_1 x1, Currency w20 #101 q100, Currency w40 #102 q250, Ticket w10 #1 x1", DescribeAll(c.GetThimblerigPrizeById(1, true)));
        Assert.Equal("BluePrint w10 #2 BLUEPRINT_2 x1, TicketRefill w5 #1", DescribeAll(c.GetThimblerigPrizeById(2, true)));
        Assert.Equal("BluePrint w10 #1 BLUEPRINT_1 x1", DescribeAll(c.GetThimblerigPrizeById(1, false)));
        Assert.Equal("Currency w15 #101 q100, Ticket w5 #1 x1", DescribeAll(c.GetThimblerigPrizeById(2, false)));
        Assert.Empty(c.GetThimblerigPrizeById(9, true));
    }

    [Fact]
    public void MissionsOfATypeCarrySlotsAndPerCarRewards()
    {
        // The slot prints as a tuple, and a missing rewards list prints as a dash.
        Func<int, string> Missions = t => string.Join("|", Economy.missionDAO.GetMissionsDataByType((MissionType)t).Select(x =>
            $"{x.id} {x.type} {x.value} {x.valueExtra} {x.activationTimer} {x.deactivationTimer} {x.slot} {(x.rewards == null ? "-" : Prices(x.rewards))}"));
        // Mission 1 pairs its three slot entries with three rewards, while mission 2 has none and
        // prints a dash.
        Assert.Equal("1 MISSION_1 3 0 60 600 (1, 2, 3) 100:HC,150:HC,200:HC|2 MISSION_1 5 1 120 900 (4, 5, 6) -", Missions(1));
        Assert.Equal("3 MISSION_2 1 0 0 300 (7, 8, 9) 50:HC,60:HC", Missions(2));
        Assert.Equal("", Missions(9));
    }

    [Fact]
    public void GachaPossiblePrizesKeepItemIdAndAmountOne()
    {
        GachaDAO g = Economy.gachaDAO;
        Assert.Equal("100:HC", Prices(g.GetPrice()));
        Assert.Equal(86400f, g.GetTimeBetweenItems());
        // The possible prizes all show weight 100 and amount 1, while the roll in the next test
        // uses weights 50, 30, 20, 60 and 40.
        Assert.Equal("BluePrint w100 #1 BLUEPRINT_1 x1, Ticket w100 #1 x1, TicketRefill w100 #1, TicketByTime w100 #1, BluePrint w100 #5 BLUEPRINT_5 x1", DescribeAll(g.GetGachaPosiblePrizes()));
    }

    [Fact]
    public void GachaRollDrawsEachTierCountFromItsPositiveWeights()
    {
        string[] tier0 = { "BluePrint w50 #1 BLUEPRINT_1 x1", "Ticket w30 #1 x1", "BluePrint w20 #5 BLUEPRINT_5 x1" };
        string[] tier1 = { "TicketRefill w60 #1", "TicketByTime w40 #1" };
        // The roll is random, so 100 rolls check that slots 0 and 1 always come from the first
        // tier and slot 2 from the second.
        for (int i = 0; i < 100; i++)
        {
            string[] p = Economy.gachaDAO.GetGachaPrizes().Select(Describe).ToArray();
            Assert.Equal(3, p.Length);
            Assert.Contains(p[0], tier0);
            Assert.Contains(p[1], tier0);
            Assert.Contains(p[2], tier1);
        }
    }

    [Fact]
    public void DailyRewardsPickADayFallBackToDayOneAndUnlockACarFirst()
    {
        string[] day1 = { "Currency w50 #101 q100", "Ticket w50 #1 x1" };
        for (int i = 0; i < 30; i++)
        {
            // Alternating the flag checks both paths. Days 1 and 2 are fixed, and days 0, 3, 5 and
            // 6 draw from the day-one pool. With true, day 4 unlocks a car; otherwise it also
            // draws from the day-one pool.
            string[] p = Economy.dailyRewardDAO.GetRewards(i % 2 == 0).Select(Describe).ToArray();
            Assert.Equal(7, p.Length);
            Assert.Equal("BluePrint w100 #2 BLUEPRINT_2 x3 hide", p[1]);
            Assert.Equal("TicketRefill w100 #1", p[2]);
            foreach (int d in new[] { 0, 3, 5, 6 }) Assert.Contains(p[d], day1);
            if (i % 2 == 0) Assert.Equal("UnlockCar w100 #4 BLUEPRINT_4 x1", p[4]);
            else Assert.Contains(p[4], day1);
        }
    }

    [Fact]
    public void BundlesSkipZeroValuesAndRegisterConsoleIdsOnce()
    {
        BundleDAO b = Economy.bundleDAO;
        Func<Bundle, string> DescribeBundle = x => $"{x.id} {x.consoleId} {x.item1} {x.value1} {x.item2} {x.value2} {x.discount}";
        // Bundles 1 and 3 share the console id console_bundle_1.
        Assert.Equal(new[] { "com.aim.cars.bundle_1 console_bundle_1 BLUEPRINT_2 20 HARD_CURRENCY 500 30", "com.aim.cars.bundle_3 console_bundle_1 BLUEPRINT_4 15 HARD_CURRENCY 300 20" }, b.GetBundles().Select(DescribeBundle));
        Assert.Equal("com.aim.cars.starter console_starter BLUEPRINT_1 10 HARD_CURRENCY 1000 50", DescribeBundle(b.GetStarterBundle()));
        Assert.Equal(172800, b.GetStarterBundleTimer());
        Func<VirtualBundle, string> DescribeVirtual = x => $"{x.id} {((BillingGainBundle)x.gain).id} {x.purchaseType.idStoreItem} {x.purchaseType.amount}";
        Assert.Equal(new[] { "com.aim.cars.starter starter console_starter 1.99", "com.aim.cars.bundle_1 bundle_1 console_bundle_1 4.99", "com.aim.cars.bundle_3 bundle_3 console_bundle_1 4.99" }, b.GetBundlestToBillingManager().Select(DescribeVirtual));
        // The fake list is keyed by console id and holds each console id once, so the shared id
        // appears a single time.
        Assert.Equal(new[] { "console_starter console_starter console_starter 1.99", "console_bundle_1 console_bundle_1 console_bundle_1 4.99" }, b.GetBundlestFakeToBillingManager().Select(DescribeVirtual));
    }

    [Fact]
    public void CarDiscountOffersIncludeTheFirstRow()
    {
        // The first row of the offer table is among the results.
        Assert.Equal(new[] { "1_BLUEPRINT_1_5 20", "1_HARD_CURRENCY_900 20", "2_BLUEPRINT_2_8 40" }, Economy.carDiscountOfferDAO.GetCarOffers().Select(o => o.id + " " + o.discount));
    }

    [Fact]
    public void BillingPricesParseCommaAndMatchIndexTypeOrBundle()
    {
        BillingDAO b = Economy.billingDAO;
        Assert.Equal(1000, b.GetPackAmountByCreditStore(CreditStore.BUNDLE));
        // A lookup by index needs the matching type: index 1 of bundle is 4.99, but index 1 of
        // pack is 0. Ids with no match also give 0.
        Assert.Equal(new[] { 4.99, 1.99, 0, 0 }, new[] { (1, "bundle"), (2, "bundle"), (1, "pack"), (3, "pack") }.Select(x => b.GetStoreAmountPriceByIndex(x.Item1, x.Item2)));
        Assert.Equal(new[] { 4.99, 1.99, 0, 0 }, new[] { "bundle_1", "starter", "pack_3", "none" }.Select(b.GetStoreAmountPriceByBundleId));
        Assert.Equal(3600f, Economy.bundleOfferParamsDAO.GetOfferTime());
        // The random offer delay is checked only against its 600 to 1200 range.
        Assert.InRange(Economy.bundleOfferParamsDAO.GetRandomTime(), 600f, 1200f);
    }

    [Fact]
    public void SettingLookupsReadTheirFirstRows()
    {
        AdsDAO a = Economy.adsDAO;
        Assert.Equal(new[] { 120, 50, 5, 3600 }, new[] { a.GetTimeFirstIntersticial(), a.GetHCToWatchVideo(), a.MaxVideoRewardsAvailable(), a.VideoRewardCoolDown() });
        Func<AdsPlayer, string> DescribeProfile = x => $"{x.days} {x.secondsBetweenAds} {x.percentageHeyzap} {x.percentageCrosspromo}";
        // Player rows list days, seconds, Heyzap and cross-promo, and the purchaser row is read
        // separately.
        Assert.Equal(new[] { "1 180 100 0", "3 120 70 30" }, a.GetAdsPlayers().Select(DescribeProfile));
        Assert.Equal("0 600 0 100", DescribeProfile(a.GetAdsPlayerPurchaser()));
        Assert.Equal((5, 1800), (Economy.ticketsDAO.GetMaxTicketsHold(), Economy.ticketsDAO.GetTimeBetweenTickets()));
        Assert.Equal((30f, 3f, 4f), (Economy.photoDAO.GetTimeBetweentItems(), Economy.rewindDAO.GetTimeBetweentItems(), Economy.rouletteDAO.GetTimeBetweenItems()));
    }

    [Fact]
    public void RouletteNotificationsAndWorkshopLookUpByIdWithDefaults()
    {
        Assert.Equal("Currency w50 #101 q100, Currency w30 #102 q250, Currency w20 #999 q0", DescribeAll(Economy.rouletteDAO.GetPrizes()));
        var n = new[] { 1, 2, 9 }.Select(i => new LocalNotificationElement { id = i, enable = i == 2 }).ToArray();
        foreach (var x in n) Economy.notificationDAO.Initialice(x);
        // Known ids take enable from the table, so id 1 ends enabled and id 2 disabled. Unknown id
        // 9 stays disabled and gets priority 100.
        Assert.Equal("True 0,False 0,False 100", string.Join(",", n.Select(x => x.enable + " " + x.priority)));
        var w = new[] { "paint_red", "rim_blue", "none" }.Select(i => new ColorInfo { id = i, type = "x", price = 1 }).ToArray();
        foreach (var x in w) Economy.workshopDAO.Load(x);
        // Workshop items take type, price and index from the table by id. An unknown id gets an
        // empty type, price 0 and index -1.
        Assert.Equal("paint 200 0,rim 300 1, 0 -1", string.Join(",", w.Select(x => x.type + " " + x.price + " " + x.type_index)));
    }
}
