/*
 * A pooled trail effect that returns itself to the pool, with a log line, once Timer seconds have
 * passed or the game is no longer running.
 */
using UnityEngine;
using JalveTia.Pool;

/// <summary>
/// 拖尾 
/// </summary>
public class TrailingEffect2 : Pooled_BehaviorUnit
{
    private float timer;

    public float Timer = 5;

    public TrailingEffect2() : base() { }

    protected override void OnInitFirst()
    {

    }

    protected override void OnInitSecond()
    {
      
    }

    public override void restore()
    {
        base.restore();
    }

    protected override void OnUpdate()
    {
        if (gameObject.activeInHierarchy)
        {
            // Unlike TrailingEffect, time counts every active frame regardless of input; with
            // Timer = 5, release comes about five seconds after activation.
            timer += Time.deltaTime;

            if (timer >= Timer || !GameManager.instance.IsGame)
            {
                Debug.LogError("释放拖尾............."+"====="+gameObject.name);
                restore();
                // Cleared after release so a reused instance restarts from zero.
                timer = 0;
            }
        }
    }
}
