/*
 * Reads challenge settings from an EconomyBO: clusters, challenge counts per type, car weights, a
 * timer, ticket cost and prize lists. The constructor builds the first-completion prize list for
 * each row of pruebas_rewards_1_time and caches it by challenge id. Repeat-completion prizes are
 * rebuilt from pruebas_rewards_2_time on every request. Prize building calls
 * Singleton<EconomyManager>.instance.hardCurrencyDAO, so that instance must be reachable when this
 * object is constructed.
 */
using UnityEngine;
using System.Collections.Generic;
using System;

[System.Serializable]
public class ChallengeDAO : GenericDAO
{
    [SerializeField] private ChallengeBO[] data1TimeBO;
    [SerializeField] private ChallengeBO[] data2TimeBO;
    [SerializeField] private ChallengeClusterBO[] dataClusterBO;
    [SerializeField] private ChallengeCarRequirementBO[] dataCarRequirementBO;
    [SerializeField] private ChallengeTimerBO dataTimersBO;
    [SerializeField] private ChallengeCarWeightBO[] dataCarWeightsBO;
    [SerializeField] private ChallengeTicketBO ticketsBO;

    /// <summary>
    /// Keyed by challenge_id. An id that appears twice in pruebas_rewards_1_time throws from
    /// Dictionary.Add in the constructor.
    /// </summary>
    [SerializeField] private Dictionary<int, ChallengeDAOPrizes> thimblerigPrizes;

    public ChallengeDAO(EconomyBO economyData)
        : base(economyData)
    {
        data1TimeBO = economyData.pruebas_rewards_1_time;
        data2TimeBO = economyData.pruebas_rewards_2_time;
        dataClusterBO = economyData.pruebas_clusters;
        dataCarRequirementBO = economyData.prueba_car_requirement;
        dataTimersBO = economyData.pruebas_timer[0];
        dataCarWeightsBO = economyData.pruebas_car_requirement;
        ticketsBO = economyData.tickets_por_prueba[0];
        thimblerigPrizes = new Dictionary<int, ChallengeDAOPrizes>();
        for (int i = 0, length = data1TimeBO.Length; i < length; i++)
        {
            ChallengeDAOPrizes challengePrizes = new ChallengeDAOPrizes();
            challengePrizes.firstTime = BuildThimblerigPrizeById(data1TimeBO[i].challenge_id, true);
            thimblerigPrizes.Add(data1TimeBO[i].challenge_id, challengePrizes);
        }
    }

    public int GetClusterByChallenge(int id)
    {
        ChallengeClusterBO dataCluster = Array.Find(dataClusterBO, x => x.challenge_id == id);
        if (dataCluster != null)
        {
            return dataCluster.cluster;
        }
        // A missing id is logged and answered with -1.
        Logger.LogError("ChallengeDAO", "No existe cluster para el challenginfo: " + id + " en tabla 'pruebas_clusters'");
        return -1;
    }

    public int GetClustersLength()
    {
        List<int> clusters = new List<int>();
        // Counts distinct cluster numbers: clusters 1, 1, 2, 3 give 3.
        for (int i = 0, length = dataClusterBO.Length; i < length; i++)
        {
            if (!clusters.Contains(dataClusterBO[i].cluster))
            {
                clusters.Add(dataClusterBO[i].cluster);
            }
        }
        return clusters.Count;
    }

    public float GetTimeBetweenChargeChallenges()
    {
        return dataTimersBO.timer_hours;
    }

    public int GetNumberOfChallengesByType(int type)
    {
        // A type at or past the table length falls back to 1 challenge. Negative types still
        // throw.
        if (dataCarRequirementBO.Length <= type)
        {
            return 1;
        }
        return dataCarRequirementBO[type].pruebas;
    }

    public float[] GetCarWeight(CarInfo[] cars)
    {
        float[] result = new float[cars.Length];
        for (int i = 0, length = cars.Length; i < length; i++)
        {
            // Every car must have a weight row, because a missing row leaves weight null when its
            // field is read.
            ChallengeCarWeightBO weight = Array.Find(dataCarWeightsBO, x => x.car_id == cars[i].ID);
            result[i] = weight.weight;
        }
        return result;
    }

    public int GetTicketsSpendByChallenge()
    {
        return ticketsBO.tickets;
    }

    // Prizes
    public List<Prize> GetThimblerigPrizeById(int id, bool isFirstTimeCompleted)
    {
        List<Prize> result = new List<Prize>();
        // Ids missing from the first-time cache are logged and get an empty list, even for repeat
        // completions.
        if (!thimblerigPrizes.ContainsKey(id))
        {
            Logger.LogError("ChallengeDAO", "No existe rewards del trilero para la prueba: " + id + "");
            return result;
        }

        ChallengeDAOPrizes challenge = thimblerigPrizes[id];
        if (isFirstTimeCompleted)
        {
            // Returns the cached list itself, so a caller that modifies it also changes every
            // later first-time result for this id.
            result = challenge.firstTime;
        }
        else
        {
            // Repeat prizes are not cached and are built fresh on each call.
            result = BuildThimblerigPrizeById(id, false);
        }
        return result;
    }

    private List<Prize> BuildThimblerigPrizeById(int id, bool isFirstTimeCompleted)
    {
        ChallengeBO challengeBO = null;
        if (isFirstTimeCompleted)
        {
            // The row must exist in the chosen table, since challengeBO.rewards is read without a
            // null check.
            challengeBO = Array.Find(data1TimeBO, x => x.challenge_id == id);
        }
        else
        {
            challengeBO = Array.Find(data2TimeBO, x => x.challenge_id == id);
        }
        List<Prize> challengePrizes = new List<Prize>();
        // blueprintId and itemId advance on every even or odd slot, even when the value is 0, so
        // each position always maps to the same id.
        int blueprintId = 1;
        int itemId = 101;
        for (int i = 0, length = challengeBO.rewards.Length; i < length; i++)
        {
            // Example: rewards [3, 0, 0, 50] gives a blueprint prize for id 1 from value 3 and a
            // hard-currency prize for item 102 from value 50. Blueprint 2 and item 101 are
            // skipped.
            if (i % 2 == 0)
            {
                if (challengeBO.rewards[i] > 0)
                {
                    challengePrizes.Add(EconomyUtil.GetBluePrint((CurrencyType)blueprintId, challengeBO.rewards[i], blueprintId, 1, false));
                }
                ++blueprintId;
            }
            else
            {
                if (challengeBO.rewards[i] > 0)
                {
                    // The prize quantity comes from hardCurrencyDAO.GetQuantity(itemId). The
                    // reward value goes in the second argument, the same position DailyRewardDAO
                    // fills with a row's weight.
                    challengePrizes.Add(EconomyUtil.GetSc(Singleton<EconomyManager>.instance.hardCurrencyDAO.GetQuantity(itemId), challengeBO.rewards[i], itemId));
                }
                ++itemId;
            }
        }
        if (challengeBO.ticket_1 > 0)
        {
            challengePrizes.Add(EconomyUtil.GetTicket(1, challengeBO.ticket_1, 1));
        }
        if (challengeBO.ticket_full > 0)
        {
            challengePrizes.Add(EconomyUtil.GetTicketRefill(challengeBO.ticket_full, 1));
        }
        return challengePrizes;
    }

    public float GetTimeBetweenChargeReRoll()
    {
        // A fixed 300, independent of any table.
        return 300;
    }

    /// <summary>
    /// Caches only first-time prizes, since repeat prizes are rebuilt on each request.
    /// </summary>
    private class ChallengeDAOPrizes
    {
        public List<Prize> firstTime;
    }
}
