// Stand-in for the Unity engine (not Unity): time, input, physics queries, audio, animation,
// saved preferences and the small value types, only as far as the game's scripts use them.
// Plain and repeatable: no wall clock, no rendering, no physics simulation.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using UnityEngine.SocialPlatforms;

namespace UnityEngine
{
    [AttributeUsage(AttributeTargets.Field, AllowMultiple = true)]
    public class HeaderAttribute : Attribute { public HeaderAttribute(string header) { } }
    [AttributeUsage(AttributeTargets.Class)]
    public class ExecuteInEditModeAttribute : Attribute { }
    [AttributeUsage(AttributeTargets.Field)]
    public class SerializeField : Attribute { }

    public static class Time
    {
        internal static double realtime;
        public static float time { get; internal set; }
        public static float deltaTime { get; internal set; }
        public static float timeScale = 1;
        /// <summary>
        /// Fixed at 0.02 and read-only here; Unity's default is also 0.02, but scripts can set it
        /// there.
        /// </summary>
        public static float fixedDeltaTime => 0.02f;
        public static float realtimeSinceStartup => (float)realtime;
    }

    public class YieldInstruction { }
    public class WaitForSeconds : YieldInstruction
    {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }
    public class Coroutine : YieldInstruction
    {
        internal readonly Host.Routine routine;
        internal Coroutine(Host.Routine routine) { this.routine = routine; }
    }
    public class AsyncOperation : YieldInstruction
    {
        public bool isDone { get; internal set; }
        public float progress { get; internal set; }
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);
        public static void LogError(object message) => Console.WriteLine("Error: " + message);
        public static void LogException(Exception e) =>
            Console.WriteLine(e.GetType().Name + ": " + e.Message + " " + e.StackTrace?.Split('\n')[0].Trim());
    }

    public static class Application
    {
        public static bool quitRequested;
        public static void OpenURL(string url) => Debug.Log("OpenURL " + url);
        public static void Quit() => quitRequested = true;
    }

    /// <summary>Saved values in memory; Save writes them to the file that PLAYERPREFS_FILE names.</summary>
    public static class PlayerPrefs
    {
        static Dictionary<string, string> values;
        static string FilePath => Environment.GetEnvironmentVariable("PLAYERPREFS_FILE")
            ?? Path.Combine(Path.GetTempPath(), "unity-standin-playerprefs.txt");

        static Dictionary<string, string> Values
        {
            get
            {
                if (values != null) return values;
                values = new Dictionary<string, string>();
                if (File.Exists(FilePath))
                    foreach (string[] kv in File.ReadAllLines(FilePath).Select(l => l.Split('\t')).Where(kv => kv.Length == 2))
                        values[kv[0]] = kv[1];
                return values;
            }
        }

        public static int GetInt(string key) => (int)GetFloat(key);
        public static float GetFloat(string key) =>
            Values.TryGetValue(key, out string v) ? float.Parse(v, CultureInfo.InvariantCulture) : 0;
        public static void SetInt(string key, int value) => Values[key] = value.ToString(CultureInfo.InvariantCulture);
        public static void DeleteAll() => Values.Clear();
        public static void Save() => File.WriteAllLines(FilePath, Values.Select(kv => kv.Key + "\t" + kv.Value));
        internal static void Clear() => values = new Dictionary<string, string>();
    }

    public struct Vector3
    {
        public float x, y, z;
        public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
        public static Vector3 forward => new Vector3(0, 0, 1);
        public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
        public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);
    }

    public struct Vector2
    {
        public float x, y;
        public Vector2(float x, float y) { this.x = x; this.y = y; }
        public static implicit operator Vector3(Vector2 v) => new Vector3(v.x, v.y, 0);
    }

    public struct Quaternion
    {
        public float x, y, z, w;
        public static Quaternion identity => new Quaternion { w = 1 };
    }

    public struct Color
    {
        public float r, g, b, a;
        public Color(float r, float g, float b, float a = 1) { this.r = r; this.g = g; this.b = b; this.a = a; }
        public static Color yellow => new Color(1, 0.92f, 0.016f);
    }

    public static class Mathf
    {
        public static float Clamp(float value, float min, float max) => value < min ? min : value > max ? max : value;
        public static float Clamp01(float value) => Clamp(value, 0, 1);
        public static float Round(float f) => MathF.Round(f, MidpointRounding.ToEven) + 0f;
    }

    public class Gradient { }
    public class Sprite : Object { }

    public class ParticleSystem : Component
    {
        public Gradient lifetimeColor;
        public ColorOverLifetimeModule colorOverLifetime => new ColorOverLifetimeModule(this);

        /// <summary>A view onto its particle system: setting color writes through to it.</summary>
        public struct ColorOverLifetimeModule
        {
            readonly ParticleSystem system;
            internal ColorOverLifetimeModule(ParticleSystem system) { this.system = system; }
            public Gradient color { get => system.lifetimeColor; set => system.lifetimeColor = value; }
        }
    }

    /// <summary>Records what was drawn, for the host to read.</summary>
    public static class Gizmos
    {
        public static Color color = new Color(1, 1, 1);
        public static readonly List<(Vector3 center, float radius, Color color)> wireSpheres = new List<(Vector3, float, Color)>();
        public static void DrawWireSphere(Vector3 center, float radius) => wireSpheres.Add((center, radius, color));
    }

    public class Animator : Behaviour
    {
        readonly Dictionary<string, bool> bools = new Dictionary<string, bool>();
        public void SetBool(string name, bool value) => bools[name] = value;
        public bool GetBool(string name) => bools.TryGetValue(name, out bool v) && v;
    }

    public class AudioSource : Behaviour
    {
        public bool isPlaying { get; private set; }
        /// <summary>
        /// Play only sets isPlaying, which stays true until Pause. Unity's turns false by itself
        /// when the clip ends.
        /// </summary>
        public void Play() => isPlaying = true;
        public void Pause() => isPlaying = false;
    }

    public static class AudioListener
    {
        public static float volume = 1;
    }

    public class Renderer : Component { public bool enabled = true; }
    public class MeshRenderer : Renderer { }

    public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }
    public struct Touch
    {
        public int fingerId;
        public Vector2 position;
        public TouchPhase phase;
    }

    public static class Input
    {
        static readonly Queue<Vector2> taps = new Queue<Vector2>();
        static Touch? current;
        /// <summary>
        /// At most one touch exists at a time here, unlike Unity's multi-touch.
        /// </summary>
        public static int touchCount => current.HasValue ? 1 : 0;
        /// <summary>
        /// The index is ignored: any index returns the current touch. Unity throws when the index
        /// is out of range.
        /// </summary>
        public static Touch GetTouch(int index) => current ?? throw new ArgumentException("Index out of bounds.");

        internal static void Tap(Vector2 p) => taps.Enqueue(p);
        internal static void NextFrame()
        {
            // A queued tap is Began on one frame and Ended on the next, with no Moved or
            // Stationary frames; the next tap begins only on the frame after that.
            if (current?.phase == TouchPhase.Began) current = new Touch { position = current.Value.position, phase = TouchPhase.Ended };
            else current = taps.Count > 0 ? new Touch { position = taps.Dequeue(), phase = TouchPhase.Began } : (Touch?)null;
        }
        internal static void Clear() { taps.Clear(); current = null; }
    }

    public struct Ray
    {
        public Vector3 origin, direction;
        public Ray(Vector3 origin, Vector3 direction) { this.origin = origin; this.direction = direction; }
    }

    public struct RaycastHit
    {
        public Collider collider { get; internal set; }
    }

    /// <summary>
    /// Screen points map straight to world x and y, ignoring rotation and field of view, unlike
    /// Unity's projection through the camera.
    /// </summary>
    public class Camera : Behaviour
    {
        public static Camera main => Host.scene.Where(g => g.activeInHierarchy && g.tag == "MainCamera")
            .Select(g => g.GetComponent<Camera>()).FirstOrDefault(c => c != null && c.enabled);
        /// <summary>A ray along +z through the screen point, from the camera's depth.</summary>
        public Ray ScreenPointToRay(Vector3 pos) => new Ray(new Vector3(pos.x, pos.y, transform.position.z), Vector3.forward);
    }

    public class Collider : Component
    {
        public bool enabled = true;
        public bool isTrigger;
    }

    public class BoxCollider : Collider
    {
        public Vector3 size = new Vector3(1, 1, 1);
    }

    public class Rigidbody : Component
    {
        public Vector3 velocity;
        public RigidbodyConstraints constraints;
        /// <summary>
        /// The force is added straight to velocity, with no mass or time step. In Unity's default
        /// mode, velocity changes by force times fixed step over mass.
        /// </summary>
        public void AddForce(Vector3 force) => velocity += force;
    }

    [Flags]
    public enum RigidbodyConstraints
    {
        None = 0, FreezePositionX = 2, FreezePositionY = 4, FreezePositionZ = 8,
        FreezeRotationX = 16, FreezeRotationY = 32, FreezeRotationZ = 64,
        FreezePosition = 14, FreezeRotation = 112, FreezeAll = 126
    }

    /// <summary>What the host hands to OnCollisionEnter: the other object's collider.</summary>
    public class Collision
    {
        public Collision(Collider other) { collider = other; }
        public Collider collider { get; }
        public GameObject gameObject => collider.gameObject;
    }

    public static class Physics
    {
        /// <summary>The nearest enabled collider whose box the ray (along +z) crosses.</summary>
        public static bool Raycast(Ray ray, out RaycastHit hit)
        {
            hit = default;
            float best = float.MaxValue;
            foreach (GameObject g in Host.scene.Where(g => g.activeInHierarchy))
                foreach (Collider c in g.components.OfType<Collider>().Where(c => c.enabled))
                {
                    // A box is taken as axis-aligned at the object's position, with no center
                    // offset, rotation or scale, and any other collider as a unit box. The ray's
                    // direction is never read, only +z is tested, e.g. the camera at z -10 against
                    // a unit box at z 0 gives distance 9.5.
                    Vector3 p = g.transform.position, s = c is BoxCollider b ? b.size : new Vector3(1, 1, 1);
                    if (Math.Abs(ray.origin.x - p.x) > s.x / 2 || Math.Abs(ray.origin.y - p.y) > s.y / 2 || p.z + s.z / 2 < ray.origin.z) continue;
                    float d = Math.Max(0, p.z - s.z / 2 - ray.origin.z);
                    if (d < best) { best = d; hit = new RaycastHit { collider = c }; }
                }
            return hit.collider != null;
        }
    }

    /// <summary>No player signs in here: the local user is never authenticated.</summary>
    public static class Social
    {
        class LocalUser : ILocalUser { public bool authenticated => false; }
        public static ILocalUser localUser { get; } = new LocalUser();
        public static void ReportProgress(string achievementID, double progress, Action<bool> callback) => callback(false);
    }
}

namespace UnityEngine.SocialPlatforms
{
    public interface ILocalUser { bool authenticated { get; } }
}
