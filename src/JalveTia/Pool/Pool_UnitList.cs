/*
 * Holds every unit this list made and hands one out on takeUnit: the first idle unit of the asked
 * type, or else a new one from createNewUnit, which is then added to the list. Taking marks the
 * unit Work and ties it to this list; restoreUnit marks it Idle. Both then call OnUnitChangePool
 * so a subclass can show or hide the unit. Units destroyed outside the pool are dropped from the
 * list when a search meets them.
 */
using System.Collections.Generic;

namespace JalveTia.Pool
{
    /// <summary>
    /// List of pooled units: hands out idle units and makes new ones when none is idle.
    /// </summary>
    public abstract class Pool_UnitList<T> where T : class, Pool_Unit
    {
        protected object m_template;

        protected int m_createdNum;

        private List<T> m_units = new List<T>();

        protected Pool_UnitList()
        {
        }

        public void setTemplate(object template)
        {
            m_template = template;
        }

        public UT takeUnit<UT>() where UT : class, T
        {
            UT unit = null;
            for (int i = 0; i < m_units.Count; i++)
            {
                T item = m_units[i];
                if (isDestroyed(item))
                {
                    // Destroyed with its scene or by hand: forget it.
                    m_units.RemoveAt(i);
                    // Steps back so the unit that moved into slot i is checked next.
                    i--;
                    continue;
                }
                // The first idle unit of type UT in list order is reused; idle units of other
                // subtypes stay for callers that ask for them.
                if (item.state().InPool == Pool_Type.Idle && item is UT)
                {
                    unit = (UT)item;
                    break;
                }
            }

            if (unit == null)
            {
                // A null result, or one that is not a UT, is neither counted nor kept, and
                // takeUnit then returns null.
                unit = createNewUnit<UT>() as UT;
                if (unit == null)
                {
                    return null;
                }
                // Counts every unit ever made here; it does not go down when destroyed units are
                // removed.
                m_createdNum++;
                m_units.Add(unit);
            }

            unit.state().InPool = Pool_Type.Work;
            unit.setParentList(this);
            OnUnitChangePool(unit);
            return unit;
        }

        public void restoreUnit(T unit)
        {
            unit.state().InPool = Pool_Type.Idle;
            OnUnitChangePool(unit);
        }

        private static bool isDestroyed(T unit)
        {
            if (unit == null)
            {
                return true;
            }
            // A destroyed Unity object is still referenced but compares equal to null.
            UnityEngine.Object obj = unit as UnityEngine.Object;
            // A unit that is not a Unity object counts as destroyed only when it is null.
            return !ReferenceEquals(obj, null) && obj == null;
        }

        protected abstract T createNewUnit<UT>() where UT : class, T;

        protected abstract void OnUnitChangePool(T unit);
    }
}
