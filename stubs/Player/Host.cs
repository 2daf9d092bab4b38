// Stand-in for the Unity player's host side: starts the game and turns typed commands into input and frames.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public static class Host
{
    static StreamWriter s_logFile;
    static bool s_listening;

    /// <summary>Every Debug message of this run, as "Type: message".</summary>
    public static readonly List<string> Log = new List<string>();

    /// <summary>Where the rank login goes unless --rank-url is given: the README's rank server on this machine.</summary>
    public const string DefaultRankUrl = "http://127.0.0.1:5080/ranks/";

    /// <summary>The rank server's address given with --rank-url, or DefaultRankUrl.</summary>
    public static string RankUrl;

    /// <summary>Registers the scenes and loads Boot. dataDir holds prefs and Player.log; null keeps both in memory.</summary>
    public static void Start(string dataDir, string rankUrl)
    {
        RankUrl = rankUrl ?? DefaultRankUrl;
        Log.Clear();
        if (!s_listening)
        {
            Application.logMessageReceived += OnLog;
            s_listening = true;
        }
        if (dataDir != null)
        {
            Directory.CreateDirectory(dataDir);
            s_logFile = new StreamWriter(Path.Combine(dataDir, "Player.log"), false, new UTF8Encoding(false));
            s_logFile.AutoFlush = true;
            // Unity's PlayerPrefs has no path to set and keeps its own storage; here the prefs go
            // to a file named prefs in dataDir, and stay in memory when dataDir is null.
            PlayerPrefs.Path = Path.Combine(dataDir, "prefs");
        }
        Scenes.Register();
        UnityEngine.Player.LoadScene("Boot");
    }

    /// <summary>Ends the run as Application.Quit does.</summary>
    public static void Stop()
    {
        UnityEngine.Player.Shutdown();
        if (s_logFile != null)
        {
            s_logFile.Dispose();
            s_logFile = null;
        }
    }

    static void OnLog(string condition, string stackTrace, LogType type)
    {
        string line = type + ": " + condition;
        Log.Add(line);
        if (s_logFile != null)
        {
            s_logFile.WriteLine(line);
            if (type == LogType.Exception)
            {
                s_logFile.WriteLine(stackTrace);
            }
        }
    }

    /// <summary>Runs one typed command and returns what it prints.</summary>
    public static string Execute(string line)
    {
        string[] words = line.Trim().Split(new[] { ' ' }, 2, StringSplitOptions.RemoveEmptyEntries);
        if (words.Length == 0)
        {
            return string.Empty;
        }
        string argument = words.Length > 1 ? words[1].Trim() : null;
        switch (words[0])
        {
            case "wait":
                Wait(float.Parse(argument, CultureInfo.InvariantCulture));
                return string.Empty;
            case "frames":
                Frames(int.Parse(argument));
                return string.Empty;
            case "click":
                return Click(argument);
            case "toggle":
                return Toggle(argument);
            case "slide":
                string[] parts = argument.Split(' ');
                return Slide(parts[0], float.Parse(parts[1], CultureInfo.InvariantCulture));
            case "hold":
                // Unity's Input only reports the hardware and has no setter; here the hold and
                // release commands set the mouse button state directly.
                Input.SetMouseButton(true);
                return string.Empty;
            case "release":
                Input.SetMouseButton(false);
                return string.Empty;
            case "drag":
                Drag(float.Parse(argument, CultureInfo.InvariantCulture));
                return string.Empty;
            case "key":
                Input.PressKey((KeyCode)Enum.Parse(typeof(KeyCode), argument));
                return string.Empty;
            case "watch":
                return Watch();
            case "show":
                return Show(argument);
            case "prefs":
                return Prefs();
            default:
                return "unknown command: " + words[0];
        }
    }

    public static void Wait(float seconds)
    {
        Frames((int)Math.Round(seconds * 60));
    }

    public static void Frames(int count)
    {
        for (int i = 0; i < count && !UnityEngine.Player.QuitRequested; i++)
        {
            UnityEngine.Player.Frame();
        }
    }

    static GameObject Active(string name)
    {
        return name == null ? null : GameObject.Find(name);
    }

    public static string Click(string name)
    {
        GameObject target = Active(name);
        if (target == null)
        {
            return "no active object " + name;
        }
        UnityEngine.Player.Post(() =>
        {
            // Unity's EventSystem sends pointer-down, then pointer-up, then pointer-click, and a
            // Button fires onClick from the click. This stub calls only the pointer-down handlers
            // and then invokes onClick itself, so no pointer-up or pointer-click handler runs. Its
            // PointerEventData is made without the EventSystem that Unity's constructor requires.
            foreach (IPointerDownHandler handler in target.GetComponents<IPointerDownHandler>())
            {
                handler.OnPointerDown(new PointerEventData());
            }
            Button button = target.GetComponent<Button>();
            if (button != null && button.enabled && button.interactable)
            {
                button.onClick.Invoke();
            }
        });
        return string.Empty;
    }

    public static string Toggle(string name)
    {
        GameObject target = Active(name);
        Toggle toggle = target == null ? null : target.GetComponent<Toggle>();
        if (toggle == null)
        {
            return "no active toggle " + name;
        }
        UnityEngine.Player.Post(() =>
        {
            if (toggle.interactable)
            {
                // A Unity Toggle flips isOn when clicked, but this command only ever switches it
                // on, so a toggle that is already on stays on.
                toggle.isOn = true;
            }
        });
        return string.Empty;
    }

    public static string Slide(string name, float value)
    {
        GameObject target = Active(name);
        Slider slider = target == null ? null : target.GetComponent<Slider>();
        if (slider == null)
        {
            return "no active slider " + name;
        }
        UnityEngine.Player.Post(() => slider.value = value);
        return string.Empty;
    }

    public static void Drag(float dx)
    {
        Touch touch = new Touch();
        touch.phase = TouchPhase.Moved;
        touch.position = new Vector2(Screen.width / 2f, Screen.height * 0.7f);
        touch.deltaPosition = new Vector2(dx, 0);
        Input.SetTouch(touch);
    }

    public static string Watch()
    {
        string label = AndroidJavaObject.PendingVideo;
        if (label == null)
        {
            return "no video pending";
        }
        AndroidJavaObject.PendingVideo = null;
        GameObject receiver = null;
        foreach (GameObject go in UnityEngine.Player.Objects())
        {
            if (go.activeInHierarchy && label.StartsWith(go.name, StringComparison.Ordinal)
                && (receiver == null || go.name.Length > receiver.name.Length))
            {
                receiver = go;
            }
        }
        UnityEngine.Player.Post(() =>
        {
            if (receiver != null)
            {
                receiver.SendMessage("videoCallBack");
            }
            ShowAdTool._instance.ToUnity("VideoClose");
        });
        return "watched " + label;
    }

    public static string Show(string name)
    {
        StringBuilder text = new StringBuilder(SceneManager.GetActiveScene().name);
        text.Append('\n');
        Transform below = null;
        if (name != null)
        {
            GameObject top = Active(name);
            if (top == null)
            {
                return "no active object " + name;
            }
            below = top.transform;
        }
        foreach (GameObject go in UnityEngine.Player.Objects())
        {
            if (!go.activeInHierarchy || (below != null && !IsBelow(go.transform, below)))
            {
                continue;
            }
            string state = State(go);
            if (state != null)
            {
                text.Append(PathOf(go.transform)).Append(' ').Append(state).Append('\n');
            }
        }
        return text.ToString().TrimEnd('\n');
    }

    static bool IsBelow(Transform t, Transform top)
    {
        for (; t != null; t = t.parent)
        {
            if (t == top)
            {
                return true;
            }
        }
        return false;
    }

    static string PathOf(Transform t)
    {
        return t.parent == null ? t.name : PathOf(t.parent) + "/" + t.name;
    }

    static string State(GameObject go)
    {
        List<string> states = new List<string>();
        Text label = go.GetComponent<Text>();
        if (label != null)
        {
            states.Add("\"" + label.text + "\"");
        }
        Button button = go.GetComponent<Button>();
        if (button != null)
        {
            states.Add("[button" + (!button.enabled ? ", disabled" : !button.interactable ? ", not interactable" : string.Empty) + "]");
        }
        Toggle toggle = go.GetComponent<Toggle>();
        if (toggle != null)
        {
            states.Add("[" + (toggle.isOn ? "on" : "off") + (toggle.interactable ? string.Empty : ", not interactable") + "]");
        }
        Slider slider = go.GetComponent<Slider>();
        if (slider != null)
        {
            states.Add("= " + slider.value.ToString("0.###", CultureInfo.InvariantCulture));
        }
        Image image = go.GetComponent<Image>();
        if (image != null && image.fillAmount < 1f)
        {
            states.Add("fill " + image.fillAmount.ToString("0.###", CultureInfo.InvariantCulture));
        }
        return states.Count == 0 ? null : string.Join(" ", states);
    }

    public static string Prefs()
    {
        StringBuilder text = new StringBuilder();
        foreach (KeyValuePair<string, object> entry in PlayerPrefs.All())
        {
            object value = entry.Value;
            string shown = value is float ? ((float)value).ToString(CultureInfo.InvariantCulture) : value.ToString();
            text.Append(entry.Key).Append(" = ").Append(shown).Append('\n');
        }
        return text.ToString().TrimEnd('\n');
    }
}
