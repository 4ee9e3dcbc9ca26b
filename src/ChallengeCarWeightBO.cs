/*
 * Car weight row; ChallengeDAO expects one row per car id.
 */
using UnityEngine;
using System;

[System.Serializable]
public class ChallengeCarWeightBO
{
    public int car_id;
    public int weight;
}
