/*
 * Builds the sequence of daily login prizes from the daily_rewards and daily_rewards_params
 * tables. LoadDictionary converts the reward rows once into lists of candidate Prize objects
 * grouped by day and caches them. GetRewards then draws one candidate per day by weight, falling
 * back to day 1's candidates for days without rows. On a first run it puts a car unlock in the
 * configured slot. Fixed intervals of one and two days, in seconds, are exposed for timing.
 */
using UnityEngine;
using System.Collections.Generic;
using System;

[System.Serializable]
public class DailyRewardDAO : GenericDAO
{
    [SerializeField] private DailyRewardBO[] dailyRewardsBO;
    [SerializeField] private DailyRewardParamsBO dailyRewardsParamsBO;

    /// <summary>
    /// Filled lazily by LoadDictionary, and null until GetRewards first runs.
    /// </summary>
    private Dictionary<int, List<Prize>> dailyRewardPosiblePrize;

    public DailyRewardDAO(EconomyBO economyData)
        : base(economyData)
    {
        dailyRewardsBO = economyData.daily_rewards;
        dailyRewardsParamsBO = economyData.daily_rewards_params[0];
    }

    public int GetNumOfDays()
    {
        return dailyRewardsParamsBO.num_of_days;
    }

    public int GetPositionCarUnlock()
    {
        // The table position counts from 1, and subtracting 1 gives the index GetRewards writes
        // to. A value of 3 sets dayPrizes[2].
        return dailyRewardsParamsBO.position_car_unlock - 1;
    }

    public int GetIdCarToUnlock()
    {
        return dailyRewardsParamsBO.id_car_unlock;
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

    public Prize[] GetRewards(bool isFirstTime)
    {
        Dictionary<int, List<Prize>> prizePositions = LoadDictionary();
        // num_of_days sets the length, independent of how many days the reward table covers.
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
                // Day 1 must have rows whenever any day lacks them, or this lookup throws
                // KeyNotFoundException.
                possiblePrizes.AddRange(prizePositions[1]);
            }
            float[] chances = new float[possiblePrizes.Count];
            for (int k = 0, kLength = chances.Length; k < kLength; k++)
            {
                chances[k] = possiblePrizes[k].weight;
            }
            // Candidates are shared Prize objects, so the same instance can be chosen for several
            // days.
            dayPrizes[i] = possiblePrizes[AxesRandom.RandomByFrecuency(chances)];
        }
        // The drawn prize in that slot is replaced. A position_car_unlock of 0, or one past
        // num_of_days, makes the index invalid and throws.
        if (isFirstTime)
        {
            dayPrizes[GetPositionCarUnlock()] = EconomyUtil.GetUnlockCar((CurrencyType)GetIdCarToUnlock(), 100, GetIdCarToUnlock());
        }
        return dayPrizes;
    }

    private Dictionary<int, List<Prize>> LoadDictionary()
    {
        // The cache is rebuilt only when it is missing or empty, so an empty reward table is
        // reread on every call.
        if (dailyRewardPosiblePrize != null && dailyRewardPosiblePrize.Count > 0)
        {
            return dailyRewardPosiblePrize;
        }
        dailyRewardPosiblePrize = new Dictionary<int, List<Prize>>();
        for (int i = 0, length = dailyRewardsBO.Length; i < length; i++)
        {
            List<Prize> item = new List<Prize>();
            DailyRewardBO dailyRewardBO = dailyRewardsBO[i];
            // When a day already has candidates, they are copied into the new list before this
            // row's prize is appended.
            if (dailyRewardPosiblePrize.ContainsKey(dailyRewardBO.day))
            {
                item.AddRange(dailyRewardPosiblePrize[dailyRewardBO.day]);
            }

            switch (dailyRewardBO.item_id)
            {
                case (int)HardCurrencyRewardsId.TICKET:
                    item.Add(EconomyUtil.GetTicket(1, dailyRewardBO.weight, 1));
                    break;
                case (int)HardCurrencyRewardsId.TICKET_REFILL:
                    item.Add(EconomyUtil.GetTicketRefill(dailyRewardBO.weight, 1));
                    break;
                case (int)HardCurrencyRewardsId.TICKET_ILIMITED:
                    item.Add(EconomyUtil.GetTicketIlimited(dailyRewardBO.weight, 1));
                    break;
                default:
                    // Ids from 100 up become hard-currency prizes with a quantity from
                    // hardCurrencyDAO. Lower ids become blueprints, and a nonzero state is passed
                    // as true.
                    if (dailyRewardBO.item_id >= 100)
                    {
                        item.Add(EconomyUtil.GetSc(Singleton<EconomyManager>.instance.hardCurrencyDAO.GetQuantity(dailyRewardBO.item_id), dailyRewardBO.weight, dailyRewardBO.item_id));
                    }
                    else
                    {
                        item.Add(EconomyUtil.GetBluePrint((CurrencyType)dailyRewardBO.item_id, dailyRewardBO.weight, dailyRewardBO.item_id, dailyRewardBO.amount, dailyRewardBO.state != 0));
                    }
                    break;
            }

            // Indexer assignment rather than Add, so a repeated day replaces its entry with the
            // grown list instead of throwing.
            dailyRewardPosiblePrize[dailyRewardBO.day] = item;
        }

        return dailyRewardPosiblePrize;
    }
}
