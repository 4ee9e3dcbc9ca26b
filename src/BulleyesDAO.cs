/*
 * Holds the target badge tables from an EconomyBO and precomputes two lookups in its constructor:
 * entrypoint chances per tier and tier arrays per cluster. LoadChance and LoadVisibles fill
 * dictionaries the constructor creates just before calling them. The getters either index the
 * stored rows directly or read those dictionaries, and they answer unknown keys with zero-filled
 * or empty arrays.
 */
using UnityEngine;
using System.Collections.Generic;
using System;

/// <summary>
/// Target badge tables. The constructor needs diana_timers[0] and at least three entrypoint rows.
/// </summary>
[System.Serializable]
public class BulleyesDAO : GenericDAO
{
    [SerializeField] private BulleyesBO[] bulleyesBO;
    [SerializeField] private BulleyesEntrypointsChancesBO[] bulleyesEntrypointsChancesBO;
    [SerializeField] private BulleyesRewardBO[] bulleyesRewardBO;
    [SerializeField] private BulleyesClusterBO[] bulleyesClusterBO;
    [SerializeField] private BulleyesTimersBO bulleyesTimersBO;

    /// <summary>
    /// Keyed by zero-based tier. Each value holds the entrypoint_tier entries of rows 2, 1 and 0,
    /// in that order.
    /// </summary>
    private Dictionary<int, int[]> chances;
    private Dictionary<int, int[]> itemsByZone;

    public BulleyesDAO(EconomyBO economyData)
        : base(economyData)
    {
        bulleyesBO = economyData.badges_tiers;
        bulleyesEntrypointsChancesBO = economyData.dianas_entrypoints_chances;
        bulleyesRewardBO = economyData.dianas_sc_reward;
        bulleyesClusterBO = economyData.diana_clusters;
        bulleyesTimersBO = economyData.diana_timers[0];
        chances = new Dictionary<int, int[]>();
        itemsByZone = new Dictionary<int, int[]>();
        LoadChance();
        LoadVisibles();
    }

    public float GetTimeBetweentItems()
    {
        return bulleyesTimersBO.timer_hours;
    }

    public int GetRewardByType(BulleyesRewardType type)
    {
        // Enum values count from 1, so type 1 reads bulleyesRewardBO[0]. A value of 0 or one past
        // the table throws.
        return bulleyesRewardBO[(int)type - 1].reward;
    }

    public int[] GetPercentageByTier(int tier)
    {
        // Callers pass tiers counting from 1, while the keys count from 0. An unknown tier gets
        // three zeros rather than an exception.
        if (!chances.ContainsKey(tier - 1))
        {
            return new int[3];
        }
        return chances[tier - 1];
    }

    public int[] GetNumberOfItemAvailableByCluster(int zone)
    {
        if (!itemsByZone.ContainsKey(zone))
        {
            // An unknown zone gets an empty array, not null.
            return new int[0];
        }
        return itemsByZone[zone];
    }

    public BulleyeInfo[] GetBullEyes()
    {
        BulleyeInfo[] bullEyesInfo = new BulleyeInfo[bulleyesBO.Length];
        for (int i = 0, length = bulleyesBO.Length; i < length; i++)
        {
            BulleyesBO item = bulleyesBO[i];
            bullEyesInfo[i] = new BulleyeInfo(item.badge_id, item.tier, item.cluster);
        }
        return bullEyesInfo;
    }

    private void LoadChance()
    {
        // The loop length comes from row 0, so rows 1 and 2 need at least as many entries or the
        // indexing throws.
        for (int i = 0, length = bulleyesEntrypointsChancesBO[0].entrypoint_tier.Length; i < length; i++)
        {
            // Example: with row 0 = [50, 40], row 1 = [30, 30] and row 2 = [20, 30], key 0 maps to
            // [20, 30, 50] and key 1 maps to [30, 30, 40].
            chances.Add(i, new int[3] { bulleyesEntrypointsChancesBO[2].entrypoint_tier[i], bulleyesEntrypointsChancesBO[1].entrypoint_tier[i], bulleyesEntrypointsChancesBO[0].entrypoint_tier[i] });
        }
    }

    private void LoadVisibles()
    {
        for (int i = 0, length = bulleyesClusterBO.Length; i < length; i++)
        {
            // Clusters of 0 or below are skipped. A cluster number that appears twice throws from
            // Dictionary.Add.
            if (bulleyesClusterBO[i].cluster > 0)
            {
                itemsByZone.Add(bulleyesClusterBO[i].cluster, bulleyesClusterBO[i].diana_tier);
            }
        }
    }
}
