/*
 * Row of the missions table: mission type, values, and activation and deactivation timers.
 */
using UnityEngine;
using System;

[System.Serializable]
public class MissionsBO
{
    public int mission_id;
    public int mission_type_id;
    public int value;
    public int value_extra;
    public int activation_timer;
    public int deactivation_timer;
}
