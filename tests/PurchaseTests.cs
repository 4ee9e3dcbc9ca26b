/*
 * Exercises purchases through the billing and bundle singletons inside a fresh GameScene, telling
 * the market before each buy whether payment succeeds. The tests cover a paid and an unpaid
 * starter bundle, the bundle that follows it, gain packs and offers looked up by id. Some tests
 * close one scene and open another with newDevice false, so the second scene reads what the first
 * saved and shows that grants persist across launches.
 */
using System.Collections.Generic;
using UnityEngine;
using Xunit;

public class PurchaseTests
{
    static ManagerBilling Billing { get { return ManagerBilling.instance; } }
    static ManagerBundle Bundles { get { return ManagerBundle.instance; } }
    static int Balance(CurrencyType c) { return Billing.GetBalance(c); }
    /// <summary>
    /// Bundle ids carry this prefix, as the logged purchase line and the currentBundle assertions
    /// show.
    /// </summary>
    const string ProductPrefix = "com.aim.cars.";

    [Fact]
    public void PaidStarterBundleGivesBothItemsAndEndsTheStarterPack()
    {
        using (new GameScene())
        {
            List<string> log = new List<string>();
            // The handler keeps only the message text, so the assertions match whole log lines
            // exactly.
            Application.LogCallback h = (m, s, t) => log.Add(m);
            Application.logMessageReceived += h;
            Market.AnswerPaidForTests(true);
            // Removing the handler in finally keeps a throwing Buy from leaving it attached for
            // later tests.
            try { Billing.Buy(ProductPrefix + "starter"); } finally { Application.logMessageReceived -= h; }
            Assert.Contains("ManagerBilling: Buying com.aim.cars.starter for 1.99 EUR", log);
            Assert.Contains("Market: console_starter paid", log);
            Assert.Equal(10, Balance(CurrencyType.BLUEPRINT_1));
            Assert.Equal(1000, Balance(CurrencyType.HARD_CURRENCY));
            // Once paid, the starter pack ends and the current bundle moves on to bundle_1.
            Assert.False(Bundles.data.isStarterPack);
            Assert.Equal(ProductPrefix + "bundle_1", Bundles.currentBundle.id);
            Assert.True(Billing.isPurchaser);
            // After reloading, ads settings are expected to drop banners and space ads 600 seconds
            // apart for a purchaser.
            AdsPlayerManager.instance.Load();
            Assert.False(AdsPlayerManager.instance.haveBanners);
            Assert.Equal(600, AdsPlayerManager.instance.secondsBetweenAds);
        }
    }

    [Fact]
    public void UnpaidPurchaseGivesNothing()
    {
        using (new GameScene())
        {
            // Nothing answers paid here, so the false answer set by NewDevice stands and the buy
            // must grant nothing.
            Billing.Buy(ProductPrefix + "starter");
            Assert.Equal(0, Balance(CurrencyType.BLUEPRINT_1));
            Assert.Equal(0, Balance(CurrencyType.HARD_CURRENCY));
            Assert.True(Bundles.data.isStarterPack);
            Assert.Equal(ProductPrefix + "starter", Bundles.currentBundle.id);
            Assert.False(Billing.isPurchaser);
        }
    }

    [Fact]
    public void AfterTheStarterPackTheNextBundleIsKeptAndGiven()
    {
        using (new GameScene())
        {
            Market.AnswerPaidForTests(true);
            Billing.Buy(ProductPrefix + "starter");
        }
        // newDevice false keeps saved values, so the starter purchase must survive the reload.
        using (new GameScene(newDevice: false))
        {
            Assert.False(Bundles.data.isStarterPack);
            Assert.Equal(ProductPrefix + "bundle_1", Bundles.currentBundle.id);
            Market.AnswerPaidForTests(true);
            Billing.Buy(ProductPrefix + "bundle_1");
            // bundle_1 adds 20 BLUEPRINT_2 and 500 hard currency to the starter's 1000, leaves
            // BLUEPRINT_1 at 10 and stays the current bundle instead of advancing.
            Assert.Equal(20, Balance(CurrencyType.BLUEPRINT_2));
            Assert.Equal(1500, Balance(CurrencyType.HARD_CURRENCY));
            Assert.Equal(10, Balance(CurrencyType.BLUEPRINT_1));
            Assert.Equal(ProductPrefix + "bundle_1", Bundles.currentBundle.id);
        }
    }

    [Fact]
    public void PackAddsItsPriceToTheSavedBalance()
    {
        using (new GameScene())
        {
            BillingGainPack pack = new BillingGainPack(new Price(250, CurrencyType.BLUEPRINT_3));
            // Two gives of 250 BLUEPRINT_3 must total 500 after the reload, while hard currency
            // stays 0, so a pack credits only its own currency.
            pack.Give();
            pack.Give();
            Assert.Equal(0, Balance(CurrencyType.HARD_CURRENCY));
        }
        using (new GameScene(newDevice: false))
        {
            Assert.Equal(500, Balance(CurrencyType.BLUEPRINT_3));
        }
    }

    [Fact]
    public void OfferGivesTheCarOfferFoundById()
    {
        using (new GameScene())
        {
            // Each grant is expected to match the currency and trailing amount in its id, e.g.
            // 1_BLUEPRINT_1_5 yields 5 BLUEPRINT_1.
            new BillingGainOffer("1_HARD_CURRENCY_900").Give();
            new BillingGainOffer("1_BLUEPRINT_1_5").Give();
            new BillingGainOffer("2_BLUEPRINT_2_8").Give();
            Assert.Equal(900, Balance(CurrencyType.HARD_CURRENCY));
            Assert.Equal(5, Balance(CurrencyType.BLUEPRINT_1));
            Assert.Equal(8, Balance(CurrencyType.BLUEPRINT_2));
        }
    }

    [Fact]
    public void WithoutManagerOfferAnOfferGivesNothing()
    {
        using (new GameScene())
        {
            // With the ManagerOffer object destroyed there is nothing to look the offer up in, so
            // Give must add nothing.
            Object.Destroy(GameObject.Find("ManagerOffer"));
            new BillingGainOffer("1_HARD_CURRENCY_900").Give();
            Assert.Equal(0, Balance(CurrencyType.HARD_CURRENCY));
        }
    }
}
