// Stand-in for Unity's Android bridge (the activity and the ad SDK): calls are logged, and a rewarded video request is kept for the host.
using System.Collections.Generic;

namespace UnityEngine
{
    public class AndroidJavaObject
    {
        public static string PendingVideo;

        readonly string m_className;

        internal AndroidJavaObject(string className)
        {
            m_className = className;
        }

        public T GetStatic<T>(string fieldName)
        {
            LogCall("GetStatic", fieldName, null);
            if (fieldName == "currentActivity" && typeof(T).IsAssignableFrom(typeof(AndroidJavaObject)))
            {
                return (T)(object)new AndroidJavaObject(m_className + ".currentActivity");
            }
            // Fields other than currentActivity give default(T), where Unity reads the Java field.
            return default(T);
        }

        public void Call(string methodName, params object[] args)
        {
            // No Java method runs, unlike Unity: the call is logged, and showVideo's first
            // argument is kept in PendingVideo.
            LogCall("Call", methodName, args);
            if (methodName == "showVideo" && args != null && args.Length > 0)
            {
                PendingVideo = args[0] == null ? null : args[0].ToString();
            }
        }

        public void CallStatic(string methodName, params object[] args)
        {
            LogCall("CallStatic", methodName, args);
        }

        public T CallStatic<T>(string methodName, params object[] args)
        {
            LogCall("CallStatic", methodName, args);
            return default(T);
        }

        void LogCall(string kind, string member, object[] args)
        {
            string text = GetType().Name + "." + kind + " " + member;
            if (args != null)
            {
                List<string> parts = new List<string>();
                foreach (object arg in args)
                {
                    parts.Add(arg == null ? "null" : arg.ToString());
                }
                text += "(" + string.Join(", ", parts) + ")";
            }
            Debug.Log(text);
        }
    }

    public class AndroidJavaClass : AndroidJavaObject
    {
        public AndroidJavaClass(string className) : base(className)
        {
        }
    }
}
