using UnityEngine;

namespace JalveTia.Util {
    /// <summary>调试器类</summary>
    public static class Debugger
    {
        /// <output name="LogAtFrame" desc="Log日志，且加入frame帧序号">
        /// <input name="infor" desc="log的内容信息"/>
        /// </output>
        public static void LogAtFrame(string infor)
        {
            // Prefixes the frame number so messages can be grouped by frame, e.g. "[120]message".
            Debug.Log("[" + Time.frameCount + "]" + infor);
        }
        
        /// <output name="Log" desc="Log日志">
        /// <input name="infor" desc="log的内容信息"/>
        /// </output>
        public static void Log(string infor)
        {
            Debug.Log(infor);
        }
        
        /// <output name="LogWarning" desc="Log警告">
        /// <input name="infor" desc="log的内容信息"/>
        /// </output>
        public static void LogWarning(string infor)
        {
            Debug.LogWarning(infor);
        }
        
        /// <output name="LogError" desc="Log错误">
        /// <input name="infor" desc="log的内容信息"/>
        /// </output>
        public static void LogError(string infor)
        {
            Debug.LogError(infor);
        }
    }
}
