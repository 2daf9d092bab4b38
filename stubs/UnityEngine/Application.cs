// Stand-in for Unity's logging, Application, SystemInfo, JsonUtility, PlayerPrefs and inspector attributes.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Reflection;
using System.Security.Cryptography;
using System.Text;
using LitJson;

namespace UnityEngine
{
    public enum LogType
    {
        Error,
        Assert,
        Warning,
        Log,
        Exception
    }

    public static class Debug
    {
        public static void Log(object message)
        {
            Application.Raise(Format(message), string.Empty, LogType.Log);
        }

        public static void LogWarning(object message)
        {
            Application.Raise(Format(message), string.Empty, LogType.Warning);
        }

        public static void LogError(object message)
        {
            Application.Raise(Format(message), string.Empty, LogType.Error);
        }

        public static void LogException(Exception exception)
        {
            Application.Raise(exception.GetType().Name + ": " + exception.Message, exception.StackTrace ?? string.Empty, LogType.Exception);
        }

        public static void DrawLine(Vector3 start, Vector3 end, Color color)
        {
        }

        static string Format(object message)
        {
            return message == null ? "Null" : message.ToString();
        }
    }

    public static class Application
    {
        public delegate void LogCallback(string condition, string stackTrace, LogType type);

        public static event LogCallback logMessageReceived;

        public static int targetFrameRate { get; set; } = -1;

        public static void Quit()
        {
            // Only sets Player's quit request, which the loop in Program checks before it reads
            // the next line; Unity closes the player itself.
            Player.RequestQuit();
        }

        internal static void Raise(string condition, string stackTrace, LogType type)
        {
            LogCallback handler = logMessageReceived;
            if (handler != null)
            {
                handler(condition, stackTrace, type);
            }
        }
    }

    public static class SystemInfo
    {
        static string s_deviceUniqueIdentifier;

        public static string deviceUniqueIdentifier
        {
            get
            {
                if (s_deviceUniqueIdentifier == null)
                {
                    // Derived from the machine name alone, so machines with the same name share
                    // it; Unity reads a device identifier instead.
                    byte[] hash = MD5.HashData(Encoding.UTF8.GetBytes(Environment.MachineName));
                    s_deviceUniqueIdentifier = Convert.ToHexStringLower(hash);
                }
                return s_deviceUniqueIdentifier;
            }
        }
    }

    public static class JsonUtility
    {
        public static string ToJson(object obj)
        {
            // LitJson also writes public properties, where Unity's JsonUtility writes only public
            // and [SerializeField] fields.
            return JsonMapper.ToJson(obj);
        }

        public static T FromJson<T>(string json)
        {
            if (string.IsNullOrEmpty(json))
            {
                return default(T);
            }
            return JsonMapper.ToObject<T>(json);
        }

        // Sets the public fields named in json on an existing object, as the others stay.
        public static void FromJsonOverwrite(string json, object objectToOverwrite)
        {
            if (string.IsNullOrEmpty(json))
            {
                return;
            }
            Type type = objectToOverwrite.GetType();
            object read = JsonMapper.ToObject(json, type);
            foreach (string name in JsonMapper.ToObject(json).Keys)
            {
                // GetField finds public fields only, so a private [SerializeField] field named in
                // json keeps its value, where Unity overwrites it too.
                FieldInfo field = type.GetField(name);
                if (field != null)
                {
                    field.SetValue(objectToOverwrite, field.GetValue(read));
                }
            }
        }
    }

    public static class PlayerPrefs
    {
        static readonly SortedDictionary<string, object> s_values = new SortedDictionary<string, object>(StringComparer.Ordinal);
        static string s_path;
        static bool s_loaded = true;

        public static string Path
        {
            get { return s_path; }
            set
            {
                s_path = value;
                s_loaded = false;
            }
        }

        public static IEnumerable<KeyValuePair<string, object>> All()
        {
            EnsureLoaded();
            return new List<KeyValuePair<string, object>>(s_values);
        }

        public static int GetInt(string key)
        {
            return GetInt(key, 0);
        }

