using System;

/// <summary>
/// ID is the car_id of the economy tables.
/// </summary>
[Serializable]
public class CarInfo {
	public int ID;
	public CarProgress carProgress;
	public CarParameters parameters;
}

[Serializable]
public class CarParameters {
	public int characterId;
}

/// <summary>
/// unlockedSlots is a RigSlotIndex name, e.g. "FRONT_2".
/// </summary>
[Serializable]
public class CarProgress {
	public int level;
	public int characterIndex;
	public string unlockedSlots;
	public Price[] upgradePrice;

	public CarProgress(int level, Price[] upgradePrice) {
		this.level = level;
		this.upgradePrice = upgradePrice;
	}
}

public class CarTrunk {
	public int carId;
	public int timer;
	public int capacity;

	public CarTrunk(int carId, int timer, int capacity) {
		this.carId = carId;
		this.timer = timer;
		this.capacity = capacity;
	}
}

/// <summary>
/// Slot names carry their position after the underscore.
/// </summary>
public enum RigSlotIndex {
	FRONT_1,
	FRONT_2,
	REAR_1,
	REAR_2
}

public class Slots {
	public string name;
	public int index;
	public int position;

	public Slots(string name, int index, int position) {
		this.name = name;
		this.index = index;
		this.position = position;
	}
}

public static class CarUtil {

	/// <summary>
	/// The car's rig position number, built from its unlocked slot as CarDAO builds a slot row's.
	/// </summary>
	public static int GetCarId(CarInfo carInfo) {
		return CarDAO.GetRigPosition(carInfo.carProgress.unlockedSlots);
	}
}
