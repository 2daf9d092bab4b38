// Stand-in for Unity's player loop: frames, lifecycle messages, coroutines, destroys and scene loads,
// driven by the host through Player.Frame().
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    public class YieldInstruction
    {
    }

    public sealed class WaitForSeconds : YieldInstruction
    {
        internal readonly float m_seconds;

        public WaitForSeconds(float seconds)
        {
            m_seconds = seconds;
        }
    }

    /// <summary>
    /// Yielding this resumes in the next frame's coroutine pass, after that frame's Updates. Unity
    /// resumes it at the end of the same frame, after rendering.
    /// </summary>
    public sealed class WaitForEndOfFrame : YieldInstruction
    {
    }

    public sealed class Coroutine : YieldInstruction
    {
        internal bool m_done;
    }

    public class AsyncOperation : YieldInstruction
    {
        internal bool m_done;

        public virtual bool isDone
        {
            get { return m_done; }
        }

        public float progress { get; internal set; }

        public bool allowSceneActivation { get; set; } = true;
    }

    public static class Player
    {
        sealed class Routine
        {
            public MonoBehaviour owner;
            public IEnumerator body;
            public object wait;
            public float resumeAt;
            public int steppedFrame;
            public Coroutine handle = new Coroutine();
        }

        sealed class SceneLoad : AsyncOperation
        {
            public string scene;
        }

        static readonly List<GameObject> s_objects = new List<GameObject>();
        static readonly List<Behaviour> s_behaviours = new List<Behaviour>();
        static readonly List<Collider> s_colliders = new List<Collider>();
        static readonly List<Routine> s_routines = new List<Routine>();
        static readonly List<KeyValuePair<Object, float>> s_destroys = new List<KeyValuePair<Object, float>>();
        static readonly List<SceneLoad> s_sceneLoads = new List<SceneLoad>();
        static readonly Queue<Action> s_actions = new Queue<Action>();
        static readonly Dictionary<string, Action> s_scenes = new Dictionary<string, Action>();
        static readonly Dictionary<Type, Dictionary<string, MethodInfo>> s_methods = new Dictionary<Type, Dictionary<string, MethodInfo>>();
        static HashSet<long> s_contacts = new HashSet<long>();
        static string s_pendingScene;
        static int s_deferWake;

        internal static string ActiveScene = string.Empty;

        /// <summary>(host) True once Application.Quit was called.</summary>
        public static bool QuitRequested { get; private set; }

        internal static void Register(GameObject go)
        {
            s_objects.Add(go);
        }

        internal static void Register(Component component)
        {
            if (component is Collider)
            {
                s_colliders.Add((Collider)component);
            }
            Behaviour behaviour = component as Behaviour;
            if ((object)behaviour != null)
            {
                s_behaviours.Add(behaviour);
                Sync(behaviour);
            }
        }

        /// <summary>(host) Registers the builder of a scene.</summary>
        internal static void AddScene(string name, Action build)
        {
            s_scenes[name] = build;
        }

        internal static bool HasScene(string name)
        {
            return s_scenes.ContainsKey(name);
        }

        internal static void RequestScene(string name)
        {
            s_pendingScene = name;
        }

        internal static AsyncOperation RequestSceneAsync(string name)
        {
            SceneLoad load = new SceneLoad();
            load.scene = name;
            s_sceneLoads.Add(load);
            return load;
        }

        internal static void RequestQuit()
        {
            QuitRequested = true;
        }

        /// <summary>(host) Runs an action at the start of the next frame, before its Updates.</summary>
        public static void Post(Action action)
        {
            s_actions.Enqueue(action);
        }

        /// <summary>(host) Loads a scene at once, as the player does with the first scene.</summary>
        public static void LoadScene(string name)
        {
            LoadNow(name);
        }

        /// <summary>(host) Every live game object, in creation order.</summary>
        public static IEnumerable<GameObject> Objects()
        {
            return s_objects.FindAll(go => !go.m_destroyed);
        }

        internal static GameObject Find(string name)
        {
            foreach (GameObject go in s_objects)
            {
                if (!go.m_destroyed && go.name == name && go.activeInHierarchy)
                {
                    return go;
                }
            }
            return null;
        }

        /// <summary>(host) Runs one frame of 1/60 s.</summary>
        public static void Frame()
        {
            Time.Advance();
            Input.NextFrame();
            while (s_actions.Count > 0)
            {
                Guard(s_actions.Dequeue());
            }

            foreach (Behaviour behaviour in s_behaviours.ToArray())
            {
                if (!behaviour.m_destroyed && behaviour.m_onEnabled && !behaviour.m_started)
                {
                    behaviour.m_started = true;
                    Send(behaviour, "Start");
                }
            }
            foreach (Behaviour behaviour in s_behaviours.ToArray())
            {
                if (!behaviour.m_destroyed && behaviour.m_onEnabled && behaviour.m_started)
                {
                    Send(behaviour, "Update");
                }
            }

            foreach (SceneLoad load in s_sceneLoads.ToArray())
            {
                // Progress rises a fixed 0.3 per Frame and stops at 0.9, unlike Unity's real
                // loading progress. With activation allowed, a load requested before frame N
                // reaches 0.9 in frame N+2, and its scene loads at the end of that frame.
                load.progress = Math.Min(0.9f, load.progress + 0.3f);
                if (load.progress >= 0.9f && load.allowSceneActivation)
                {
                    s_sceneLoads.Remove(load);
                    s_pendingScene = load.scene;
                    load.progress = 1f;
                    load.m_done = true;
                }
            }
            RunCoroutines();

            foreach (Behaviour behaviour in s_behaviours.ToArray())
            {
                if (!behaviour.m_destroyed && behaviour.m_onEnabled && behaviour.m_started)
                {
                    Send(behaviour, "LateUpdate");
                }
            }
            // Triggers are checked once per frame after LateUpdate. Unity reports them from its
            // fixed-timestep physics step, which runs before Update.
            CheckTriggers();

            foreach (KeyValuePair<Object, float> destroy in s_destroys.ToArray())
            {
                if (destroy.Value <= Time.time)
                {
                    s_destroys.Remove(destroy);
                    DestroyNow(destroy.Key);
                }
            }
            if (s_pendingScene != null)
            {
                string scene = s_pendingScene;
                s_pendingScene = null;
                LoadNow(scene);
            }
            s_objects.RemoveAll(go => go.m_destroyed);
            s_behaviours.RemoveAll(b => b.m_destroyed);
            s_colliders.RemoveAll(c => c.m_destroyed);
        }

        /// <summary>(host) Destroys every object, persistent ones too, and sets the clocks back.</summary>
        public static void Reset()
        {
            DestroyAll();
            s_objects.Clear();
            s_behaviours.Clear();
            s_colliders.Clear();
            s_routines.Clear();
            s_destroys.Clear();
            s_sceneLoads.Clear();
            s_actions.Clear();
            s_contacts.Clear();
            s_pendingScene = null;
            s_deferWake = 0;
            ActiveScene = string.Empty;
            QuitRequested = false;
            Time.Reset();
            Input.Reset();
        }

        /// <summary>(host) Ends the game as Application.Quit does: every object is destroyed and PlayerPrefs are saved.</summary>
        public static void Shutdown()
        {
            // Unlike Unity, no OnApplicationQuit message is sent before the objects are destroyed.
            DestroyAll();
            PlayerPrefs.Save();
        }

        static void DestroyAll()
        {
            foreach (GameObject go in s_objects.ToArray())
            {
                if (!go.m_persistent && (object)go.transform.parent == null)
                {
                    DestroyNow(go);
                }
            }
            foreach (GameObject go in s_objects.ToArray())
            {
                if ((object)go.transform.parent == null)
                {
                    DestroyNow(go);
                }
            }
        }

        static void LoadNow(string name)
        {
            Action build;
            if (!s_scenes.TryGetValue(name, out build))
            {
                Debug.LogError("Scene '" + name + "' couldn't be loaded because it has not been added to the build settings.");
                return;
            }
            foreach (GameObject go in s_objects.ToArray())
            {
                if (!go.m_destroyed && !go.m_persistent && (object)go.transform.parent == null)
                {
                    DestroyNow(go);
                }
            }
            ActiveScene = name;
            int first = s_behaviours.Count;
            s_deferWake++;
            try
            {
                build();
            }
            catch (Exception e)
            {
                Debug.LogException(e);
            }
            finally
            {
                s_deferWake--;
            }
            foreach (Behaviour behaviour in s_behaviours.GetRange(first, s_behaviours.Count - first))
            {
                Sync(behaviour);
            }
        }

        internal static void Refresh(GameObject go)
        {
            foreach (Component component in go.m_components.ToArray())
            {
                Behaviour behaviour = component as Behaviour;
                if ((object)behaviour != null)
                {
                    Sync(behaviour);
                    if (behaviour is MonoBehaviour && !go.activeInHierarchy)
                    {
                        StopCoroutines((MonoBehaviour)behaviour);
                    }
                }
            }
            foreach (Transform child in go.transform.m_children.ToArray())
            {
                Refresh(child.gameObject);
            }
        }

        /// <summary>Brings a behaviour's Awake, OnEnable and OnDisable up to date with its object's state.</summary>
        internal static void Sync(Behaviour behaviour)
        {
            if (s_deferWake > 0 || behaviour.m_destroyed)
            {
                return;
            }
            bool active = behaviour.gameObject.activeInHierarchy;
            if (active && !behaviour.m_awoken)
            {
                behaviour.m_awoken = true;
                Send(behaviour, "Awake");
                if (behaviour.m_destroyed)
                {
                    return;
                }
                active = behaviour.gameObject.activeInHierarchy;
            }
            bool enabled = active && behaviour.enabled;
            if (enabled && !behaviour.m_onEnabled)
            {
                behaviour.m_onEnabled = true;
                Send(behaviour, "OnEnable");
            }
            else if (!enabled && behaviour.m_onEnabled)
            {
                behaviour.m_onEnabled = false;
                Send(behaviour, "OnDisable");
            }
        }

        static MethodInfo FindMethod(Type type, string name)
        {
            Dictionary<string, MethodInfo> methods;
            if (!s_methods.TryGetValue(type, out methods))
            {
                methods = new Dictionary<string, MethodInfo>();
                s_methods[type] = methods;
            }
            MethodInfo method;
            if (!methods.TryGetValue(name, out method))
            {
                for (Type t = type; t != null && method == null; t = t.BaseType)
                {
                    foreach (MethodInfo m in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    {
                        if (m.Name == name && m.GetParameters().Length <= 1 && !m.IsAbstract)
                        {
                            method = m;
                            break;
                        }
                    }
                }
                methods[name] = method;
            }
            return method;
        }

        /// <summary>Calls a message on a behaviour, whatever its visibility; false when it has no such method.</summary>
        internal static bool Send(Behaviour behaviour, string name, object argument = null)
        {
            MethodInfo method = FindMethod(behaviour.GetType(), name);
            if (method == null)
            {
                return false;
            }
            try
            {
                // A message that returns IEnumerator, such as an IEnumerator Start, is only
                // invoked and its result is dropped, so its body never runs. Unity would start it
                // as a coroutine.
                method.Invoke(behaviour, method.GetParameters().Length == 0 ? null : new object[] { argument });
            }
            catch (TargetInvocationException e)
            {
                Debug.LogException(e.InnerException);
            }
            return true;
        }

        static void Guard(Action action)
        {
            try
            {
                action();
            }
            catch (Exception e)
            {
                Debug.LogException(e);
            }
        }

        internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator body)
        {
            if (!owner.gameObject.activeInHierarchy)
            {
                Debug.LogError("Coroutine couldn't be started because the the game object '" + owner.name + "' is inactive!");
                return null;
            }
            Routine routine = new Routine();
            routine.owner = owner;
            routine.body = body;
            if (Step(routine))
            {
                s_routines.Add(routine);
            }
            return routine.handle;
        }

        internal static void StopCoroutines(MonoBehaviour owner)
        {
            foreach (Routine routine in s_routines.ToArray())
            {
                if ((object)routine.owner == (object)owner)
                {
                    s_routines.Remove(routine);
                    routine.handle.m_done = true;
                }
            }
        }

        static bool Step(Routine routine)
        {
            routine.steppedFrame = Time.frameCount;
            bool more;
            try
            {
                more = routine.body.MoveNext();
            }
            catch (Exception e)
            {
                Debug.LogException(e);
                more = false;
            }
            if (!more)
            {
                routine.handle.m_done = true;
                return false;
            }
            routine.wait = routine.body.Current;
            WaitForSeconds seconds = routine.wait as WaitForSeconds;
            if (seconds != null)
            {
                routine.resumeAt = Time.time + seconds.m_seconds;
            }
            return true;
        }

        static void RunCoroutines()
        {
            foreach (Routine routine in s_routines.ToArray())
            {
                if (!s_routines.Contains(routine) || routine.steppedFrame == Time.frameCount)
                {
                    continue;
                }
                if (routine.owner.m_destroyed || !routine.owner.gameObject.activeInHierarchy)
                {
                    s_routines.Remove(routine);
                    continue;
                }
                object wait = routine.wait;
                // Any other yielded value, null included, resumes the routine in the next frame. A
                // yielded IEnumerator is not run as a nested routine the way Unity runs it.
                bool ready = true;
                if (wait is WaitForSeconds)
                {
                    ready = Time.time >= routine.resumeAt;
                }
                else if (wait is AsyncOperation)
                {
                    ready = ((AsyncOperation)wait).isDone;
                }
                else if (wait is Coroutine)
                {
                    ready = ((Coroutine)wait).m_done;
                }
                if (ready && !Step(routine))
                {
                    s_routines.Remove(routine);
                }
            }
        }

        internal static void DestroyLater(Object obj, float t)
        {
            if (obj == null)
            {
                return;
            }
            s_destroys.Add(new KeyValuePair<Object, float>(obj, t <= 0 ? float.MinValue : Time.time + t));
        }

        internal static void DestroyNow(Object obj)
        {
            if (obj == null)
            {
                return;
            }
            GameObject go = obj as GameObject;
            if ((object)go != null)
            {
                Disable(go);
                Kill(go);
                go.transform.Detach();
                return;
            }
            Component component = (Component)obj;
            Behaviour behaviour = component as Behaviour;
            if ((object)behaviour != null)
            {
                Finish(behaviour);
            }
            component.m_destroyed = true;
            component.gameObject.m_components.Remove(component);
        }

        static void Disable(GameObject go)
        {
            foreach (Component component in go.m_components.ToArray())
            {
                Behaviour behaviour = component as Behaviour;
                if ((object)behaviour != null && behaviour.m_onEnabled && !behaviour.m_destroyed)
                {
                    behaviour.m_onEnabled = false;
                    Send(behaviour, "OnDisable");
                }
            }
            foreach (Transform child in go.transform.m_children.ToArray())
            {
                Disable(child.gameObject);
            }
        }

        static void Kill(GameObject go)
        {
            foreach (Component component in go.m_components.ToArray())
            {
                Behaviour behaviour = component as Behaviour;
                if ((object)behaviour != null && !behaviour.m_destroyed)
                {
                    Finish(behaviour);
                }
                component.m_destroyed = true;
            }
            go.m_destroyed = true;
            foreach (Transform child in go.transform.m_children.ToArray())
            {
                Kill(child.gameObject);
            }
        }

        static void Finish(Behaviour behaviour)
        {
            if (behaviour.m_onEnabled)
            {
                behaviour.m_onEnabled = false;
                Send(behaviour, "OnDisable");
            }
            if (behaviour.m_awoken)
            {
                Send(behaviour, "OnDestroy");
            }
            behaviour.m_destroyed = true;
            if (behaviour is MonoBehaviour)
            {
                StopCoroutines((MonoBehaviour)behaviour);
            }
        }

        internal static Object Clone(Object original, Vector3? position, Quaternion? rotation)
        {
            GameObject source = original as GameObject;
            if ((object)source == null)
            {
                source = ((Component)original).gameObject;
            }
            Dictionary<Object, Object> map = new Dictionary<Object, Object>();
            List<KeyValuePair<Component, Component>> pairs = new List<KeyValuePair<Component, Component>>();
            GameObject copy;
            s_deferWake++;
            try
            {
                copy = CopyHierarchy(source, null, map, pairs);
                copy.name = source.name + "(Clone)";
                copy.transform.position = position ?? source.transform.position;
                copy.transform.rotation = rotation ?? source.transform.rotation;
                foreach (KeyValuePair<Component, Component> pair in pairs)
                {
                    CopyFields(pair.Key, pair.Value, map);
                }
            }
            finally
            {
                s_deferWake--;
            }
            Refresh(copy);
            return map[original];
        }

        static GameObject CopyHierarchy(GameObject source, Transform parent, Dictionary<Object, Object> map, List<KeyValuePair<Component, Component>> pairs)
        {
            GameObject copy = new GameObject(source.name);
            copy.tag = source.tag;
            copy.m_activeSelf = source.m_activeSelf;
            map[source] = copy;
            map[source.transform] = copy.transform;
            if ((object)parent != null)
            {
                copy.transform.SetParent(parent, false);
            }
            copy.transform.localPosition = source.transform.localPosition;
            copy.transform.localRotation = source.transform.localRotation;
            copy.transform.localScale = source.transform.localScale;
            foreach (Component component in source.m_components)
            {
                if (component is Transform || component.m_destroyed)
                {
                    continue;
                }
                Component clone = copy.AddComponent(component.GetType());
                map[component] = clone;
                pairs.Add(new KeyValuePair<Component, Component>(component, clone));
            }
            foreach (Transform child in source.transform.m_children)
            {
                CopyHierarchy(child.gameObject, copy.transform, map, pairs);
            }
            return copy;
        }

        static void CopyFields(Component source, Component copy, Dictionary<Object, Object> map)
        {
            for (Type type = source.GetType(); type != typeof(Component) && type != null; type = type.BaseType)
            {
                bool engine = type.Assembly == typeof(Object).Assembly;
                foreach (FieldInfo field in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    if (field.IsInitOnly || (type == typeof(Behaviour) && field.Name != "m_enabled"))
                    {
                        continue;
                    }
                    // Public fields marked NonSerialized are still copied here, though Unity's
                    // Instantiate does not copy them.
                    if (!engine && !field.IsPublic && field.GetCustomAttribute<SerializeField>() == null)
                    {
                        continue;
                    }
                    // A value that is neither a mapped Object nor a generic list, such as an array
                    // or a plain serializable class instance, is shared with the source. Unity
                    // gives the clone its own copy.
                    field.SetValue(copy, MapValue(field.GetValue(source), map));
                }
            }
        }

        static object MapValue(object value, Dictionary<Object, Object> map)
        {
            Object obj = value as Object;
            Object mapped;
            if ((object)obj != null && map.TryGetValue(obj, out mapped))
            {
                return mapped;
            }
            IList list = value as IList;
            if (list != null && value.GetType().IsGenericType)
            {
                IList copy = (IList)Activator.CreateInstance(value.GetType());
                foreach (object item in list)
                {
                    copy.Add(MapValue(item, map));
                }
                return copy;
            }
            return value;
        }

        /// <summary>
        /// Only OnTriggerEnter is ever sent here. Unity also sends OnTriggerStay and OnTriggerExit.
        /// </summary>
        static void CheckTriggers()
        {
            HashSet<long> contacts = new HashSet<long>();
            List<Collider> live = s_colliders.FindAll(c => !c.m_destroyed && c.enabled && c.gameObject.activeInHierarchy);
            for (int i = 0; i < live.Count; i++)
            {
                for (int j = i + 1; j < live.Count; j++)
                {
                    Collider a = live[i];
                    Collider b = live[j];
                    if (!(a.isTrigger || b.isTrigger) || (object)a.gameObject == (object)b.gameObject || !a.Overlaps(b))
                    {
                        continue;
                    }
                    long key = ((long)a.GetHashCode() << 32) | (uint)b.GetHashCode();
                    contacts.Add(key);
                    if (!s_contacts.Contains(key))
                    {
                        SendTrigger(a.gameObject, b);
                        SendTrigger(b.gameObject, a);
                    }
                }
            }
            s_contacts = contacts;
        }

        static void SendTrigger(GameObject go, Collider other)
        {
            foreach (Component component in go.m_components.ToArray())
            {
                MonoBehaviour behaviour = component as MonoBehaviour;
                // Only enabled behaviours get OnTriggerEnter here, while Unity sends trigger
                // messages to disabled MonoBehaviours as well.
                if ((object)behaviour != null && !behaviour.m_destroyed && behaviour.m_onEnabled)
                {
                    Send(behaviour, "OnTriggerEnter", other);
                }
            }
        }

        internal static List<Collider> Colliders()
        {
            return s_colliders;
        }
    }
}