        public static int GetInt(string key, int defaultValue)
        {
            object value = Get(key);
            return value is int ? (int)value : defaultValue;
        }

        public static float GetFloat(string key)
        {
            return GetFloat(key, 0f);
        }

        public static float GetFloat(string key, float defaultValue)
        {
            object value = Get(key);
            return value is float ? (float)value : defaultValue;
        }

        public static string GetString(string key)
        {
            return GetString(key, string.Empty);
        }

        public static string GetString(string key, string defaultValue)
        {
            return Get(key) as string ?? defaultValue;
        }

        public static void SetInt(string key, int value)
        {
            Set(key, value);
        }

        public static void SetFloat(string key, float value)
        {
            Set(key, value);
        }

        public static void SetString(string key, string value)
        {
            Set(key, value ?? string.Empty);
        }

        public static void DeleteAll()
        {
            s_values.Clear();
            s_loaded = true;
        }

        public static void Save()
        {
            // Only this call writes the file; Unity also writes PlayerPrefs to disk when the
            // application quits.
            EnsureLoaded();
            if (s_path == null)
            {
                return;
            }
            StringBuilder text = new StringBuilder();
            foreach (KeyValuePair<string, object> entry in s_values)
            {
                string tag;
                string value;
                if (entry.Value is int)
                {
                    tag = "int";
                    value = ((int)entry.Value).ToString(CultureInfo.InvariantCulture);
                }
                else if (entry.Value is float)
                {
                    tag = "float";
                    value = ((float)entry.Value).ToString("R", CultureInfo.InvariantCulture);
                }
                else
                {
                    tag = "string";
                    value = (string)entry.Value;
                }
                text.Append(tag).Append(' ').Append(Uri.EscapeDataString(entry.Key)).Append(' ').Append(Uri.EscapeDataString(value)).Append('\n');
            }
            string directory = System.IO.Path.GetDirectoryName(System.IO.Path.GetFullPath(s_path));
            Directory.CreateDirectory(directory);
            File.WriteAllText(s_path, text.ToString());
        }

        static object Get(string key)
        {
            EnsureLoaded();
            object value;
            s_values.TryGetValue(key, out value);
            return value;
        }

        static void Set(string key, object value)
        {
            EnsureLoaded();
            s_values[key] = value;
        }

        static void EnsureLoaded()
        {
            if (s_loaded)
            {
                return;
            }
            s_loaded = true;
            s_values.Clear();
            if (s_path == null || !File.Exists(s_path))
            {
                return;
            }
            foreach (string line in File.ReadAllLines(s_path))
            {
                string[] parts = line.Split(' ');
                if (parts.Length != 3)
                {
                    continue;
                }
                string key = Uri.UnescapeDataString(parts[1]);
                string value = Uri.UnescapeDataString(parts[2]);
                if (parts[0] == "int")
                {
                    int number;
                    if (int.TryParse(value, NumberStyles.Integer, CultureInfo.InvariantCulture, out number))
                    {
                        s_values[key] = number;
                    }
                }
                else if (parts[0] == "float")
                {
                    float number;
                    if (float.TryParse(value, NumberStyles.Float, CultureInfo.InvariantCulture, out number))
                    {
                        s_values[key] = number;
                    }
                }
                else if (parts[0] == "string")
                {
                    s_values[key] = value;
                }
            }
        }
    }

    [AttributeUsage(AttributeTargets.Field, AllowMultiple = true, Inherited = true)]
    public class HeaderAttribute : Attribute
    {
        public readonly string header;

        public HeaderAttribute(string header)
        {
            this.header = header;
        }
    }

    [AttributeUsage(AttributeTargets.Field, Inherited = true)]
    public class TooltipAttribute : Attribute
    {
        public readonly string tooltip;

        public TooltipAttribute(string tooltip)
        {
            this.tooltip = tooltip;
        }
    }

    [AttributeUsage(AttributeTargets.Field, Inherited = true)]
    public sealed class SerializeField : Attribute
    {
    }

    [AttributeUsage(AttributeTargets.Field, Inherited = true)]
    public sealed class HideInInspector : Attribute
    {
    }
}
