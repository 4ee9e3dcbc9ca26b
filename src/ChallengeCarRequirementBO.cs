/*
 * Per-type row; ChallengeDAO indexes this table by type and reads pruebas.
 */
using UnityEngine;
using System;

[System.Serializable]
public class ChallengeCarRequirementBO
{
    public string requirement;
    public int pruebas;
}
