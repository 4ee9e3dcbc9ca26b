using UnityEngine;
using System;

/// <summary>
/// slot is a RigSlotIndex name, e.g. "REAR_1".
/// </summary>
[Serializable]
public class CarInfoBO {
	public int car_id;
	public string slot;
	public int unlock_time;
}

public class DataCarInfoBO : ScriptableObject {
	public CarInfoBO[] cars;
}

public class DataCarPriceBO : ScriptableObject {
	public CarPriceBO[] prices;
}
