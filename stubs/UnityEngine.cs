// Stand-in for the Unity engine (namespace UnityEngine): only the members that the game's scripts,
// MyLibrary and the host example call. The engine would load the scene and run frames by itself;
// here the host does it through Engine: Step runs one frame, LoadScene unloads the scene, Reset
// clears everything as a fresh start of the program would.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        public string name;
        internal bool destroyed;

        // A destroyed object compares equal to null, as in the engine.
        static bool Dead(Object obj) => ReferenceEquals(obj, null) || obj.destroyed;
        public static bool operator ==(Object a, Object b) => Dead(a) ? Dead(b) : ReferenceEquals(a, b);
        public static bool operator !=(Object a, Object b) => !(a == b);
        public static implicit operator bool(Object obj) => !Dead(obj);
        public override bool Equals(object obj) => ReferenceEquals(this, obj);
        public override int GetHashCode() => base.GetHashCode();

        // Takes effect at the end of the current frame.
        public static void Destroy(Object obj) => Engine.pending.Add((GameObject)obj);

        /// <summary>
        /// Only a GameObject is accepted here, since the cast throws for a component; Unity also
        /// takes a component and keeps its GameObject.
        /// </summary>
        public static void DontDestroyOnLoad(Object obj) => ((GameObject)obj).kept = true;

        public static Object FindObjectOfType(Type type) =>
            Engine.scene.Where(go => go.activeInHierarchy).SelectMany(go => go.components).FirstOrDefault(type.IsInstanceOfType);

        // Copies the object with its children and components, then wakes the copy.
        public static Object Instantiate(Object original)
        {
            GameObject copy = Copy((GameObject)original, null);
            Engine.Wake();
            return copy;
        }

        static GameObject Copy(GameObject original, Transform parent)
        {
            GameObject copy = new GameObject(original.name + (parent == null ? "(Clone)" : "")) { tag = original.tag, active = original.active };
            copy.transform.parent = parent;
            copy.transform.localPosition = original.transform.localPosition;
            copy.transform.localScale = original.transform.localScale;
            foreach (Component c in original.components.Skip(1)) copy.components.Add(c.Clone(copy));
            foreach (Transform child in original.transform.children) Copy(child.gameObject, copy.transform);
            return copy;
        }
    }

    public class GameObject : Object
    {
        /// <summary>
        /// Any string is accepted as a tag here, while Unity throws when a tag is not defined in
        /// its tag list.
        /// </summary>
        public string tag = "Untagged";
        public Transform transform;
        internal List<Component> components = new List<Component>();
        internal bool active = true, kept;

        public GameObject(string name)
        {
            this.name = name;
            transform = new Transform { gameObject = this };
            components.Add(transform);
            Engine.scene.Add(this);
        }

        public bool activeSelf => active;
        public bool activeInHierarchy => active && !destroyed && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

        public void SetActive(bool value)
        {
            active = value;
            if (value) Engine.Wake();
        }

        public T AddComponent<T>() where T : Component, new()
        {
            T component = new T { gameObject = this };
            components.Add(component);
            Engine.Wake();
            return component;
        }

        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

        public void SendMessage(string methodName) => Send(methodName, new object[0]);
        public void SendMessage(string methodName, object value) => Send(methodName, new[] { value });

        void Send(string methodName, object[] args)
        {
            bool received = false;
            foreach (Component c in components.ToList())
            {
                MethodInfo method = Engine.Method(c.GetType(), methodName, args.Length);
                if (method == null) continue;
                received = true;
                method.Invoke(c, BindingFlags.DoNotWrapExceptions, null, args, null);
            }
            if (!received) Debug.LogError("SendMessage " + methodName + " has no receiver!");
        }

        /// <summary>
        /// An undefined tag gives null here, where Unity throws.
        /// </summary>
        public static GameObject FindWithTag(string tag) => Engine.scene.FirstOrDefault(go => go.tag == tag && go.activeInHierarchy);
        public static GameObject FindGameObjectWithTag(string tag) => FindWithTag(tag);
    }

    public class Component : Object
    {
        public GameObject gameObject;
        public Transform transform => gameObject.transform;
        public T GetComponent<T>() => gameObject.GetComponent<T>();

        // Fields are copied as they are.
        internal Component Clone(GameObject owner)
        {
            // MemberwiseClone shares arrays, lists and references with the original, whereas
            // Unity's Instantiate serializes fields into fresh copies and points references to
            // objects inside the copied hierarchy at their clones.
            Component copy = (Component)MemberwiseClone();
            copy.gameObject = owner;
            if (copy is MonoBehaviour behaviour) behaviour.awoken = behaviour.started = false;
            return copy;
        }
    }

    public class MonoBehaviour : Component
    {
        public bool enabled = true;
        internal bool awoken, started;

        public void StartCoroutine(string methodName) =>
            Engine.Resume(this, (IEnumerator)Engine.Method(GetType(), methodName, 0).Invoke(this, null));
    }

    public class Transform : Component
    {
        internal List<Transform> children = new List<Transform>();
        Transform myParent;
        public Vector3 localPosition = Vector3.zero;
        public Vector3 localScale = Vector3.one;

        public Transform parent
        {
            get => myParent;
            // Setting the parent keeps localPosition as it was, whereas Unity's parent setter
            // keeps the world position and changes the local one.
            set
            {
                myParent?.children.Remove(this);
                myParent = value;
                value?.children.Add(this);
            }
        }

        public int childCount => children.Count;
        public Transform GetChild(int index) => children[index];
        /// <summary>
        /// Only a direct child with exactly that name matches; Unity's Find also follows
        /// slash-separated paths.
        /// </summary>
        public Transform FindChild(string name) => children.FirstOrDefault(child => child.gameObject.name == name);
    }

    public static class Engine
    {
        internal static List<GameObject> scene = new List<GameObject>();
        internal static List<GameObject> pending = new List<GameObject>();
        static List<Routine> routines = new List<Routine>();
        static int frame;

        class Routine
        {
            public MonoBehaviour owner;
            public IEnumerator body;
            public float resumeAt;
            public int frame;
        }

        // Awake, Start, Update, OnGUI and OnDestroy are found by name, whatever their access, in base classes too.
        internal static MethodInfo Method(Type type, string name, int argCount)
        {
            for (; type != null; type = type.BaseType)
            {
                MethodInfo method = type.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                    .FirstOrDefault(m => m.Name == name && m.GetParameters().Length == argCount);
                if (method != null) return method;
            }
            return null;
        }

        static void Call(MonoBehaviour behaviour, string name) =>
            Method(behaviour.GetType(), name, 0)?.Invoke(behaviour, BindingFlags.DoNotWrapExceptions, null, null, null);

        // Awake runs once for each component, the first time its object is active in the scene.
        internal static void Wake()
        {
            foreach (GameObject go in scene.ToList())
                foreach (MonoBehaviour behaviour in go.components.OfType<MonoBehaviour>().ToList())
                    if (!behaviour.awoken && go.activeInHierarchy)
                    {
                        behaviour.awoken = true;
                        Call(behaviour, "Awake");
                    }
        }

        internal static void Resume(MonoBehaviour owner, IEnumerator body)
        {
            if (!body.MoveNext()) return;
            // Any yielded value other than WaitForSeconds waits one frame, so yielding a nested
            // coroutine does not wait for it to finish as Unity does.
            float wait = body.Current is WaitForSeconds seconds ? seconds.seconds : 0;
            routines.Add(new Routine { owner = owner, body = body, resumeAt = Time.time + wait, frame = frame });
        }

        static List<MonoBehaviour> Live() =>
            scene.Where(go => go.activeInHierarchy).SelectMany(go => go.components.OfType<MonoBehaviour>()).Where(b => b.awoken && b.enabled).ToList();

        // One frame: Start for new components, Update, OnGUI, the coroutines, then the deferred destroys.
        public static void Step(float seconds)
        {
            frame++;
            Time.deltaTime = seconds;
            Time.time += seconds;
            foreach (MonoBehaviour behaviour in Live().Where(b => !b.started))
            {
                behaviour.started = true;
                Call(behaviour, "Start");
            }
            foreach (MonoBehaviour behaviour in Live()) Call(behaviour, "Update");
            foreach (MonoBehaviour behaviour in Live()) Call(behaviour, "OnGUI");
            foreach (Routine routine in routines.ToList())
            {
                if (routine.owner == null) routines.Remove(routine);
                else if (routine.frame < frame && Time.time + 0.0001f >= routine.resumeAt)
                {
                    routines.Remove(routine);
                    Resume(routine.owner, routine.body);
                }
            }
            while (pending.Count > 0)
            {
                GameObject go = pending[0];
                pending.RemoveAt(0);
                Kill(go);
            }
        }

        static void Kill(GameObject go)
        {
            if (go.destroyed) return;
            foreach (Transform child in go.transform.children.ToList()) Kill(child.gameObject);
            foreach (MonoBehaviour behaviour in go.components.OfType<MonoBehaviour>().Where(b => b.awoken)) Call(behaviour, "OnDestroy");
            foreach (Component c in go.components) c.destroyed = true;
            go.destroyed = true;
            go.transform.parent = null;
            scene.Remove(go);
        }

        // Unloads every root object that DontDestroyOnLoad does not keep.
        public static void LoadScene()
        {
            foreach (GameObject go in scene.Where(go => go.transform.parent == null && !go.kept).ToList()) Kill(go);
        }

        public static void Reset()
        {
            foreach (GameObject go in scene.ToList()) Kill(go);
            pending.Clear();
            routines.Clear();
            Resources.assets.Clear();
            PlayerPrefs.prefs = null;
        }
    }

    public static class Time
    {
        public static float deltaTime;
        public static float time;
    }

    public struct Vector3
    {
        public float x, y, z;
        public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
        public static Vector3 one => new Vector3(1, 1, 1);
        public static Vector3 zero => new Vector3(0, 0, 0);
        /// <summary>
        /// Components print without fixed decimals, e.g. (0, 1, 0), while Unity prints them with
        /// fixed decimals.
        /// </summary>
        public override string ToString() => "(" + x + ", " + y + ", " + z + ")";
    }

    public struct Rect
    {
        public float x, y, width, height;
        public Rect(float x, float y, float width, float height) { this.x = x; this.y = y; this.width = width; this.height = height; }
    }

    public static class GUI
    {
        /// <summary>
        /// Draws nothing and returns the text unchanged; Unity's field draws and returns what the
        /// user typed.
        /// </summary>
        public static string TextField(Rect position, string text) => text;
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);
        public static void LogError(object message) => Console.Error.WriteLine(message);
    }

    // Saved to a file that the next start reads back; PLAYERPREFS_FILE sets its place.
    public static class PlayerPrefs
    {
        internal static Dictionary<string, string> prefs;
        static string FilePath => Environment.GetEnvironmentVariable("PLAYERPREFS_FILE") ?? "PlayerPrefs.txt";

        static Dictionary<string, string> Prefs => prefs ??= File.Exists(FilePath)
            ? File.ReadAllLines(FilePath).Select(line => line.Split('\t', 2)).ToDictionary(pair => pair[0], pair => pair[1])
            : new Dictionary<string, string>();

        public static bool HasKey(string key) => Prefs.ContainsKey(key);
        public static string GetString(string key) => Prefs.TryGetValue(key, out string value) ? value : "";
        public static void SetString(string key, string value) => Prefs[key] = value;
        public static void DeleteAll() => Prefs.Clear();
        /// <summary>
        /// Values reach the file only through Save; Unity also writes them when the application
        /// quits.
        /// </summary>
        public static void Save() => File.WriteAllLines(FilePath, Prefs.Select(pair => pair.Key + "\t" + pair.Value));
    }

    public static class Resources
    {
        internal static Dictionary<string, Object> assets = new Dictionary<string, Object>();

        public static Object Load(string path) => assets.TryGetValue(path, out Object asset) ? asset : null;

        // Nothing here is loaded from disk, so there is nothing to unload.
        public static void UnloadUnusedAssets() { }

        // Host side: keeps a prefab under its path. It leaves the scene, so it is never found or woken.
        public static void Store(string path, GameObject prefab)
        {
            foreach (Transform child in prefab.transform.children) Store(null, child.gameObject);
            Engine.scene.Remove(prefab);
            if (path == null) return;
            prefab.active = true;
            assets[path] = prefab;
        }
    }

    public class TextAsset : Object
    {
        public string text;
        public TextAsset(string text) { this.text = text; }
    }

    public class Animation : MonoBehaviour
    {
        List<string> clips = new List<string>();
        string playing;

        public void AddClip(string newName) => clips.Add(newName);

        // A name with no clip plays nothing.
        public bool Play(string animation)
        {
            if (!clips.Contains(animation)) return false;
            playing = animation;
            return true;
        }

        public void Stop() => playing = null;
        public bool isPlaying => playing != null;
        public bool IsPlaying(string name) => playing == name;
    }

    public static class Random
    {
        static System.Random random = new System.Random();
        public static int Range(int min, int max) => random.Next(min, max);
    }

    public class WaitForSeconds
    {
        internal float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    public class SerializeField : Attribute { }
    public class HideInInspector : Attribute { }
}
