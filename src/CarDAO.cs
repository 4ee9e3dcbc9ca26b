/*
 * Answers car economy questions from an EconomyBO: purchase prices and rank range per car, trunk
 * capacity and timer per upgrade step, upgrade cost per step, and the badge-to-currency factor.
 * Lookups scan the stored arrays with Array.Find on car id and, where relevant, step_upgrade.
 * Prices come back as Price lists that hold a hard-currency part and a blueprint part only when
 * each amount is positive. The constructor also assigns dataPriceBO and dataMinigamesBO from the
 * car_prices and minigame_score_needed tables.
 */
using UnityEngine;
using System.Collections.Generic;
using System;

[System.Serializable]
public partial class CarDAO : GenericDAO
{
    [SerializeField] private CarPricesBO[] carPricesBO;
    [SerializeField] private TrunkBO[] trunkBO;
    [SerializeField] private TrunkStartTimerBO[] trunkStartTimerBO;
    [SerializeField] private UpgradesBO[] upgradesBO;
    [SerializeField] private InsigniasFactorBO insigniasFactorBO;

    public CarDAO(EconomyBO economyData)
        : base(economyData)
    {
        carPricesBO = economyData.car_prices;
        trunkBO = economyData.maletero;
        trunkStartTimerBO = economyData.maletero_start_timer;
        upgradesBO = economyData.upgrades;
        insigniasFactorBO = economyData.insignias_sc[0];
        this.dataPriceBO = economyData.car_prices;

        dataMinigamesBO = economyData.minigame_score_needed;
    }

    public Price[] GetPricesById(int carId)
    {
        List<Price> result = new List<Price>();
        CarPricesBO carPriceBO = Array.Find(carPricesBO, x => x.car_id == carId);
        if (carPriceBO != null && carPriceBO.sc_price > 0)
        {
            // sc_price is paired with HARD_CURRENCY. A car with both amounts gets two entries,
            // while an unknown car id gives an empty array.
            result.Add(new Price(carPriceBO.sc_price, CurrencyType.HARD_CURRENCY));
        }
        if (carPriceBO != null && carPriceBO.blueprint_quantity > 0)
        {
            result.Add(new Price(carPriceBO.blueprint_quantity, (CurrencyType)carPriceBO.blueprint_id));
        }
        return result.ToArray();
    }

    public CarTrunk GetTrunkByCar(CarInfo carInfo)
    {
        // Uses the car's current level as the upgrade step.
        return GetTrunkByCar(carInfo, carInfo.carProgress.level);
    }

    public CarTrunk GetTrunkByCar(CarInfo carInfo, int level)
    {
        // trunkBO must hold a row for this car and step, since Array.Find returns null otherwise
        // and its fields are read next.
        TrunkBO trunkCarBO = Array.Find(trunkBO, x => x.car_id == carInfo.ID && x.step_upgrade == level);
        return new CarTrunk(trunkCarBO.car_id, trunkCarBO.timer, trunkCarBO.capacidad_sc);
    }

    public CarProgress GetProgressByCar(CarInfo carInfo)
    {
        return GetProgressByCarAnLevel(carInfo, carInfo.carProgress.level);
    }

    public CarProgress GetProgressByCarAnLevel(CarInfo carInfo, int level)
    {
        // As with trunks, a row must exist for this car and level before its prices are read.
        UpgradesBO upgradeBO = Array.Find(upgradesBO, x => x.car_id == carInfo.ID && x.step_upgrade == level);
        List<Price> upgradePrice = new List<Price>();
        if (upgradeBO.sc_price > 0)
        {
            upgradePrice.Add(new Price(upgradeBO.sc_price, CurrencyType.HARD_CURRENCY));
        }
        if (upgradeBO.blueprint_quantity > 0)
        {
            upgradePrice.Add(new Price(upgradeBO.blueprint_quantity, (CurrencyType)upgradeBO.blueprint_id));
        }
        return new CarProgress(upgradeBO.step_upgrade, upgradePrice.ToArray());
    }

    public int GetProgressLimitLevel(CarInfo carInfo)
    {
        // The limit is the number of upgrade rows for the car. For example, five rows give 5,
        // whatever their step values.
        return Array.FindAll(upgradesBO, x => x.car_id == carInfo.ID).Length;
    }

    public int[] GetRanks(int carId)
    {
        CarPricesBO carPriceBO = Array.Find(carPricesBO, x => x.car_id == carId);
        if (carPriceBO == null)
        {
            // An unknown car gets [0, 0].
            return new int[2];
        }
        return new int[2] { carPriceBO.rank_min, carPriceBO.rank_max };
    }

    public int GetConversionFactorBadgesSC()
    {
        // Integer division truncates, so sc 250 over insignia 100 yields 2. An insignia value of 0
        // throws DivideByZeroException.
        return insigniasFactorBO.sc / insigniasFactorBO.insignia;
    }
}
