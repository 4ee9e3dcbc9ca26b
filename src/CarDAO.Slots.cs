/*
 * Economy lookups for cars: slot-filtered car lists, start and slot prices, and minigame score
 * thresholds. The car lists and GetPrice load the first DataCarInfoBO or DataCarPriceBO asset
 * under the economy data path on every call, while the other methods read the serialized arrays.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using System.Linq;

public partial class CarDAO : GenericDAO {

	[SerializeField]
	private CarPriceBO[] dataPriceBO;
	[SerializeField]
	private MinigameScoreNeededBO[] dataMinigamesBO;

	public List<CarInfoBO> GetCarInfoBOSlot() {
		CarInfoBO[] data = Resources.LoadAll<DataCarInfoBO>(Singleton<GlobalParameters>.instance.DATA_PATH_ECONOMY)[0].cars;
		return (from x in data where x.car_id != 0 select x).ToList();
	}
	
	public List<CarInfoBO> GetCarInfoBOSlot(int position) {
		CarInfoBO[] data = Resources.LoadAll<DataCarInfoBO>(Singleton<GlobalParameters>.instance.DATA_PATH_ECONOMY)[0].cars;
		return (from x in data where x.car_id != 0 where GetRigPosition(x.slot) == position select x).ToList();
	}
	
	/// <summary>
	/// slot must be a RigSlotIndex name with text after its first underscore. The suffix is
	/// right-padded to two digits, so a slot of enum value 2 with suffix "5" gives 100000 + 20000 +
	/// 50 = 120050, suffix "12" gives 120012, and suffix "0" gives 120000.
	/// </summary>
	internal static int GetRigPosition(string slot) {
		int slotIndex = (int)(Enum.Parse(typeof(RigSlotIndex), slot));
		
		string slotPositionString = slot.Split('_')[1];
		
		int slotPosition = 0;
		if (slotPositionString != "0") {
			slotPosition = Convert.ToInt32(slotPositionString.PadRight(2, '0'));
		}
		
		return 100000 + slotIndex * 10000 + slotPosition;
	}

	public Price GetInitPrice(CarInfo carInfo) {
		// Integer division drops the last two digits, so a car id of 1203 or -1203 selects price
		// row 12.
		int value = Math.Abs(CarUtil.GetCarId(carInfo) / 100);
		CarPriceBO price = Array.Find(dataPriceBO, x => x.id == value);
		return new Price(price.sc_start, (CurrencyType)carInfo.parameters.characterId);
	}

	public Price GetPrice(int slot) {
		
		var prices = Resources.LoadAll<DataCarPriceBO>(Singleton<GlobalParameters>.instance.DATA_PATH_ECONOMY)[0].prices;

		CarPriceBO currentCarPriceBO = Array.Find(prices, x => x.id == slot);

		return new Price(currentCarPriceBO.sc_item, CurrencyType.HARD_CURRENCY);
	}

	public float GetRabbitScoreNeeded(TrackType tracktype) {
		MinigameScoreNeededBO data = Array.Find(dataMinigamesBO, x => x.track_id == (int)tracktype);

		return data.rabbit_random;
	}
}
