/*
 * A pooled road segment that hands itself back to its pool, logging each release, on every update
 * while the car manager's restore flag is set.
 */
using UnityEngine;
using JalveTia.Pool;
using DG.Tweening;

/// <summary>
/// 生成赛道
/// </summary>
public class Road : Pooled_BehaviorUnit
{
    public Road() : base() { }

    protected override void OnInitFirst()
    {

    }

    protected override void OnInitSecond()
    {

    }    

    protected override void OnUpdate()
    {
        if (CarManager.instance._isRestore)
        {
            restore();
            Debug.LogError("释放道路..............");
        }
    }
}
