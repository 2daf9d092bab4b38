/*
 * Parses a three-cell level row; Index, from the first cell, is the key LevelConfig uses to look
 * levels up, and an unreadable Score becomes 0.
 */
using LitJson;
using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 关卡数据类
/// </summary>
[Serializable]
public class LevelInfo
{
    public int Index;
    [Header("名字")]
    public string Name;
    [Header("分数")]
    public int Score;

    public static LevelInfo Parse(List<string> list)
    {
        LevelInfo info = new LevelInfo();
        Int32.TryParse(list[0], out info.Index);
        info.Name = list[1];
        Int32.TryParse(list[2], out info.Score);
        return info;
    }
}
