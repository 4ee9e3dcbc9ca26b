/*
 * Single-field row holding a notification cooldown in hours.
 */
using UnityEngine;
using System;

[System.Serializable]
public class NotificationsCoolDownBO
{
    public float cooldown_hours;
}
