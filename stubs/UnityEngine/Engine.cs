// Stand-in for the Unity player's core: the scripts' life cycle, the frame step, Invoke, Instantiate with its
// reference remapping, deferred Destroy and scene loading. Host is the part that example/ and tests/ drive.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    internal static class Engine
    {
        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<Component> components = new List<Component>();
        internal static readonly Dictionary<int, Action> scenes = new Dictionary<int, Action>();
        static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();
        static readonly List<(MonoBehaviour script, string method, double due)> invokes = new List<(MonoBehaviour, string, double)>();
        static readonly HashSet<GameObject> toDestroy = new HashSet<GameObject>();
        internal static double time;
        internal static int pendingScene = -1;
        static bool building;

        internal static void Reset()
        {
            objects.Clear();
            components.Clear();
            scenes.Clear();
            invokes.Clear();
            toDestroy.Clear();
            time = 0;
            pendingScene = -1;
            building = false;
            Physics.Reset();
        }

        internal static void Register(GameObject go)
        {
            objects.Add(go);
        }

        internal static void Attach(GameObject go, Component c)
        {
            c.owner = go;
            go.components.Add(c);
            components.Add(c);
        }

        internal static GameObject RootOf(Object obj)
        {
            Transform t = obj is GameObject go ? go.transform : ((Component)obj).transform;
            while (t.parent != null)
            {
                t = t.parent;
            }
            return t.gameObject;
        }

        static bool Live(MonoBehaviour s)
        {
            return !s.gameObject.destroyed && s.enabled && s.gameObject.activeInHierarchy;
        }

        // ---- life cycle ----

        internal static void Wake(MonoBehaviour s)
        {
            // While a scene is being built or an object cloned, Awake and OnEnable wait until
            // building ends; Unity calls them inside AddComponent at once on an active object.
            if (building)
            {
                return;
            }
            if (!s.awoken)
            {
                s.awoken = true;
                Call(s, "Awake");
            }
            if (!s.onEnabled && Live(s))
            {
                s.onEnabled = true;
                Call(s, "OnEnable");
            }
        }

        internal static void WakeTree(GameObject go)
        {
            if (building || !go.activeInHierarchy)
            {
                return;
            }
            foreach (Component c in go.components.ToArray())
            {
                if (c is MonoBehaviour s)
                {
                    Wake(s);
                }
            }
            foreach (Transform child in go.transform.children.ToArray())
            {
                WakeTree(child.gameObject);
            }
        }

        internal static void SleepTree(GameObject go)
        {
            foreach (Component c in go.components.ToArray())
            {
                if (c is MonoBehaviour s && s.onEnabled)
                {
                    s.onEnabled = false;
                    Call(s, "OnDisable");
                }
            }
            foreach (Transform child in go.transform.children.ToArray())
            {
                SleepTree(child.gameObject);
            }
        }

        internal static void EnabledChanged(MonoBehaviour s)
        {
            if (s.enabled && s.awoken)
            {
                Wake(s);
            }
            else if (!s.enabled && s.onEnabled)
            {
                s.onEnabled = false;
                Call(s, "OnDisable");
            }
        }

        static MethodInfo Method(Type type, string name, Type argument)
        {
            if (!methods.TryGetValue((type, name), out MethodInfo found))
            {
                Type[] arguments = argument == null ? Type.EmptyTypes : new[] { argument };
                for (Type t = type; t != null && found == null; t = t.BaseType)
                {
                    found = t.GetMethod(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly, null, arguments, null);
                }
                methods[(type, name)] = found;
            }
            return found;
        }

        /// <summary>Calls a script's method by name; an exception is printed as Unity logs it and play goes on.</summary>
        internal static void Call(MonoBehaviour s, string name, object argument = null)
        {
            MethodInfo m = Method(s.GetType(), name, argument?.GetType());
            if (m == null)
            {
                return;
            }
            try
            {
                m.Invoke(s, argument == null ? null : new[] { argument });
            }
            catch (TargetInvocationException e)
            {
                Exception inner = e.InnerException ?? e;
                string at = inner.StackTrace?.Split('\n').FirstOrDefault()?.Trim();
                Console.WriteLine("exception: " + inner.GetType().Name + ": " + inner.Message + " (" + s.GetType().Name + "." + name + ") " + at);
            }
        }

        internal static void Schedule(MonoBehaviour s, string method, float delay)
        {
            invokes.Add((s, method, time + delay));
        }

        internal static void Unschedule(MonoBehaviour s, string method)
        {
            invokes.RemoveAll(i => i.script == s && i.method == method);
        }

        // ---- objects ----

        internal static T Clone<T>(T original) where T : Object
        {
            GameObject source = original is GameObject go ? go : ((Component)(Object)original).gameObject;
            var map = new Dictionary<Object, Object>(ReferenceEqualityComparer.Instance);
            bool wasBuilding = building;
            building = true;
            GameObject copy = CopyTree(source, null, map);
            foreach (KeyValuePair<Object, Object> pair in map.ToArray())
            {
                if (pair.Key is Component from && !(from is Transform))
                {
                    CopyFields(from, (Component)pair.Value, map);
                }
            }
            building = wasBuilding;
            copy.name = source.name + "(Clone)";
            WakeTree(copy);
            return (T)map[original];
        }

        static GameObject CopyTree(GameObject source, Transform parent, Dictionary<Object, Object> map)
        {
            var copy = new GameObject(source.name) { tag = source.tag, layer = source.layer };
            copy.SetActive(source.activeSelf);
            map[source] = copy;
            map[source.transform] = copy.transform;
            Transform t = copy.transform;
            if (parent != null)
            {
                t.AttachTo(parent);
            }
            t.localPosition = source.transform.localPosition;
            t.localRotation = source.transform.localRotation;
            t.localScale = source.transform.localScale;
            foreach (Component c in source.components)
            {
                if (c is Transform)
                {
                    continue;
                }
                var clone = (Component)Activator.CreateInstance(c.GetType(), true);
                Attach(copy, clone);
                map[c] = clone;
            }
            foreach (Transform child in source.transform.children)
            {
                CopyTree(child.gameObject, t, map);
            }
            return copy;
        }

        /// <summary>Copies the serialized fields; references into the copied subtree point at the copies.</summary>
        static void CopyFields(Component from, Component to, Dictionary<Object, Object> map)
        {
            if (from is Behaviour b)
            {
                ((Behaviour)to).CopyEnabled(b);
            }
            for (Type t = from.GetType(); t != typeof(Component) && t != null; t = t.BaseType)
            {
                foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    if (!f.IsPublic && f.GetCustomAttribute<SerializeField>() == null)
                    {
                        continue;
                    }
                    // Unlike Unity, a public field marked NonSerialized is copied as well, and a
                    // reference to any other class instance, such as a dictionary or a plain
                    // serializable class, is shared with the original instead of being skipped or
                    // deep-copied.
                    f.SetValue(to, Remap(f.GetValue(from), map));
                }
            }
        }

        static object Remap(object value, Dictionary<Object, Object> map)
        {
            if (value is Object obj)
            {
                return map.TryGetValue(obj, out Object copy) ? copy : obj;
            }
            if (value is Array array)
            {
                var copy = (Array)array.Clone();
                for (int i = 0; i < copy.Length; i++)
                {
                    copy.SetValue(Remap(copy.GetValue(i), map), i);
                }
                return copy;
            }
            if (value is IList list && value.GetType().IsGenericType)
            {
                var copy = (IList)Activator.CreateInstance(value.GetType());
                foreach (object item in list)
                {
                    copy.Add(Remap(item, map));
                }
                return copy;
            }
            return value;
        }

        internal static void Destroy(Object obj)
        {
            if (obj is GameObject go)
            {
                toDestroy.Add(go);
            }
            else if (obj is Component c && !(c is Transform))
            {
                // Unity removes a destroyed component only at the end of the frame and calls its
                // OnDisable and OnDestroy; here it leaves its object at once with neither call,
                // and a Transform is silently kept where Unity logs an error.
                c.gameObject.components.Remove(c);
                components.Remove(c);
            }
        }

        static void DestroyNow(GameObject go)
        {
            if (go.destroyed)
            {
                return;
            }
            // Scripts get only OnDisable on the way out; Unity would also send OnDestroy, which
            // this engine never calls.
            if (go.activeInHierarchy)
            {
                SleepTree(go);
            }
            go.transform.Detach();
            MarkDestroyed(go);
        }

        static void MarkDestroyed(GameObject go)
        {
            go.destroyed = true;
            foreach (Transform child in go.transform.children)
            {
                MarkDestroyed(child.gameObject);
            }
        }

        // ---- the frame ----

        internal static void LoadNow(int index)
        {
            foreach (GameObject go in objects.ToArray())
            {
                if (go.transform.parent == null && !go.kept)
                {
                    DestroyNow(go);
                }
            }
            Compact();
            int first = objects.Count;
            building = true;
            scenes[index]();
            building = false;
            foreach (GameObject go in objects.Skip(first).ToArray())
            {
                WakeTree(go);
            }
        }

        static void Compact()
        {
            objects.RemoveAll(go => go.destroyed);
            components.RemoveAll(c => c.gameObject.destroyed);
            invokes.RemoveAll(i => i.script.gameObject.destroyed);
        }

        static void Each(string method)
        {
            foreach (Component c in components.ToArray())
            {
                if (c is MonoBehaviour s && s.started && Live(s))
                {
                    Call(s, method);
                }
            }
        }

        internal static void Step()
        {
            time += Time.deltaTime;
            Time.realtimeSinceStartup += Time.deltaTime;
            bool pending = true;
            while (pending)
            {
                pending = false;
                foreach (Component c in components.ToArray())
                {
                    if (c is MonoBehaviour s && s.awoken && !s.started && Live(s))
                    {
                        s.started = true;
                        pending = true;
                        Call(s, "Start");
                    }
                }
            }
            // FixedUpdate runs exactly once per step here, while Unity runs it as often as its
            // fixed timestep fits into the elapsed time, which can be zero or several times in a
            // frame.
            Each("FixedUpdate");
            Physics.Contacts();
            Each("Update");
            var due = invokes.Where(i => i.due <= time + 1e-6).OrderBy(i => i.due).ToList();
            invokes.RemoveAll(i => i.due <= time + 1e-6);
            foreach (var i in due)
            {
                if (!i.script.gameObject.destroyed)
                {
                    Call(i.script, i.method);
                }
            }
            foreach (Component c in components.ToArray())
            {
                if (c is Animator a)
                {
                    a.Tick();
                }
            }
            Each("LateUpdate");
            foreach (GameObject go in toDestroy.ToArray())
            {
                DestroyNow(go);
            }
            toDestroy.Clear();
            Compact();
            if (pendingScene >= 0)
            {
                int index = pendingScene;
                pendingScene = -1;
                LoadNow(index);
            }
            Input.EndFrame();
        }
    }

    /// <summary>The host's part of the player: scenes, frames, input, prefs, the seed, lookup and reset.</summary>
    public static class Host
    {
        public static bool QuitRequested { get; internal set; }

        public static void RegisterScene(int index, Action build)
        {
            Engine.scenes[index] = build;
        }

        public static void LoadScene(int index)
        {
            Engine.LoadNow(index);
        }

        public static void Step()
        {
            Engine.Step();
        }

        public static void Run(float seconds)
        {
            for (int i = (int)Math.Round(seconds * 60); i > 0 && !QuitRequested; i--)
            {
                Engine.Step();
            }
        }

        /// <summary>The mouse for the next frame.</summary>
        public static void SetMouse(Vector3 position, bool held, bool pressed, bool released)
        {
            Input.mousePosition = position;
            Input.held = held;
            Input.pressed = pressed;
            Input.released = released;
        }

        /// <summary>A key held down in the next frame.</summary>
        public static void PressKey(KeyCode key)
        {
            Input.key = key;
        }

        public static void SetPrefsFile(string path)
        {
            PlayerPrefs.Open(path);
        }

        public static void Seed(int seed)
        {
            Random.generator = new System.Random(seed);
        }

        public static IEnumerable<GameObject> Objects
        {
            get { return Engine.objects.Where(go => !go.destroyed); }
        }

        public static string PathOf(GameObject go)
        {
            return go.transform.parent == null ? go.name : PathOf(go.transform.parent.gameObject) + "/" + go.name;
        }

        /// <summary>The active objects whose path ends with the given names.</summary>
        public static List<GameObject> FindAll(string pathEnd)
        {
            return Objects.Where(go => go.activeInHierarchy && ("/" + PathOf(go)).EndsWith("/" + pathEnd)).ToList();
        }

        /// <summary>Clears all static engine state, for tests.</summary>
        public static void Reset()
        {
            Engine.Reset();
            QuitRequested = false;
            Time.realtimeSinceStartup = 0;
            Time.timeScale = 1;
            Input.EndFrame();
            Input.mousePosition = Vector3.zero;
            Input.held = false;
            Screen.SetResolution(1080, 1920, true, 60);
            QualitySettings.shadowDistance = 0;
            Random.generator = new System.Random();
            PlayerPrefs.Open("PlayerPrefs.txt");
        }
    }
}
