/*
 * Row of the foto table holding a photo reset time in minutes.
 */
using UnityEngine;
using System;

[System.Serializable]
public class PhotoBO
{
    public int reset_photo_minutes;

}
