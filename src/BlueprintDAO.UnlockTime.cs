/*
 * Finds a car's unlock_time: the CarDAO slot row for its rig position whose slot name parses to
 * the same RigSlotIndex as the car's unlocked slot.
 */
using UnityEngine;
using System;

public partial class BlueprintDAO : GenericDAO {

	public int GetUnlockTime(CarInfo carInfo) {
		int rigPosition = CarUtil.GetCarId(carInfo);

		Slots slotToUnlock = ExtractSlot(carInfo.carProgress.unlockedSlots);

		return Singleton<EconomyManager>.instance.carDAO.GetCarInfoBOSlot(rigPosition).Find(x => (int)Enum.Parse(typeof(RigSlotIndex), x.slot) == slotToUnlock.index).unlock_time;
	}

	private Slots ExtractSlot(string slot) {
		int slotIndex = (int)(Enum.Parse(typeof(RigSlotIndex), slot));
		// For example, "FRONT_2" gives name FRONT, index 1 and position 2.
		string slotName = slot.Split('_')[0];
		int slotPosition = Convert.ToInt32(slot.Split('_')[1]);
		return new Slots(slotName, slotIndex, slotPosition);
	}	
}
