using UnityEngine;
using System;

/// <summary>
/// Price and free timer of the gacha; GachaDAO reads only the first row.
/// </summary>
[System.Serializable]
public class GachaParametersBO
{
    public int gacha_price;
    public int gacha_free_timer;

}
