/*
 * Upgrade cost per car and step; CarDAO counts rows for level limits.
 */
using UnityEngine;
using System;

[System.Serializable]
public class UpgradesBO
{
    public int car_id;
    public int step_upgrade;
    public int sc_price;
    public int blueprint_id;
    public int blueprint_quantity;
}
