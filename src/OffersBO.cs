/*
 * Two row types for car offers. The first holds the cooldown range and duration of an offer. The
 * second holds per-car offer prices, blueprint amounts and discounts for two offer levels.
 */
using UnityEngine;
using System;

[System.Serializable]
public class BundleCarOfferParamsBO
{
    public int cooldown_min;
    public int cooldown_max;
    public int offer_time;
}

[System.Serializable]
public class CarOfferDiscountBO
{
    public int car_id;
    public int price_offer_1;
    public int price_offer_2;
    public int blueprint_offer_1;
    public int blueprint_offer_2;
    public int discount_1;
    public int discount_2;
}
