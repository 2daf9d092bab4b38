/*
 * A pooled trail effect that counts time only while the car manager's button-up flag is set. It
 * returns itself to the pool once that time reaches Timer seconds or the game stops.
 */
using UnityEngine;
using JalveTia.Pool;

/// <summary>
/// 拖尾
/// </summary>
public class TrailingEffect : Pooled_BehaviorUnit
{        
    private float timer;
    public float Timer = 5;

    public TrailingEffect() : base() { }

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
            if(CarManager.instance._isButtonUp)
            {
                 // While the flag is false, the timer holds its value, so the trail stays out.
                 timer += Time.deltaTime;
            }

            if (timer >= Timer || !GameManager.instance.IsGame)
            {

                restore();
                // The timer is cleared after release so that a reused instance starts counting
                // from zero.
                timer = 0;
            }
        }
    }
}
