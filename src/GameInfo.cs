/*
 * Plain data holders of the game: kinds of track, mission and bullseye reward, and classes for
 * missions, bullseye badges, blueprints, ads profiles, workshop paints and local notifications.
 * The constructors only copy their arguments into fields. AdsPlayerManager picks one AdsPlayer row
 * by days played, and LocalNotificationElement is serializable so a scene can set it.
 */
using UnityEngine;

/// <summary>
/// Track, mission and bullseye reward kinds; their values are the ids of the economy tables.
/// </summary>
public enum TrackType {
	TRACK_1 = 1,
	TRACK_2 = 2
}

public enum MissionType {
	MISSION_1 = 1,
	MISSION_2 = 2
}

public enum BulleyesRewardType {
	REWARD_1 = 1,
	REWARD_2 = 2,
	REWARD_3 = 3
}

public class MissionData {
	public int id;
	public MissionType type;
	public int value;
	public int valueExtra;
	public int activationTimer;
	public int deactivationTimer;
	public Vector3 slot;
	public Price[] rewards;

	public MissionData(int id, MissionType type, int value, int valueExtra, int activationTimer, int deactivationTimer, Vector3 slot, Price[] rewards) {
		this.id = id;
		this.type = type;
		this.value = value;
		this.valueExtra = valueExtra;
		this.activationTimer = activationTimer;
		this.deactivationTimer = deactivationTimer;
		this.slot = slot;
		this.rewards = rewards;
	}
}

public class BulleyeInfo {
	public int badgeId;
	public int tier;
	public int cluster;

	public BulleyeInfo(int badgeId, int tier, int cluster) {
		this.badgeId = badgeId;
		this.tier = tier;
		this.cluster = cluster;
	}
}

public class BluePrintInfo {
	public int id;

	public BluePrintInfo(int id) {
		this.id = id;
	}
}

public class AdsPlayer {
	/// <summary>
	/// AdsPlayerManager takes the last row in table order whose days is at most the days played,
	/// counted from 1 on the first day; for example, rows 1, 3 and 7 on day 5 pick row 3.
	/// </summary>
	public int days;
	public int secondsBetweenAds;
	/// <summary>
	/// Above 0 turns on both banners and interstitials in AdsPlayerManager.
	/// </summary>
	public int percentageHeyzap;
	public int percentageCrosspromo;

	public AdsPlayer(int days, int secondsBetweenAds, int percentageHeyzap, int percentageCrosspromo) {
		this.days = days;
		this.secondsBetweenAds = secondsBetweenAds;
		this.percentageHeyzap = percentageHeyzap;
		this.percentageCrosspromo = percentageCrosspromo;
	}
}

/// <summary>
/// A paint of the workshop; WorkshopDAO fills all but the id.
/// </summary>
public class ColorInfo {
	public string id;
	public string type;
	public int price;
	public int type_index;
}

[System.Serializable]
public class LocalNotificationElement {
	public int id;
	public bool enable;
	public int priority;
	public float timeLeft;
	public bool mustShow;
}

[System.Serializable]
public class Screenshot {
}
