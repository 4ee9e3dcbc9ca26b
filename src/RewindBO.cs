/*
 * Row of rebobinado holding a rewind time in minutes.
 */
using UnityEngine;
using System;

[System.Serializable]
public class RewindBO
{
    public int time_rewind_minutes;

}
