/*
 * Roulette row pairing an id with an integer weight.
 */
using UnityEngine;
using System;

[System.Serializable]
public class RouletteBO
{
    public int id;
    public int weight;
}
