using JalveTia.Util;
using UnityEngine;

namespace JalveTia.Pool
{
    /// <summary>
    /// Pool_UnitList_Comp所需单位状态数据结构
    /// </summary>
    /// <development>
    /// <log version="1.0.0" date="2017年08月13日">
    /// <item>
    /// 初始化版本
    /// </item>
    /// </log>
    /// </development>
    public class Pool_UnitState
    {
        public Pool_UnitState()
        {
            //空实现
        }
        /// <summary>
        /// Holds the pool state this unit is in.
        /// </summary>
        public Pool_Type InPool { get; set; }
    }

    /// <summary>
    /// Pool_Unit列表管理器。
    /// </summary>
    /// <development>
    /// <log version="1.1.0" date="2017年08月13日">
    /// <item>
    /// 升级版本，拆分通用逻辑，新增UnitList变种类，
    /// </item>
    /// </log>
    /// <log version="1.0.0" date="2013年04月19日">
    /// <item>
    /// 初始化版本
    /// </item>
    /// </log>
    /// </development>
    public class Pool_UnitList_Comp : Pool_UnitList<Pooled_BehaviorUnit>
    {
        //挂载池
        protected Pool_Comp m_pool;

        public Pool_UnitList_Comp()
        {
            //空实现
        }

        /// <summary>
        /// 设置池
        /// </summary>
        public void setPool(Pool_Comp pool)
        {
            m_pool = pool;
        }

        /// <summary>
        /// 创建新的单位
        /// </summary>
        protected override Pooled_BehaviorUnit createNewUnit<UT>()
        {
            GameObject obj = null;
            // Clone the template only when it is a GameObject; otherwise build a blank object
            // named after the unit type.
            if (m_template != null && m_template is GameObject)
            {
                obj = GameObject.Instantiate((GameObject)m_template);
            }
            else
            {
                obj = new GameObject();
                obj.name = typeof(UT).Name;
            }
            // Suffix the created count so instances can be told apart, e.g. "SixstarsEffect_3".
            obj.name = obj.name + "_" + m_createdNum;

            // Reuse the component if the template already carries it; add it only when absent.
            UT behavior = obj.GetComponent<UT>();
            if (behavior == null)
            {
                behavior = obj.AddComponent<UT>();
            }
            // Every unit is initialised here, before the list hands it out.
            behavior.DoInit(Comp.InitState.SecondInited);

            return behavior;
        }

        /// <summary>
        /// 处理池状态发生了变化
        /// </summary>
        protected override void OnUnitChangePool(Pooled_BehaviorUnit unit)
        {
            // Notifying the pool is optional; without setPool only the list sees the change.
            if (m_pool != null)
            {
                m_pool.OnUnitChangePool(unit);
            }
        }
    }
}
