// Stand-in for the project's scene files: each builder makes the objects and serialized values a scene would hold.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public static partial class Scenes
{
    public static void Register()
    {
        SceneManager.AddScene("Boot", BuildBoot);
        SceneManager.AddScene("Main", BuildMain);
        SceneManager.AddScene("Carport", BuildCarport);
        SceneManager.AddScene("Game", BuildGame);
    }

    static void BuildBoot()
    {
        GameObject root = new GameObject("GameRoot");
        root.AddComponent<DontDestroy>();
        root.AddComponent<AudioManager>();
        root.AddComponent<ShowAdTool>();
        ConfigList configs = root.AddComponent<ConfigList>();
        configs.CarInfoConfig = Config<CarInfoConfig>("CarInfo");
        configs.CurrentCarInfoConfig = Config<CurrentCarInfoConfig>("CurrentCarInfo");
        configs.LoginEveryDayInfoConfig = Config<LoginEveryDayInfoConfig>("LoginEveryDayInfo");
        root.AddComponent<LocalData>().carInfoConfig = configs.CarInfoConfig;
        root.AddComponent<CurrentLocalData>().currentCarInfoConfig = configs.CurrentCarInfoConfig;
        root.AddComponent<LoginEveryLocalData>().loginEveryDayInfoConfig = configs.LoginEveryDayInfoConfig;
        root.AddComponent<Net>().url = Host.RankUrl;
        new GameObject("Loader").AddComponent<LoadScene>();
    }

    /// <summary>Loads a config asset as Unity does: its table rows, then OnEnable.</summary>
    static T Config<T>(string table) where T : AbstractConfig, new()
    {
        List<List<string>> rows = new List<List<string>>();
        string[] lines = File.ReadAllLines(Path.Combine(AppContext.BaseDirectory, "Config", table + ".csv"));
        for (int i = 1; i < lines.Length; i++)
        {
            if (lines[i].Length > 0)
            {
                rows.Add(new List<string>(lines[i].Split(',')));
            }
        }
        T config = new T();
        config.name = table;
        config.resetData(rows);
        config.OnEnable();
        return config;
    }

    /// <summary>Makes an object under parent (a root when parent is null).</summary>
    static GameObject Make(string name, Transform parent, bool active = true)
    {
        GameObject go = new GameObject(name);
        if (parent != null)
        {
            go.transform.SetParent(parent, false);
        }
        go.SetActive(active);
        return go;
    }

    /// <summary>A button that calls onClick, as a scene file's persistent listener does.</summary>
    static Button Button(string name, Transform parent, UnityAction onClick)
    {
        Button button = Make(name, parent).AddComponent<Button>();
        button.onClick.AddListener(onClick);
        return button;
    }

    /// <summary>
    /// Fills each still-empty serialized field of a component as a scene file would: objects and components
    /// become children named after the field, art becomes blank placeholders, lists become empty lists.
    /// </summary>
    static T Fill<T>(T component) where T : Component
    {
        for (Type type = component.GetType(); type != typeof(MonoBehaviour) && type != typeof(Component); type = type.BaseType)
        {
            foreach (FieldInfo field in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
            {
                if (field.IsInitOnly || (!field.IsPublic && field.GetCustomAttribute<SerializeField>() == null))
                {
                    continue;
                }
                object value = field.GetValue(component);
                Type fieldType = field.FieldType;
                if (value != null && !(value is UnityEngine.Object && (UnityEngine.Object)value == null))
                {
                    continue;
                }
                if (fieldType == typeof(GameObject))
                {
                    field.SetValue(component, Make(field.Name, component.transform));
                }
                else if (fieldType == typeof(Transform))
                {
                    field.SetValue(component, Make(field.Name, component.transform).transform);
                }
                else if (typeof(Component).IsAssignableFrom(fieldType) && !fieldType.IsAbstract)
                {
                    field.SetValue(component, Make(field.Name, component.transform).AddComponent(fieldType));
                }
                else if (fieldType == typeof(Material) || fieldType == typeof(Texture) || fieldType == typeof(Sprite) || fieldType == typeof(AudioClip))
                {
                    UnityEngine.Object art = (UnityEngine.Object)Activator.CreateInstance(fieldType);
                    art.name = field.Name;
                    field.SetValue(component, art);
                }
                else if (fieldType.IsGenericType && fieldType.GetGenericTypeDefinition() == typeof(List<>))
                {
                    field.SetValue(component, Activator.CreateInstance(fieldType));
                }
            }
        }
        return component;
    }

    /// <summary>Blank placeholders of type T named name0, name1, ...</summary>
    static List<T> Art<T>(string name, int count) where T : UnityEngine.Object, new()
    {
        List<T> list = new List<T>();
        for (int i = 0; i < count; i++)
        {
            T art = new T();
            art.name = name + i;
            list.Add(art);
        }
        return list;
    }
}
