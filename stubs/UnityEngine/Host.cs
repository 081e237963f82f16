// Stand-in for the Unity engine (not Unity): the host-side part that plays the engine's loop.
// The example and the tests use it to step frames, tap the screen, register scene builders, make
// prefabs, reset between runs and fill a script's null scene references. No rendering, no physics.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Host
    {
        internal static List<GameObject> scene = new List<GameObject>();
        internal static List<Object> pendingDestroy = new List<Object>();
        internal static List<Routine> routines = new List<Routine>();
        internal static Dictionary<int, Action> builders = new Dictionary<int, Action>();
        internal static int frame;
        static double fixedAccumulator;
        static readonly BindingFlags Any = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;

        internal class Routine
        {
            public MonoBehaviour owner;
            public string name;
            public IEnumerator body;
            public object waitFor;
            public double waitUntil;
            public int startFrame;
            public bool done;
        }

        /// <summary>One frame of dt seconds of real time (scaled by Time.timeScale for game time).</summary>
        public static void Step(float dt = 1f / 60f)
        {
            DestroyPending(); // asked for between frames, as by a button click
            frame++;
            Input.NextFrame();
            Time.realtime += dt;
            float scaled = dt * Time.timeScale;
            Time.time += scaled;
            Time.deltaTime = scaled;
            foreach (MonoBehaviour b in Live()) if (!b.started && IsLive(b)) { b.started = true; Invoke(b, "Start"); }
            for (fixedAccumulator += scaled; fixedAccumulator >= Time.fixedDeltaTime; fixedAccumulator -= Time.fixedDeltaTime)
            {
                Time.deltaTime = Time.fixedDeltaTime;
                foreach (MonoBehaviour b in Live()) if (b.started && IsLive(b)) Invoke(b, "FixedUpdate");
                Time.deltaTime = scaled;
            }
            foreach (MonoBehaviour b in Live()) if (b.started && IsLive(b)) Invoke(b, "Update");
            SceneManagement.SceneManager.Advance();
            foreach (Routine r in routines.ToArray()) if (r.startFrame < frame && routines.Contains(r)) Resume(r);
            DestroyPending();
        }

        /// <summary>Frames of dt until the given seconds of real time have passed.</summary>
        public static void Run(float seconds, float dt = 1f / 60f)
        {
            for (int i = (int)Math.Round(seconds / dt); i > 0; i--) Step(dt);
        }

        /// <summary>A tap at a screen point: Began on the next frame, Ended on the one after.</summary>
        public static void Tap(float x, float y) => Input.Tap(new Vector2(x, y));

        public static void RegisterScene(int buildIndex, Action builder) => builders[buildIndex] = builder;

        /// <summary>An object outside the scene (no callbacks, not found) until it is instantiated.</summary>
        public static GameObject MakePrefab(string name, string tag = "Untagged")
        {
            GameObject go = new GameObject(name) { tag = tag, prefab = true };
            scene.Remove(go);
            return go;
        }

        /// <summary>Makes an object carrying T whose null references are filled, then lets it wake.</summary>
        public static T Spawn<T>(string name, Action<T> setup = null) where T : Component
        {
            GameObject go = new GameObject(name) { active = false };
            T c = go.AddComponent<T>();
            Fill(c);
            setup?.Invoke(c);
            go.SetActive(true);
            return c;
        }

        /// <summary>
        /// Gives each null GameObject, Transform or component field of c a new object, as a scene
        /// would: a GameObject (a panel) starts hidden; a game script's field takes one already in
        /// the scene where there is one.
        /// </summary>
        public static void Fill(Component c, int depth = 0)
        {
            foreach (FieldInfo f in c.GetType().GetFields(Any))
            {
                bool serialized = f.IsPublic || f.GetCustomAttribute<SerializeField>() != null;
                if (!serialized || f.IsStatic || f.IsInitOnly || !(f.GetValue(c) is null) || !typeof(Object).IsAssignableFrom(f.FieldType)) continue;
                Type t = f.FieldType;
                if (t == typeof(GameObject)) f.SetValue(c, new GameObject(f.Name) { active = false });
                else if (t == typeof(Transform)) f.SetValue(c, new GameObject(f.Name).transform);
                else if (typeof(Component).IsAssignableFrom(t) && !t.IsAbstract)
                {
                    Component existing = t.Assembly != typeof(Host).Assembly
                        ? scene.SelectMany(g => g.components).FirstOrDefault(t.IsInstanceOfType) : null;
                    if (existing == null && depth < 3)
                    {
                        GameObject go = new GameObject(f.Name) { active = false };
                        existing = go.AddComponent(t);
                        Fill(existing, depth + 1);
                        go.SetActive(true);
                    }
                    f.SetValue(c, existing);
                }
            }
        }

        /// <summary>Back to a new start: empty scene, time 0, timeScale 1, nothing saved or pressed.</summary>
        public static void Reset()
        {
            scene.Clear(); pendingDestroy.Clear(); routines.Clear(); builders.Clear();
            frame = 0; fixedAccumulator = 0;
            Time.time = Time.deltaTime = 0; Time.realtime = 0; Time.timeScale = 1;
            Input.Clear();
            PlayerPrefs.Clear();
            SceneManagement.SceneManager.Clear();
            AudioListener.volume = 1;
            Application.quitRequested = false;
            Gizmos.wireSpheres.Clear();
        }

        // ---- engine internals ----

        static List<MonoBehaviour> Live() =>
            scene.Where(g => g.activeInHierarchy).SelectMany(g => g.components).OfType<MonoBehaviour>()
                .Where(b => b.enabled && b.awoken).ToList();

        static bool IsLive(MonoBehaviour b) => b.enabled && !b.destroyed && b.gameObject.activeInHierarchy;

        internal static void Invoke(Component c, string message)
        {
            // As in Unity, a private message method of a base class counts too.
            for (Type t = c.GetType(); t != null; t = t.BaseType)
            {
                MethodInfo m = t.GetMethod(message, Any | BindingFlags.DeclaredOnly, null, Type.EmptyTypes, null);
                // A message method that returns IEnumerator, such as a Start written as a
                // coroutine, is only called here and its iterator is dropped, so its body never
                // runs, unlike Unity, which starts such a method as a coroutine.
                if (m != null) { Call(c, m, null); return; }
            }
        }

        internal static void Call(Component c, MethodInfo m, object[] args)
        {
            try { m.Invoke(c, args); }
            catch (TargetInvocationException e) { Debug.LogException(e.InnerException); }
        }

        internal static void Awake(Component c)
        {
            if (c is MonoBehaviour b && !b.awoken) { b.awoken = true; Invoke(b, "Awake"); }
        }

        internal static void Activate(GameObject go)
        {
            if (!go.activeInHierarchy) return;
            foreach (Component c in go.components.ToArray()) Awake(c);
            foreach (GameObject child in scene.Where(g => g.transform.parent == go.transform).ToArray()) Activate(child);
        }

        internal static GameObject Copy(GameObject source, Transform parent, Dictionary<object, object> map)
        {
            GameObject copy = new GameObject(source.name + (parent == null ? "(Clone)" : "")) { tag = source.tag, active = false };
            map[source] = copy;
            copy.components.Clear();
            foreach (Component c in source.components)
            {
                Component k = (Component)c.MemberwiseCopy();
                k.gameObject = copy;
                if (k is MonoBehaviour b) { b.awoken = b.started = false; }
                copy.components.Add(k);
                map[c] = k;
            }
            copy.transform.SetParent(parent);
            foreach (GameObject child in scene.Where(g => g.transform.parent == source.transform).ToArray())
                Copy(child, copy.transform, map);
            foreach (Component k in copy.components)
                foreach (FieldInfo f in k.GetType().GetFields(Any))
                    if (!f.IsStatic && f.GetValue(k) is Object v && map.TryGetValue(v, out object mapped)) f.SetValue(k, mapped);
            copy.active = source.active;
            return copy;
        }

        internal static Coroutine StartRoutine(MonoBehaviour owner, IEnumerator body, string name)
        {
            Routine r = new Routine { owner = owner, body = body, name = name, startFrame = frame };
            routines.Add(r);
            Advance(r);
            return new Coroutine(r);
        }

        static void Resume(Routine r)
        {
            if (!r.owner || !r.owner.gameObject.activeInHierarchy) { routines.Remove(r); r.done = true; return; }
            if (r.waitFor is WaitForSeconds && Time.time < r.waitUntil) return;
            if (r.waitFor is Coroutine co && !co.routine.done) return;
            if (r.waitFor is AsyncOperation op && !op.isDone) return;
            Advance(r);
        }

        static void Advance(Routine r)
        {
            bool more;
            try { more = r.body.MoveNext(); }
            catch (Exception e) { Debug.LogException(e); more = false; }
            if (!more) { routines.Remove(r); r.done = true; return; }
            r.waitFor = r.body.Current;
            if (r.waitFor is WaitForSeconds w) r.waitUntil = Time.time + w.seconds;
            r.startFrame = frame;
        }

        internal static void DestroyPending()
        {
            foreach (Object o in pendingDestroy.ToArray())
            {
                if (o is GameObject go) { if (!go.destroyed) DestroyObject(go); }
                else if (o is Component c && c.gameObject.components.Remove(c)) { c.destroyed = true; routines.RemoveAll(r => r.owner == c); }
            }
            pendingDestroy.Clear();
        }

        internal static void DestroyObject(GameObject go)
        {
            foreach (GameObject child in scene.Where(g => g.transform.parent == go.transform).ToArray()) DestroyObject(child);
            scene.Remove(go);
            go.destroyed = true;
            // Only OnDestroy is sent here, with no OnDisable before it, unlike Unity, which first
            // sends OnDisable to each enabled script of an active object that is destroyed.
            foreach (Component c in go.components) { if (c is MonoBehaviour b && b.awoken) Invoke(b, "OnDestroy"); c.destroyed = true; }
            routines.RemoveAll(r => ReferenceEquals(r.owner.gameObject, go));
        }
    }
}
