/*
 * Row of skip_timers_with_blueprints: a time, then eight car slots. Each slot pairs a blueprint
 * value stored as text with an integer quantity.
 */
using UnityEngine;
using System;

[System.Serializable]
public class SkipTimersBO
{
    public int time;
    public string car_1_blueprint;
    public int car_1_quantity;
    public string car_2_blueprint;
    public int car_2_quantity;
    public string car_3_blueprint;
    public int car_3_quantity;
    public string car_4_blueprint;
    public int car_4_quantity;
    public string car_5_blueprint;
    public int car_5_quantity;
    public string car_6_blueprint;
    public int car_6_quantity;
    public string car_7_blueprint;
    public int car_7_quantity;
    public string car_8_blueprint;
    public int car_8_quantity;
}
