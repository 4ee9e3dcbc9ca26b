/*
 * Challenge timer row; ChallengeDAO reads timer_hours from the first row.
 */
using UnityEngine;
using System;

[System.Serializable]
public class ChallengeTimerBO
{
    public int timer_hours;

}
