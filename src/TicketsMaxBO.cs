/*
 * Single-field row holding a maximum ticket count.
 */
using UnityEngine;
using System;

[System.Serializable]
public class TicketsMaxBO
{
    public int max_tickets;
}
