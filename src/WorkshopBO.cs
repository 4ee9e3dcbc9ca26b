/*
 * Row of the vanity table: text id, price, type and type index.
 */
using UnityEngine;
using System;

[System.Serializable]
public class WorkshopBO
{
    public string id;
    public int price;
    public string type;
    public int type_index;
}
