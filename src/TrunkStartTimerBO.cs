/*
 * Row of maletero_start_timer with a trunk percentage and a timer percentage.
 */
using UnityEngine;
using System;

[System.Serializable]
public class TrunkStartTimerBO
{
    public int percentage_maletero;
    public int percentage_timer;
}
