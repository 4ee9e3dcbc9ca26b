/*
 * Row of sc_item pairing an item id with a quantity.
 */
using UnityEngine;
using System;

[System.Serializable]
public class HardCurrencyBO
{
    public int id;
    public int quantity;
}
