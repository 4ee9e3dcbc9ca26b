using UnityEngine;
using System.Collections.Generic;
using System;

/// <summary>
/// Daily reward tables. The constructor needs daily_rewards_params[0].
/// </summary>
[System.Serializable]
public class DailyRewardDAO : GenericDAO
{
    [SerializeField] private DailyRewardBO[] gachaRewardsBO;
    [SerializeField] private DailyRewardParamsBO gachaRewardsParamsBO;

    /// <summary>
    /// Cached day pools, built on first use by LoadDictionary.
    /// </summary>
    private Dictionary<int, List<Prize>> dailyRewardPosiblePrize;

    public DailyRewardDAO(EconomyBO economyData)
        : base(economyData)
    {
        gachaRewardsBO = economyData.daily_rewards;
        gachaRewardsParamsBO = economyData.daily_rewards_params[0];
    }

    public int GetNumOfDays()
    {
        return gachaRewardsParamsBO.num_of_days;
    }

    /// <summary>
    /// Turns the 1-based table position into an array index; position 3 gives 2.
    /// </summary>
    public int GetPositionCarUnlock()
    {
        return gachaRewardsParamsBO.position_car_unlock - 1;
    }

    public int GetIdCarToUnlock()
    {
        return gachaRewardsParamsBO.id_car_unlock;
    }

    public int GetTimeBetweenItems()
    {
        // 24 hours
        return 60 * 60 * 24;
    }

    public int GetTimeBetweenResetItems()
    {
        // 2 days
        return 60 * 60 * 24 * 2;
    }

    /// <summary>
    /// One weighted pick per day. A day with no pool uses day 1's pool, so day 1 must have entries.
    /// </summary>
    public Prize[] GetRewards(bool isFirstTime)
    {
        Dictionary<int, List<Prize>> prizePositions = LoadDictionary();
        Prize[] dayPrizes = new Prize[GetNumOfDays()];
        for (int i = 0, length = dayPrizes.Length; i < length; i++)
        {
            int day = i + 1;
            List<Prize> possiblePrizes = new List<Prize>();
            if (prizePositions.ContainsKey(day))
            {
                possiblePrizes.AddRange(prizePositions[day]);
            }
            else
            {
                possiblePrizes.AddRange(prizePositions[1]);
            }
            float[] chances = new float[possiblePrizes.Count];
            for (int k = 0, kLength = chances.Length; k < kLength; k++)
            {
                chances[k] = possiblePrizes[k].weight;
            }
            dayPrizes[i] = possiblePrizes[AxesRandom.RandomByFrecuency(chances)];
        }
        // On the first run the unlock car replaces the drawn prize; the position must lie inside
        // num_of_days.
        if (isFirstTime)
        {
            dayPrizes[GetPositionCarUnlock()] = EconomyUtil.GetUnlockCar((CurrencyType)GetIdCarToUnlock(), 100, GetIdCarToUnlock());
        }
        return dayPrizes;
    }

    private Dictionary<int, List<Prize>> LoadDictionary()
    {
        // An empty cache is rebuilt on each call, so a table with no rows is read again every
        // time.
        if (dailyRewardPosiblePrize != null && dailyRewardPosiblePrize.Count > 0)
        {
            return dailyRewardPosiblePrize;
        }
        dailyRewardPosiblePrize = new Dictionary<int, List<Prize>>();
        for (int i = 0, length = gachaRewardsBO.Length; i < length; i++)
        {
            List<Prize> item = new List<Prize>();
            DailyRewardBO gachaRewardBO = gachaRewardsBO[i];
            // The pool for a day is copied and extended, then stored back, so rows for the same
            // day build up in order.
            if (dailyRewardPosiblePrize.ContainsKey(gachaRewardBO.day))
            {
                item.AddRange(dailyRewardPosiblePrize[gachaRewardBO.day]);
            }

            switch (gachaRewardBO.item_id)
            {
                case (int)HardCurrencyRewardsId.TICKET:
                    // For these reward kinds the row's weight is passed; amount and state are not
                    // used.
                    item.Add(EconomyUtil.GetTicket(1, gachaRewardBO.weight, 1));
                    break;
                case (int)HardCurrencyRewardsId.TICKET_REFILL:
                    item.Add(EconomyUtil.GetTicketRefill(gachaRewardBO.weight, 1));
                    break;
                case (int)HardCurrencyRewardsId.TICKET_ILIMITED:
                    item.Add(EconomyUtil.GetTicketIlimited(gachaRewardBO.weight, 1));
                    break;
                default:
                    // Item ids from 100 up are currency items; lower ids are blueprints.
                    if (gachaRewardBO.item_id >= 100)
                    {
                        item.Add(EconomyUtil.GetSc(Singleton<EconomyManager>.instance.hardCurrencyDAO.GetQuantity(gachaRewardBO.item_id), gachaRewardBO.weight, gachaRewardBO.item_id));
                    }
                    else
                    {
                        item.Add(EconomyUtil.GetBluePrint((CurrencyType)gachaRewardBO.item_id, gachaRewardBO.weight, gachaRewardBO.item_id, gachaRewardBO.amount, gachaRewardBO.state == 0 ? false : true));
                    }
                    break;
            }

            dailyRewardPosiblePrize[gachaRewardBO.day] = item;
        }

        return dailyRewardPosiblePrize;
    }
}
