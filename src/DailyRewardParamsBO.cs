/*
 * Daily reward settings; DailyRewardDAO treats position_car_unlock as counting from 1.
 */
using UnityEngine;
using System;

[System.Serializable]
public class DailyRewardParamsBO
{
    public int num_of_days;
    public int position_car_unlock;
    public int id_car_unlock;
}
