/*
 * Turns mission, per-car reward and slot rows into MissionData, joining the three tables by
 * mission id.
 */
using UnityEngine;
using System;

[System.Serializable]
public class MissionDAO : GenericDAO {

	[SerializeField]
	MissionsBO[] missionsBO;
	[SerializeField]
	MissionsRewardsBO[] missionsRewardsBO;
	[SerializeField]
	SlotsBO[] slotsBO;

	public MissionDAO (EconomyBO economyData) : base(economyData) {
		this.missionsBO = economyData.missions;
		this.missionsRewardsBO = economyData.missions_rewards_per_cars;
		this.slotsBO = economyData.slots;
	}

	public MissionData[] GetMissionsDataByType(MissionType type) {
		// Array.FindAll returns an empty array when nothing matches, so a type with no missions
		// gives an empty result.
		MissionsBO[] missionsFound = Array.FindAll(missionsBO, x => x.mission_type_id == (int)type);

		if (missionsFound != null) {
			MissionData[] newMissionData = new MissionData[missionsFound.Length];

			for (int i = 0, count = missionsFound.Length; i < count; i++) {
				MissionsBO currentMissionBO = missionsFound[i];
				// The stored integer type is cast back to MissionType, and the mission id finds
				// this mission's slot and reward rows.
				newMissionData[i] = new MissionData(currentMissionBO.mission_id, (MissionType)currentMissionBO.mission_type_id, 
				                                    currentMissionBO.value, currentMissionBO.value_extra, 
				                                    currentMissionBO.activation_timer, currentMissionBO.deactivation_timer, 
				                                    GetSlot(currentMissionBO.mission_id), GetRewards(currentMissionBO.mission_id));
			}

			return newMissionData;
		}

		return null;
	}

	private Price[] GetRewards(int missionId) {
		MissionsRewardsBO rewardBO = Array.Find(missionsRewardsBO, x => x.mission_id == missionId);

		if (rewardBO != null){
			// One hard-currency price per entry of the row's car array; a mission without a
			// rewards row gets null.
			Price[] rewards = new Price[rewardBO.car.Length];
			for (int i = 0, count = rewards.Length; i < count; i++) {
				rewards[i] = new Price(rewardBO.car[i], CurrencyType.HARD_CURRENCY);
			}
			return rewards;
		}

		return null;
	}

	private Vector3 GetSlot(int missionId) {
		SlotsBO slotBO = Array.Find(slotsBO, x => x.mission_id == missionId);
		// The three slot values become x, y and z of the vector, e.g. slots 1, 4 and 0 give (1, 4,
		// 0).
		return new Vector3(slotBO.slot_1, slotBO.slot_2, slotBO.slot_3);
	}
}
