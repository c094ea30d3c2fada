// Stand-in for the Unity engine's player loop, scene loading and message dispatch. This is the
// part that plays the engine: the host's program (the example, the tests) builds scenes with it,
// steps frames, and delivers clicks and triggers.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Host
    {
        static readonly List<GameObject> objects = new List<GameObject>();
        static readonly List<KeyValuePair<Object, float>> doomed = new List<KeyValuePair<Object, float>>();
        static readonly List<Coroutine> coroutines = new List<Coroutine>();
        static readonly List<Action> later = new List<Action>();
        static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();
        static readonly List<string> levels = new List<string>();
        static List<GameObject> built;
        static int frame;
        static object pendingLevel;

        /// <summary>Runs at every Reset; the other stand-ins clear their state here.</summary>
        public static event Action OnReset;

        /// <summary>Empties the scene, the saved prefs, the clock, the input and every stand-in's state.</summary>
        public static void Reset()
        {
            foreach (GameObject go in objects.ToList()) Remove(go);
            doomed.Clear(); coroutines.Clear(); later.Clear(); scenes.Clear(); levels.Clear();
            pendingLevel = null;
            PlayerPrefs.DeleteAll();
            Time.timeScale = 1; Time.time = 0; Time.deltaTime = 0;
            Input.touches = new Touch[0]; Input.acceleration = Vector3.zero; Input.mousePosition = Vector3.zero;
            Input.keys.Clear(); Input.keysDown.Clear(); Input.mouseButtons.Clear();
            Screen.width = 1280; Screen.height = 800;
            GUI.click = null;
            Application.loadedLevelName = ""; Application.loadedLevel = 0;
            if (OnReset != null) OnReset();
        }

        /// <summary>Registers a level; its build index is the order of registration.</summary>
        public static void Scene(string name, Action build)
        {
            scenes[name] = build;
            if (!levels.Contains(name)) levels.Add(name);
        }

        /// <summary>Loads a level at once, as Application.LoadLevel does at a frame's end.</summary>
        public static void Load(string name) { Load(name, levels.IndexOf(name)); }

        static void Load(string name, int index)
        {
            foreach (GameObject go in objects.Where(o => !o.transform.root.gameObject.keep).ToList()) Remove(go);
            coroutines.RemoveAll(c => !c.owner);
            Application.loadedLevelName = name;
            Application.loadedLevel = index;
            Console.WriteLine("Loaded level " + index + " \"" + name + "\"");
            Action build;
            if (scenes.TryGetValue(name, out build) && build != null) Build(build);
        }

        /// <summary>Builds objects as a scene does: fields are set first, Awake runs after.</summary>
        public static void Build(Action build)
        {
            var outer = built;
            built = new List<GameObject>();
            var mine = built;
            try { build(); }
            finally { built = outer; }
            foreach (GameObject go in mine) Wake(go);
        }

        /// <summary>Takes an object and its children out of the scene: a prefab runs no scripts.</summary>
        public static GameObject Prefab(GameObject go)
        {
            foreach (Transform t in go.GetComponentsInChildren<Transform>())
            {
                t.gameObject.prefab = true;
                objects.Remove(t.gameObject);
            }
            return go;
        }

        /// <summary>A click at this GUI point (y grows downward) for the next frame's OnGUI.</summary>
        public static void Click(float x, float y) { GUI.click = new Vector2(x, y); }

        /// <summary>Delivers OnTriggerEnter(other) to every script of the trigger's object.</summary>
        public static void Trigger(GameObject trigger, Collider other) { Send(trigger, "OnTriggerEnter", other, false); }

        /// <summary>Runs an action at the start of the next frame (a stand-in's late callback).</summary>
        public static void Later(Action action) { later.Add(action); }

        /// <summary>Steps one frame of dt unscaled seconds.</summary>
        public static void Step(float dt = 0.02f)
        {
            frame++;
            Time.deltaTime = dt * Time.timeScale;
            Time.time += Time.deltaTime;
            var now = later.ToList();
            later.Clear();
            foreach (Action a in now) a();
            foreach (Behaviour b in Running())
                if (!b.started && Runs(b))
                {
                    b.started = true;
                    Call(b, "Start", null);
                }
            // FixedUpdate runs once per stepped frame here and sees the frame's deltaTime, while
            // Unity runs it on its fixed timestep, zero or several times a frame, with
            // fixedDeltaTime as deltaTime.
            Each("FixedUpdate");
            Each("Update");
            foreach (Coroutine co in coroutines.ToList())
            {
                if (!co.owner || !co.owner.gameObject.activeInHierarchy) coroutines.Remove(co);
                else if (co.frame < frame && Time.time >= co.wakeAt) Advance(co);
            }
            Each("LateUpdate");
            // OnGUI is called once a frame here, while Unity calls it once per GUI event, which is
            // often several times a frame.
            foreach (Behaviour b in Running())
                if (Runs(b) && Method(b.GetType(), "OnGUI", 0) != null)
                {
                    GUI.matrix = Matrix4x4.identity;
                    Call(b, "OnGUI", null);
                }
            GUI.click = null;
            Input.keysDown.Clear();
            foreach (var d in doomed.Where(d => d.Value <= Time.time).ToList())
            {
                doomed.Remove(d);
                if (d.Key is GameObject go) Remove(go);
                else if (d.Key is Component c && c.gameObject != null)
                {
                    c.gameObject.components.Remove(c);
                    c.destroyed = true;
                }
            }
            if (pendingLevel != null)
            {
                object level = pendingLevel;
                pendingLevel = null;
                if (level is int i) Load(i < levels.Count ? levels[i] : "", i);
                else Load((string)level);
            }
        }

        /// <summary>Steps frames until the condition holds or maxFrames have run; true if it held.</summary>
        public static bool StepUntil(Func<bool> condition, int maxFrames = 100000, float dt = 0.02f)
        {
            for (int i = 0; i < maxFrames && !condition(); i++) Step(dt);
            return condition();
        }

        internal static void LoadLevel(object level) { pendingLevel = level; }

        internal static IEnumerable<GameObject> Live() { return objects.Where(go => go.activeInHierarchy).ToList(); }

        static List<Behaviour> Running() { return Live().SelectMany(go => go.components.OfType<Behaviour>()).ToList(); }

        static bool Runs(Behaviour b) { return b && b.enabled && b.gameObject.activeInHierarchy && !b.gameObject.prefab; }

        static void Each(string method)
        {
            foreach (Behaviour b in Running())
                if (b.started && Runs(b)) Call(b, method, null);
        }

        internal static void Register(GameObject go)
        {
            objects.Add(go);
            if (built != null) built.Add(go);
        }

        internal static void Wake(GameObject go)
        {
            if (go.prefab || go.destroyed || (built != null && built.Contains(go.transform.root.gameObject)) || !go.activeInHierarchy) return;
            foreach (Behaviour b in go.components.OfType<Behaviour>().ToList())
                if (!b.awoken)
                {
                    b.awoken = true;
                    // Only Awake runs here: no OnEnable follows it and Remove calls no OnDestroy,
                    // unlike Unity.
                    Call(b, "Awake", null);
                }
            foreach (Transform child in go.transform.children.ToList()) Wake(child.gameObject);
        }

        static void Remove(GameObject go)
        {
            foreach (Transform child in go.transform.children.ToList()) Remove(child.gameObject);
            if (go.transform.parent != null) go.transform.parent.children.Remove(go.transform);
            objects.Remove(go);
            go.destroyed = true;
            foreach (Component c in go.components) c.destroyed = true;
        }

        internal static void Destroy(Object obj, float t) { doomed.Add(new KeyValuePair<Object, float>(obj, Time.time + t)); }

        internal static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation)
        {
            var map = new Dictionary<object, object>();
            GameObject copy = Clone(original, map, "(Clone)");
            foreach (var pair in map.ToList())
                if (pair.Key is Component from && !(from is Transform))
                    CopyFields(from, (Component)pair.Value, map);
            copy.transform.position = position;
            copy.transform.rotation = rotation;
            Wake(copy);
            return copy;
        }

        static GameObject Clone(GameObject original, Dictionary<object, object> map, string suffix)
        {
            var go = new GameObject(original.name + suffix) { tag = original.tag };
            go.SetActive(original.activeSelf);
            map[original] = go;
            map[original.transform] = go.transform;
            go.transform.localPosition = original.transform.localPosition;
            go.transform.localRotation = original.transform.localRotation;
            go.transform.localScale = original.transform.localScale;
            foreach (Component c in original.components.Where(c => !(c is Transform)))
            {
                Component made = (Component)Activator.CreateInstance(c.GetType());
                made.gameObject = go;
                go.components.Add(made);
                map[c] = made;
            }
            foreach (Transform child in original.transform.children)
                Clone(child.gameObject, map, "").transform.parent = go.transform;
            return go;
        }

        // Unity copies a script's serialized fields: public ones not marked NonSerialized.
        static void CopyFields(Component from, Component to, Dictionary<object, object> map)
        {
            // Private fields marked SerializeField are skipped here, though Unity copies them too.
            for (Type t = from.GetType(); t != typeof(Component) && t != typeof(MonoBehaviour); t = t.BaseType)
                foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.DeclaredOnly))
                    if (!f.IsDefined(typeof(NonSerializedAttribute)) && !f.IsInitOnly) f.SetValue(to, Remap(f.GetValue(from), map));
        }

        static object Remap(object value, Dictionary<object, object> map)
        {
            object mapped;
            if (value is Object && map.TryGetValue(value, out mapped)) return mapped;
            if (value is Array array)
            {
                Array copy = (Array)array.Clone();
                for (int i = 0; i < copy.Length; i++) copy.SetValue(Remap(copy.GetValue(i), map), i);
                return copy;
            }
            if (value is IList list && value.GetType().IsGenericType)
            {
                IList copy = (IList)Activator.CreateInstance(value.GetType());
                foreach (object item in list) copy.Add(Remap(item, map));
                return copy;
            }
            // A plain class instance in a field ends up shared between the original and the copy
            // here, while Unity copies a Serializable class's fields by value.
            return value;
        }

        internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine)
        {
            var co = new Coroutine { owner = owner, routine = routine };
            coroutines.Add(co);
            Advance(co);
            return co;
        }

        static void Advance(Coroutine co)
        {
            co.frame = frame;
            if (!co.routine.MoveNext())
            {
                coroutines.Remove(co);
                return;
            }
            var wait = co.routine.Current as WaitForSeconds;
            co.wakeAt = Time.time + (wait == null ? 0 : wait.seconds);
        }

        /// <summary>Calls the method on every script of the object, public or not; an IEnumerator result runs as a coroutine.</summary>
        internal static bool Send(GameObject go, string method, object arg, bool requireReceiver)
        {
            bool found = false;
            foreach (Component c in go.components.ToList())
                if (Method(c.GetType(), method, arg == null ? 0 : 1) != null)
                {
                    found = true;
                    Call(c, method, arg);
                }
            if (!found && requireReceiver) Debug.LogError("SendMessage " + method + " has no receiver!");
            return found;
        }

        static readonly Dictionary<string, MethodInfo> methods = new Dictionary<string, MethodInfo>();

        static MethodInfo Method(Type type, string name, int args)
        {
            string key = type.FullName + "." + name + "/" + args;
            MethodInfo m;
            if (!methods.TryGetValue(key, out m))
            {
                for (Type t = type; m == null && t != null; t = t.BaseType)
                    m = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                        .FirstOrDefault(x => x.Name == name && x.GetParameters().Length == args);
                methods[key] = m;
            }
            return m;
        }

        static void Call(Component c, string method, object arg)
        {
            MethodInfo m = Method(c.GetType(), method, arg == null ? 0 : 1);
            if (m == null) return;
            object result;
            try { result = m.Invoke(c, arg == null ? null : new[] { arg }); }
            catch (TargetInvocationException e) { throw e.InnerException; }
            if (result is IEnumerator routine && c is MonoBehaviour mb) mb.StartCoroutine(routine);
        }
    }
}
