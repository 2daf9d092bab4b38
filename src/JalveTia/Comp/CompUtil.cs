/*
 * Builds a named empty GameObject, optionally parents it, and resets its local transform to the
 * parent's origin.
 */
using UnityEngine;

namespace JalveTia.Comp
{
    /// <summary>
    /// 组件工具类
    /// </summary>
    public static class CompUtil
    {
        /// <summary>
        /// 创建一个挂在指定父节点下的空对象，并重置其局部变换
        /// </summary>
        public static Transform Create(Transform _transform, string name)
        {
            GameObject obj = new GameObject(name);
            Transform trans = obj.transform;
            if (_transform != null)
            {
                trans.SetParent(_transform);
            }
            // SetParent keeps the world pose by default, so the local values are reset only after
            // parenting.
            trans.localPosition = Vector3.zero;
            trans.localScale = Vector3.one;
            trans.localRotation = Quaternion.identity;
            obj.name = name;
            return trans;
        }
    }
}
