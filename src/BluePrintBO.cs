using System;

[Serializable]
public class BluePrintSpawnerBO {
	public int tier;
}

/// <summary>
/// Weight of one blueprint in each spawner tier; 0 leaves it out of that tier.
/// </summary>
[Serializable]
public class BluePrintTiersBO {
	public int blueprint_id;
	public int tier_1;
	public int tier_2;
	public int tier_3;
	public int tier_4;
}

[Serializable]
public class BluePrintTimersBO {
	public float timer_seconds;
	public int max_blueprints;
}
