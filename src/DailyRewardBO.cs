/*
 * Candidate daily reward; DailyRewardDAO groups rows by day and draws by weight.
 */
using UnityEngine;
using System;

[System.Serializable]
public class DailyRewardBO
{
    public int item_id;
    public int amount;
    public int state;
    public int weight;
    public int day;
}
