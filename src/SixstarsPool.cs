/*
 * Takes SixstarsEffect instances from a shared Pool_Comp fetched by name, places each at this
 * object's position and rotation, and records it in list. instance is set during first
 * initialisation so other code can reach this component.
 */
using System.Collections.Generic;
using JalveTia.Comp;
using JalveTia.Pool;
using UnityEngine;
public class SixstarsPool : BaseBehavior
{
    public static SixstarsPool instance;
	/// <summary>组件对象池</summary>
	[Tooltip("组件对象池")]
	Pool_Comp m_compPool;
    public GameObject effect;

    public List<SixstarsEffect> list;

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

    public SixstarsEffect GetEffect()
    {
        string compName = "Effect";
        // Singletons.Get returns the same Pool_Comp for the name Effect, creating it on the first
        // call or after it was destroyed.
        m_compPool = Singletons.Get<Pool_Comp>(compName);
        m_compPool.getList<SixstarsEffect>().setTemplate(effect);
        m_compPool.transform.position = this.m_transform.position;

            var _item = m_compPool.takeUnit<SixstarsEffect>();
        if (_item == null)
        {
            Debug.LogError("六芒星未找到。。。。。。。。。。。");
            return null;
        }
            _item.m_transform.position = this.m_transform.position;
            _item.m_transform.rotation = this.m_transform.rotation;
        list.Add(_item);
        return _item;
    }
}
