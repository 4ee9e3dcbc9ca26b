using UnityEngine;
using System;

/// <summary>
/// Only the gacha fields are stored here; the shown code does not read them.
/// </summary>
[System.Serializable]
public class GachaParametersBO
{
    public int gacha_price;
    public int gacha_free_timer;

}
