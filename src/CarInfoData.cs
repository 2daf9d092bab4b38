/*
 * Turns rows of string cells into plain serializable records for cars, the car in use and daily
 * login rewards. Each Parse reads cells by fixed position, so a row with fewer cells than the last
 * index read makes the list indexer throw. Integer cells go through TryParse and become 0 when
 * unreadable. CarInfo keeps one value list per column, split on ';', while CurrentCarInfo and
 * LoginEveryDayInfo keep a single value per column.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using LitJson;

#region 车子信息类
/// <summary>
/// Each list field gets one entry per ';'-separated item of its cell, and the lists of one car are
/// not checked to have equal lengths.
/// </summary>
[Serializable]
public class CarInfo
{
    [Header("序号")]
    public int _index;
    [Header("下标")]
    public int Index;
    [Header("名字")]
    public string Name;
    [Header("颜色")]
    public List<int> Color = new List<int>();
    [Header("时间")]
    public List<int> Time = new List<int>();
    [Header("倍数")]
    public List<int> Beishu = new List<int>();
    [Header("是否已经拥有1--拥有；0--尚未拥有")]
    public List<int> IsHave = new List<int>();
    [Header("价格")]
    public List<int> Price = new List<int>();
    [Header("是否在拥有之后选择过该车辆或者皮肤")]
    public List<int> Choice = new List<int>();

    /// <summary>
    /// Expects at least nine cells: _index, Index and Name, then six ';'-separated integer lists.
    /// Example: the cell "1;2;3" gives [1, 2, 3], and an empty cell still yields one entry, 0,
    /// because Split returns a single empty string.
    /// </summary>
    public static CarInfo Parse(List<string> list)
    {
        CarInfo info = new CarInfo();
        Int32.TryParse(list[0], out info._index);
        Int32.TryParse(list[1], out info.Index);
        info.Name = list[2];

        string[] colors = list[3].Split(';');
        for (int i = 0; i < colors.Length; i++)
        {
            int value = 0;
            Int32.TryParse(colors[i], out value);
            info.Color.Add(value);
        }
        string[] times = list[4].Split(';');

        for (int i = 0; i < times.Length; i++)
        {
            int value = 0;
            Int32.TryParse(times[i], out value);
            info.Time.Add(value);
        }
        string[] Beishus = list[5].Split(';');

        for (int i = 0; i < Beishus.Length; i++)
        {
            int value = 1;
            Int32.TryParse(Beishus[i], out value);
            info.Beishu.Add(value);
        }
        string[] IsHaves = list[6].Split(';');
        for (int i = 0; i < IsHaves.Length; i++)
        {
            int value = 0;
            Int32.TryParse(IsHaves[i], out value);
            info.IsHave.Add(value);
        }
        string[] Prices = list[7].Split(';');

        for (int i = 0; i < Prices.Length; i++)
        {
            int value = 0;
            Int32.TryParse(Prices[i], out value);
            info.Price.Add(value);
        }
        string[] Choices = list[8].Split(';');

        for (int i = 0; i < Choices.Length; i++)
        {
            int value = 0;
            Int32.TryParse(Choices[i], out value);
            info.Choice.Add(value);
        }
        return info;
    }

}
#endregion

#region 当前正在使用的车辆
/// <summary>
/// 当前正在使用的车辆
/// </summary>
[Serializable]
public class CurrentCarInfo
{
    [Header("序号")]
    public int _index;
    [Header("下标")]
    public int Index;
    [Header("名字")]
    public string Name;
    [Header("颜色")]
    public int Color;
    [Header("时间")]
    public int Time;
    [Header("倍数")]
    public int Beishu;
    /// <summary>
    /// Reads six cells; here Color, Time and Beishu are single integers, not the ';' lists that
    /// CarInfo keeps.
    /// </summary>
    public static CurrentCarInfo Parse(List<string> list)
    {
        CurrentCarInfo info = new CurrentCarInfo();
        Int32.TryParse(list[0], out info._index);
        Int32.TryParse(list[1], out info.Index);
        info.Name = list[2];
        Int32.TryParse(list[3], out info.Color);
        Int32.TryParse(list[4], out info.Time);
        Int32.TryParse(list[5], out info.Beishu);
        return info;
    }
}
#endregion
/// <summary>
/// 每日登录数据类
/// </summary>
[Serializable]
public class LoginEveryDayInfo
{
    [Header("下标")]
    public int _index;
    [Header("天数")]
    public int Date;
    [Header("数量，当送的是皮肤的时候该值为皮肤下标")]
    public int Number;
    [Header("是否已经领取了(0为锁住，1为可领取，2为已领取)")]
    public int Have;

    /// <summary>
    /// Reads four integer cells by position; Have keeps whatever number the cell holds and is not
    /// checked against the 0, 1 and 2 states.
    /// </summary>
    public static LoginEveryDayInfo Parse(List<string> list)
    {
        LoginEveryDayInfo info = new LoginEveryDayInfo();
        Int32.TryParse(list[0], out info._index);
        Int32.TryParse(list[1], out info.Date);
        Int32.TryParse(list[2], out info.Number);
        Int32.TryParse(list[3], out info.Have);
        return info;
    }
}
