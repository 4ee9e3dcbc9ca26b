/*
 * Per-challenge ticket cost; ChallengeDAO reads only the first row.
 */
using UnityEngine;
using System;

[System.Serializable]
public class ChallengeTicketBO
{
    public int tickets;
}
