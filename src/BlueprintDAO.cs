/*
 * Serves blueprint spawner settings from an EconomyBO: a tier for each spawner, per-tier drop
 * weights, and the timer row. GetBluePrintBySpawner maps a spawner to its tier and gathers every
 * blueprint whose weight for that tier is positive. It then picks one through
 * AxesRandom.RandomByFrecuency using those weights. GetBluePrints builds one BluePrintInfo per
 * spawner row, numbered from 1 to match the ids GetBluePrintBySpawner expects.
 */
using UnityEngine;
using System.Collections.Generic;
using System;

[System.Serializable]
public partial class BlueprintDAO : GenericDAO
{

    [SerializeField] private BluePrintSpawnerBO[] blueprintBO;
    [SerializeField] private BluePrintTiersBO[] blueprintTiersBO;
    [SerializeField] private BluePrintTimersBO blueprintTimersBO;

    public BlueprintDAO(EconomyBO economyData)
        : base(economyData)
    {

        blueprintBO = economyData.city_blueprints_diff;
        blueprintTiersBO = economyData.city_blueprints_tiers;
        // Only the first parameters row is used, so the table must hold at least one row.
        blueprintTimersBO = economyData.city_blueprints_parameters[0];
    }

    public float GetTimeBetweentItems()
    {
        return blueprintTimersBO.timer_seconds;
    }

    public int GetMaxItemsAvailable()
    {
        return blueprintTimersBO.max_blueprints;
    }

    /// <summary>
    /// spawnerId counts from 1, so spawner 1 reads blueprintBO[0]; 0 or a value past the table
    /// throws.
    /// </summary>
    public CurrencyType GetBluePrintBySpawner(int spawnerId)
    {
        int tier = blueprintBO[spawnerId - 1].tier;
        List<BluePrintTiersBO> items = new List<BluePrintTiersBO>();
        List<int> chances = new List<int>();
        for (int i = 0, length = blueprintTiersBO.Length; i < length; i++)
        {
            BluePrintTiersBO item = blueprintTiersBO[i];
            // items and chances are filled in step, so an index drawn from chances picks the
            // matching item. A tier outside 1 to 4 collects nothing.
            if (tier == 1 && item.tier_1 > 0)
            {
                items.Add(item);
                chances.Add(item.tier_1);
            }
            else if (tier == 2 && item.tier_2 > 0)
            {
                items.Add(item);
                chances.Add(item.tier_2);
            }
            else if (tier == 3 && item.tier_3 > 0)
            {
                items.Add(item);
                chances.Add(item.tier_3);
            }
            else if (tier == 4 && item.tier_4 > 0)
            {
                items.Add(item);
                chances.Add(item.tier_4);
            }
        }
        if (items.Count > 0)
        {
            // Example: for tier 2 with rows whose tier_2 values are 0, 10 and 30, only the last
            // two rows enter items, and chances is [10, 30]. The drawn index refers to that
            // filtered list, not to blueprintTiersBO.
            int index = AxesRandom.RandomByFrecuency(chances.ToArray());
            return (CurrencyType)items[index].blueprint_id;
        }
        else
        {
            // When no row has a positive weight for the tier, the id comes from
            // AxesRandom.Range(1, 14) instead of the weighted draw.
            return (CurrencyType)AxesRandom.Range(1, 14);
        }
    }

    public BluePrintInfo[] GetBluePrints()
    {
        BluePrintInfo[] cities = new BluePrintInfo[blueprintBO.Length];
        for (int i = 0, length = blueprintBO.Length; i < length; i++)
        {
            // Ids start at 1, so BluePrintInfo n corresponds to blueprintBO[n - 1] as read by
            // GetBluePrintBySpawner.
            cities[i] = new BluePrintInfo(i + 1);
        }
        return cities;
    }
}
