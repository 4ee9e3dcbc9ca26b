/*
 * Per-mission reward row with one integer entry per car.
 */
using UnityEngine;
using System;

[System.Serializable]
public class MissionsRewardsBO
{
    public int mission_id;
    public int[] car;
}
