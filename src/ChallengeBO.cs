/*
 * Challenge prize row; ChallengeDAO reads rewards as alternating blueprint and currency values.
 */
using UnityEngine;
using System;

[System.Serializable]
public class ChallengeBO
{
    public int challenge_id;
    public int ticket_1;
    public int ticket_full;
    public int[] rewards;

}
