/*
 * Gacha item row with one integer per tier for item_id.
 */
using UnityEngine;
using System;

[System.Serializable]
public class GachaTiersBO
{
    public int item_id;
    public int[] tier;
}
