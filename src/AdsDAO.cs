/*
 * Wraps the ads tables of an EconomyBO. The constructor keeps the first ads row, the whole
 * per-player list and the first purchaser row, and each getter reads or converts those kept rows.
 * Player rows become AdsPlayer objects only when their days-played-without-purchase value is
 * positive.
 */
using UnityEngine;
using System.Collections.Generic;
using System;

[System.Serializable]
public class AdsDAO : GenericDAO
{
    [SerializeField] private AdsBO adsBO;
    [SerializeField] private AdsPlayerBO[] adsPlayerBO;
    [SerializeField] private AdsPlayerPurchaserBO adsPlayerPurchaserBO;

    public AdsDAO(EconomyBO economyData)
        : base(economyData)
    {
        // Only element 0 is kept, so an empty ads array throws an IndexOutOfRangeException here.
        // The same holds for ads_player_purchaser two lines below.
        adsBO = economyData.ads[0];
        adsPlayerBO = economyData.ads_player;
        adsPlayerPurchaserBO = economyData.ads_player_purchaser[0];
    }

    public int GetTimeFirstIntersticial()
    {
        return adsBO.time_first_ad;
    }

    public AdsPlayer[] GetAdsPlayers()
    {
        List<AdsPlayer> result = new List<AdsPlayer>();
        for (int i = 0, length = adsPlayerBO.Length; i < length; i++)
        {
            AdsPlayerBO item = adsPlayerBO[i];
            // Rows with 0 or a negative day count are dropped. For example, rows with days 0, 3
            // and 7 yield two AdsPlayer entries, in table order.
            if (item.days_played_without_purchase > 0)
            {
                result.Add(new AdsPlayer(item.days_played_without_purchase, item.time_between_interstitial, item.percentage_heyzap, item.percentage_crosspromo));
            }
        }
        return result.ToArray();
    }

    public AdsPlayer GetAdsPlayerPurchaser()
    {
        // Unlike GetAdsPlayers, the purchaser row is converted without any day-count filter.
        return new AdsPlayer(adsPlayerPurchaserBO.days_played_without_purchase, adsPlayerPurchaserBO.time_between_interstitial, adsPlayerPurchaserBO.percentage_heyzap, adsPlayerPurchaserBO.percentage_crosspromo);
    }

    public int GetHCToWatchVideo()
    {
        return adsBO.video_reward_sc;
    }

    public int MaxVideoRewardsAvailable()
    {
        return adsBO.max_amount_video_reward;
    }

    public int VideoRewardCoolDown()
    {
        return adsBO.video_reward_cooldown;
    }
}
