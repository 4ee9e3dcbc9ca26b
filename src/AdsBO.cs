/*
 * Serializable data object holding four integer ad and video reward settings.
 */
using System;

[Serializable]
public class AdsBO
{
	public int time_first_ad;

	public int video_reward_sc;

	public int max_amount_video_reward;

	public int video_reward_cooldown;
}
