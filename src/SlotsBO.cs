/*
 * Row of slots giving three slot values for a mission id.
 */
using UnityEngine;
using System;

[System.Serializable]
public class SlotsBO
{
    public int mission_id;
    public int slot_1;
    public int slot_2;
    public int slot_3;
}
