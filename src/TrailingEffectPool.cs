/*
 * A singleton holding trail effects. GetEffect draws TrailingEffect units from the shared
 * component pool, using the effect prefab as the template, and places each one at a given
 * transform. _Restore sets a flag and releases every active TrailingEffect2 in list.
 */
using System.Collections.Generic;
using UnityEngine;
using JalveTia.Pool;
using JalveTia.Comp;

/// <summary>
/// 拖尾轨迹对象池
/// </summary>
public class TrailingEffectPool : BaseBehavior
{
    public static TrailingEffectPool instance;

    [Tooltip("组件对象池")]
    private Pool_Comp m_compPool = null;

    public GameObject effect;

    /// <summary>
    /// 保存所有拖尾
    /// </summary>
    public List<TrailingEffect2> list;

    public TrailingEffect2 nowObj;

    /// <summary>
    /// 保存车尾的子特效
    /// </summary>
    public List<GameObject> list2;

    public bool _isRestore;
    protected override void OnInitFirst()
    {
        // The static instance exists only after OnInitFirst has run, so callers must not reach it
        // earlier.
        instance = this;
    }

    protected override void OnInitSecond()
    {

    }

    protected override void OnUpdate()
    {

    }

    public TrailingEffect GetEffect(Transform t)
    {
        string compName = typeof(TrailingEffect).Name;
        m_compPool = Singletons.Get<Pool_Comp>(compName);
        // The template is set again on every call, so a change to effect takes hold on the next
        // take.
        m_compPool.getList<TrailingEffect>().setTemplate(effect);

        // The pool is moved to this object's position before each take.
        m_compPool.transform.position = m_transform.position;
        TrailingEffect trailingEffect = m_compPool.takeUnit<TrailingEffect>();

        if(trailingEffect == null)
        {
           
            // If the first take fails, up to 100 more are tried in the same call, each logged; if
            // all of them fail, null is returned.
            for (int i = 0; i < 100; i++)
            {
                Debug.LogError("未找到拖尾对象...............");
                m_compPool = Singletons.Get<Pool_Comp>(compName);
                m_compPool.getList<TrailingEffect>().setTemplate(effect);

                m_compPool.transform.position = m_transform.position;
                trailingEffect = m_compPool.takeUnit<TrailingEffect>();

                if(trailingEffect != null)
                {
                    Debug.LogError("循环次数............."+i);
                    break;
                }

            }
            if (trailingEffect == null)
            {
                return null;
            }
        }


        // The unit is returned inactive and is given t's position and rotation; nothing here
        // activates it.
        trailingEffect.gameObject.SetActive(false);

        trailingEffect.m_transform.position = t.position;
        trailingEffect.m_transform.rotation = t.rotation;
      

        

        return trailingEffect;
    }

    public void _Restore()
    {
        // The flag is set but never cleared in this class.
        _isRestore = true;
        Debug.LogError(list.Count + "长度/////////////////");
        for (int i = 0; i < list.Count; i++)
        {
            // Only entries active in the hierarchy are released; inactive ones are skipped.
            if (list[i].gameObject.activeInHierarchy)
            {
                Debug.LogError("释放......");
                //释放拖尾
                list[i].restore();
            }
        }



    }
}
