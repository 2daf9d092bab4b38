/*
 * Parses a four-cell role row; only Index is converted, becoming 0 when unreadable, while Price
 * and Have keep their raw text, unlike CarInfo's integer lists.
 */
using LitJson;
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;

[Serializable]
public class RoleInfo
{
    public int Index;
    [Header("名字")]
    public string Name;
    [Header("价格")]
    public string Price;
    [Header("是否已经拥有1--拥有；0--尚未拥有")]
    public string Have;
    public static RoleInfo Parse(List<string> list)
    {
        RoleInfo info = new RoleInfo();
        Int32.TryParse(list[0], out info.Index);
        info.Name = list[1];
        info.Price = list[2];
        info.Have = list[3];
        return info;
    }
}
