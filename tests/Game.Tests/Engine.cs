using System.Reflection;
using JalveTia.Comp;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Starts each test from a clean engine, as a new install of the game would.</summary>
static class Engine
{
    /// <summary>A rank server address where nothing listens.</summary>
    public const string NoServer = "http://127.0.0.1:9/ranks/";

    /// <summary>Starts the game with nothing saved and waits one second (into Main).</summary>
    public static void Start(string rankUrl = NoServer)
    {
        Clean();
        PlayerPrefs.DeleteAll();
        Host.Start(null, rankUrl);
        Host.Wait(1);
    }

    /// <summary>Quits and starts the game again with what the last run saved, changed by before.</summary>
    public static void Restart(System.Action before = null)
    {
        Clean();
        if (before != null)
        {
            before();
        }
        Host.Start(null, NoServer);
        Host.Wait(1);
    }

    public static void Clean()
    {
        Singletons.Clear();
        UnityEngine.Player.Reset();
        AndroidJavaObject.PendingVideo = null;
        typeof(GameData).GetField("s_Instance", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
    }

    public static string Label(string name)
    {
        return GameObject.Find(name).GetComponent<Text>().text;
    }

    public static bool Shown(string name)
    {
        return GameObject.Find(name) != null;
    }

    /// <summary>Clicks the active object name, then runs seconds of frames.</summary>
    public static void Press(string name, float seconds = 0.1f)
    {
        Assert.Equal(string.Empty, Host.Click(name));
        Host.Wait(seconds);
    }
}
