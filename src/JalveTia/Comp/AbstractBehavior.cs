using UnityEngine;

namespace JalveTia.Comp
{
    /// <summary>
    /// 抽象基础行为
    /// </summary>
    /// <remarks>
    /// 典型应用范例：
    /// 1、在Awake中只做静态初始化，也就是说只做不依赖其他模块的模块内自己初始化
    /// 2、在Start中进行动态初始化，不依赖中运行时事件的初始化
    /// 3、在Update中进行每帧的更新
    /// </remarks>
    /// <development>
    /// <log version="1.0.0" date="2017年08月13日">
    /// <item>
    /// 初始化版本
    /// </item>
    /// </log>
    /// </development>
    public abstract class AbstractBehavior : MonoBehaviour
    {
        /// <structure>
        /// 构造函数
        /// </structure>
        protected AbstractBehavior()
        {
            // 空实现
        }

        /// <summary>
        /// Awake被调用时的实现
        /// </summary>
        /// <remarks>
        /// 一旦组件所属对象被生成，就会调用
        /// 只被调用一次。
        /// 组件开关对其无影响
        /// </remarks>
        protected virtual void Awake()
        {
            // 空实现
        }

        /// <summary>
        /// Start被调用时的实现
        /// </summary>
        /// <remarks>
        /// 在首次Update被调用前调用。
        /// 只被调用一次。
        /// Awake调用后，在Update前调用。
        /// </remarks>
        protected virtual void Start()
        {
            // 空实现
        }

        /// <summary>
        /// Update被调用时的实现
        /// </summary>
        /// <remarks>
        /// 每帧都会被调用
        /// 组件开关对其有影响
        /// </remarks>
        protected virtual void Update()
        {
            // 空实现
        }
    }
}
