/*
 * A serializable reward entry (index, time in seconds, count), built by Parse from the first three
 * strings of a list.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 时间计时器
/// </summary>
[System.Serializable]
public class TimeRewardInfo
{
    
    public int Index;

    [Header("时间秒")]
    public int Time;

    [Header("数量")]
    public int Number;

    public static TimeRewardInfo Parse(List<string> list)
    {
        TimeRewardInfo info = new TimeRewardInfo();
        // An entry that fails to parse leaves its field at 0, and a list with fewer than three
        // items throws on indexing.
        int.TryParse(list[0], out info.Index);
        int.TryParse(list[1], out info.Time);
        int.TryParse(list[2], out info.Number);
        return info;
    }

}
