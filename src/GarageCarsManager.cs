using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// The cars of the garage, in the order the garage shows them.
/// </summary>
public class GarageCarsManager : MonoBehaviour {
	public CarListLogic carListLogic;
}

[System.Serializable]
public class CarListLogic {
	public List<CarDummyInfo> carList = new List<CarDummyInfo>();
}

[System.Serializable]
public class CarDummyInfo {
	public DummyCarStatus dummyCarStatus;

	public bool IsUnlocked() {
		return dummyCarStatus.isUnlocked;
	}
}

[System.Serializable]
public class DummyCarStatus {
	public CarInfo carInfo;
	public bool isUnlocked;
}
