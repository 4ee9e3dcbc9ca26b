/*
 * Row of gacha_rolls holding one integer per tier.
 */
using UnityEngine;
using System;

[System.Serializable]
public class GachaRollsBO
{
    public int[] tier;
}
