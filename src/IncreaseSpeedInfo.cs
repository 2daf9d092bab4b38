/*
 * Parses one eight-cell row of speed settings by position. Integer cells go through TryParse and
 * become 0 when unreadable, while JumpSpeed, Acceleration and TriggerDistance keep the raw cell
 * text.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using LitJson;

[Serializable]
public class IncreaseSpeedInfo
{
    public int Index;
    [Header("速度")]
    public int PlayerSpeed;
    [Header("跳跃速度")]
    public string JumpSpeed;
    [Header("球跳越的高度，数值越小，越高")]
    public string Acceleration;
    [Header("多少米内跑这个速度")]
    public int Distance;
    [Header("调整触发距离")]
    public string TriggerDistance;
    [Header("多少米内跑这个速度")]
    public int Distance1;
    [Header("多少米内跑这个速度")]
    public int Distance2;
    /// <summary>
    /// Throws if the row has fewer than eight cells, since cells up to list[7] are read.
    /// </summary>
    public static IncreaseSpeedInfo Parse(List<string> list)
    {
        IncreaseSpeedInfo info = new IncreaseSpeedInfo();
        Int32.TryParse(list[0], out info.Index);
        Int32.TryParse(list[1], out info.PlayerSpeed);
        info.JumpSpeed = list[2];
        info.Acceleration = list[3];
        Int32.TryParse(list[4], out info.Distance);
        info.TriggerDistance = list[5];
        Int32.TryParse(list[6], out info.Distance1);
        Int32.TryParse(list[7], out info.Distance2);
        return info;
    }
}
