/*
 * Row of ruleta_timer holding a timer in hours.
 */
using UnityEngine;
using System;

[System.Serializable]
public class RouletteTimerBO
{
    public int timer_hours;

}
