/*
 * Notification row pairing an id with an integer active value.
 */
using UnityEngine;
using System;

[System.Serializable]
public class NotificationsBO
{
    public int id;
    public int active;
}
