/*
 * Looks up in-app pack prices and store prices in the iap and all_prices tables of an EconomyBO.
 * Each lookup returns the first matching row's value, or 0 when none matches. Store prices are
 * kept as text, and ParsePrice turns them into doubles, accepting a decimal comma.
 */
using UnityEngine;
using System;
using System.Globalization;

[System.Serializable]
public class BillingDAO : GenericDAO
{
    [SerializeField] private BillingPackBO[] datasBO;
    [SerializeField] private BillingPricesBO[] datasPricesBO;

    public BillingDAO(EconomyBO economyData)
        : base(economyData)
    {
        datasBO = economyData.iap;
        datasPricesBO = economyData.all_prices;
    }

    public int GetPackAmountByCreditStore(CreditStore creditStore)
    {
        // Array.Find matches the pack column against the enum's integer value. A missing pack
        // yields 0 rather than an error.
        BillingPackBO packBO = Array.Find(datasBO, x => x.pack == (int)creditStore);
        if (packBO != null)
        {
            return packBO.price;
        }
        return 0;
    }

    public double GetStoreAmountPriceByIndex(int index, string type)
    {
        BillingPricesBO priceBO = Array.Find(datasPricesBO, x => x.index == index && x.type == type);
        // An empty euro_price string also yields 0 instead of reaching the parser.
        if (priceBO != null && priceBO.euro_price.Length > 0)
        {
            return ParsePrice(priceBO.euro_price);
        }
        return 0;
    }

    public double GetStoreAmountPriceByBundleId(string bundle_id)
    {
        BillingPricesBO priceBO = Array.Find(datasPricesBO, x => x.bundle_id == bundle_id);
        if (priceBO != null && priceBO.euro_price.Length > 0)
        {
            return ParsePrice(priceBO.euro_price);
        }
        return 0;
    }

    private double ParsePrice(string price)
    {
        string[] splitedPrice = price.Split(',');
        double result = 0;
        // A single comma is treated as the decimal mark: "4,99" splits into "4" and "99" and
        // becomes "4.99", which parses to 4.99 under the invariant culture. Strings such as "4.99"
        // skip the rewrite and are parsed directly.
        if (splitedPrice.Length == 2)
        {
            string toParsePrice = splitedPrice[0] + "." + splitedPrice[1];
            result = double.Parse(toParsePrice, CultureInfo.InvariantCulture);
        }
        else
            result = double.Parse(price, CultureInfo.InvariantCulture);
        return result;
    }
}
