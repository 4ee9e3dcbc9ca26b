/*
 * Trunk row per car and upgrade step, read by CarDAO.GetTrunkByCar.
 */
using UnityEngine;
using System;

[System.Serializable]
public class TrunkBO
{
    public int car_id;
    public int step_upgrade;
    public int capacidad_sc;
    public int timer;
}
