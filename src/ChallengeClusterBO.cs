/*
 * Links a challenge id to its cluster for ChallengeDAO lookups.
 */
using UnityEngine;
using System;

[System.Serializable]
public class ChallengeClusterBO
{
    public int challenge_id;
    public int cluster;
}
