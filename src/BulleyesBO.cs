/*
 * Row types of the bullseye tables, one per table: badges with tier and cluster, entrypoint and
 * cluster tier arrays, rewards and a timer in hours.
 */
using System;

[Serializable]
public class BulleyesBO {
	public int badge_id;
	public int tier;
	public int cluster;
}

[Serializable]
public class BulleyesEntrypointsChancesBO {
	public int[] entrypoint_tier;
}

[Serializable]
public class BulleyesRewardBO {
	public int reward;
}

[Serializable]
public class BulleyesClusterBO {
	public int cluster;
	public int[] diana_tier;
}

[Serializable]
public class BulleyesTimersBO {
	public float timer_hours;
}
