/*
 * Ticket table row with a maximum count and a free timer.
 */
using UnityEngine;
using System;

[System.Serializable]
public class TicketsBO
{
    public int max_tickets;
    public int timer_free;
}
