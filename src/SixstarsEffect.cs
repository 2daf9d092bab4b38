/*
 * Pooled effect that counts time only while active in the hierarchy and returns itself to its pool
 * after Timer seconds, resetting the counter for reuse.
 */
using JalveTia.Comp;

public class SixstarsEffect : JalveTia.Pool.Pooled_BehaviorUnit
{
    float timer=0;
    public float Timer=1;
    protected override void OnInitFirst()
    {

    }

    protected override void OnInitSecond()
    {
    }

    protected override void OnUpdate()
    {
        if (gameObject.activeInHierarchy)
        {
            timer += UnityEngine.Time.deltaTime;
            if (timer >= Timer)
            {
                restore();
                timer = 0;
            }
        }
    }
}
