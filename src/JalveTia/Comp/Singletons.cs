using UnityEngine;
using System.Collections.Generic;

namespace JalveTia.Comp
{
	/// <summary>单例管理器</summary>
	public static class Singletons
	{
        //单例列表
        private static Dictionary<string, BaseBehavior> m_singletons = new Dictionary<string, BaseBehavior>();
		
		/// <summary>
		/// 得到单例对象
		/// </summary>
        /// <sign name="Singletons.Get" desc="得到单例对象">
        /// <input desc="name">指定名称</input>
		/// <output desc="<![CDATA[T]]>">得到的单例对象</output>
		/// </sign>
		public static T Get<T> (string name) where T : BaseBehavior
        {
            BaseBehavior _this = null;
            // A missing name, or one whose object was destroyed, leaves _this null, so a new object
            // is created and registered under that name.
            m_singletons.TryGetValue(name, out _this);
            
            if( _this == null )
            {
                GameObject obj =  new GameObject(name);
                _this = obj.AddComponent<T>();
                m_singletons[name] = _this;
            }
            
            // If the name was registered with a different type, this returns null.
            return _this as T;
		}

		/// <summary>
		/// 摧毁特定的单例对象
		/// </summary>
        /// <sign name="Singletons.Destroy" desc="摧毁特定的单例对象">
        /// <input desc="name">指定名称</input>
		/// </sign>
		public static void Destroy (string name)
        {
            BaseBehavior _this = null;
            m_singletons.TryGetValue(name, out _this);

            if( _this != null )
            {
                m_singletons.Remove(name);
                // DestroyImmediate removes the object at once, not at the end of the frame.
                Object.DestroyImmediate(_this.gameObject);
            }
		}
		
		/// <summary>
		/// 释放所有单例对象
		/// </summary>
        /// <sign name="Singletons.Clear" desc="释放所有单例对象">
		/// </sign>
		public static void Clear()
        {
            // Keys are copied first because Destroy removes entries, and changing the dictionary
            // while enumerating it would throw.
            List<string> names = new List<string>();
            foreach (string name in m_singletons.Keys)
            {
                names.Add(name);
            }
            
            foreach (string name in names)
            {
                Destroy(name);
            }
        }
    }
}
