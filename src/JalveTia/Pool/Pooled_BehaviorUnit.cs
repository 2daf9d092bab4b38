using JalveTia.Comp;

namespace JalveTia.Pool
{
    /// <summary>
    /// 池化的行为单位基础类
    /// </summary>
    /// <development>
    /// <log version="1.0.0" date="2017年08月13日">
    /// <item>
    /// 初始化版本
    /// </item>
    /// </log>
    /// </development>
    public abstract class Pooled_BehaviorUnit : Comp.BaseBehavior, Pool_Unit
    {
        //所在的单位池列表；当单位不用的时候，回收用
        private Pool_UnitList<Pooled_BehaviorUnit> m_parentList;

        //单位数据状态
        protected Pool_UnitState m_unitState = new Pool_UnitState();

        protected Pooled_BehaviorUnit()
        {
            //空实现
        }

        /// <summary>
        /// 得到单位数据状态
        /// </summary>
        public virtual Pool_UnitState state()
        {
            return m_unitState;
        }

        /// <summary>
        /// 设置单位的父 - 单位池列表
        /// </summary>
        public virtual void setParentList(System.Object parentList)
        {
            // Anything that is not a Pool_UnitList of this base type becomes null, which turns
            // restore into a no-op.
            m_parentList = parentList as Pool_UnitList<Pooled_BehaviorUnit>;
        }

        /// <summary>
        /// 回收单位
        /// </summary>
        public virtual void restore()
        {
            // A unit with no parent list is not returned anywhere.
            if (m_parentList != null)
            {
                m_parentList.restoreUnit(this);
            }
        }
    }
}
