/*
 * Spawns random road pieces from pooled prefabs at this object's position. RangeRoad picks a
 * prefab and fetches the pool registered under that prefab's name. It then sets the prefab as the
 * pool's template, takes a Road from the pool, places it here and records it in rangeRoadList.
 */
using System;
using UnityEngine;
using System.Collections.Generic;
using JalveTia.Comp;

public class RoadPool : BaseBehavior {

    /// <summary>
    /// 单例对象。
    /// </summary>
    public static RoadPool instance;
    /// <summary>
    /// 组件对象池
    /// </summary>
    [Tooltip("组件对象池")]
    JalveTia.Pool.Pool_Comp m_compPool;
    [Header("道路预制集合")]
    public List<GameObject> roadList;
    [Header("随机道路集合")]
    public List<Road> rangeRoadList;
    protected override void OnInitFirst()
    {
        instance = this;
    }

    protected override void OnInitSecond()
    {
    }
    protected override void OnUpdate()
    {
    }

    /// <summary>
    /// 随机取出一个道路
    /// </summary>
    public Road RangeRoad()
    {
        // The integer Range has an exclusive upper bound, so index falls in 0..Count-1; an empty
        // roadList makes roadList[index] throw.
        int index = UnityEngine.Random.Range(0, roadList.Count);
        //正式开始游戏随机取出一个道路
        //获取道路池子的名字
        string nameValue = roadList[index].name;
        m_compPool = Singletons.Get<JalveTia.Pool.Pool_Comp>(nameValue);
        m_compPool.getList<Road>().setTemplate(roadList[index]);
        Road data = m_compPool.takeUnit<Road>();
        data.m_transform.position = transform.position;
        data.m_transform.rotation = transform.rotation;
        rangeRoadList.Add(data);
        return data;
    }
}
