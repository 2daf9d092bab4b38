/*
 * Keeps one Pool_UnitList_Comp for each unit type, made and tied to this pool the first time that
 * type is asked for, and hands out units from that type's list. OnUnitChangePool shows a unit in
 * Work and hides any other. A hidden unit is moved under this object, which survives scene loads,
 * so idle units outlive the scene that used them.
 */
using System;
using System.Collections.Generic;
using JalveTia.Comp;

namespace JalveTia.Pool
{
    /// <summary>
    /// Pool of behaviour units, one list a unit type; kept across scenes.
    /// </summary>
    public class Pool_Comp : BaseBehavior
    {
        private Dictionary<Type, Pool_UnitList_Comp> m_lists = new Dictionary<Type, Pool_UnitList_Comp>();

        public Pool_UnitList_Comp getList<T>() where T : Pooled_BehaviorUnit
        {
            Pool_UnitList_Comp list;
            // The key is the exact type T, so a subclass gets a list separate from its base type's
            // list.
            if (!m_lists.TryGetValue(typeof(T), out list))
            {
                list = new Pool_UnitList_Comp();
                list.setPool(this);
                m_lists.Add(typeof(T), list);
            }
            return list;
        }

        public T takeUnit<T>() where T : Pooled_BehaviorUnit
        {
            return getList<T>().takeUnit<T>();
        }

        public void OnUnitChangePool(Pooled_BehaviorUnit unit)
        {
            if (unit.state().InPool == Pool_Type.Work)
            {
                unit.gameObject.SetActive(true);
            }
            else
            {
                unit.gameObject.SetActive(false);
                // m_transform is set by the first init stage; before that stage runs, the
                // component's own transform is used.
                unit.transform.SetParent(m_transform != null ? m_transform : transform);
            }
        }

        protected override void OnInitFirst()
        {
            DontDestroyOnLoad(gameObject);
        }

        protected override void OnInitSecond()
        {
        }

        protected override void OnUpdate()
        {
        }
    }
}
