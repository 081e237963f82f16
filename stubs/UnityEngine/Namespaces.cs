// Stand-in for the Unity engine (not Unity): UI, scene loading, event system and the service
// namespaces the game's scripts import. Services do nothing real: no analytics, no Unity ads.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine.UI
{
    public class Graphic : MonoBehaviour { }
    public class Text : Graphic { public string text = ""; }
    public class Image : Graphic { public Sprite sprite; }
    public class Selectable : MonoBehaviour { public bool interactable = true; }
    public class Button : Selectable { }
    public class Slider : Selectable { public float value; }
}

namespace UnityEngine.SceneManagement
{
    public struct Scene { public int buildIndex; }

    /// <summary>Loading a scene clears the current one (bar what was kept on load) and runs the
    /// builder the host registered for its index; an async load climbs to 0.9 over three frames.</summary>
    public static class SceneManager
    {
        static int active = -1;
        static readonly List<(int index, AsyncOperation op)> loading = new List<(int, AsyncOperation)>();

        public static Scene GetActiveScene() => new Scene { buildIndex = active };
        public static void LoadScene(int sceneBuildIndex)
        {
            foreach (GameObject go in Host.scene.Where(g => !g.keepOnLoad && g.transform.parent == null).ToArray()) Host.DestroyObject(go);
            active = sceneBuildIndex;
            if (Host.builders.TryGetValue(sceneBuildIndex, out Action build)) build();
        }
        public static AsyncOperation LoadSceneAsync(int sceneBuildIndex)
        {
            AsyncOperation op = new AsyncOperation();
            loading.Add((sceneBuildIndex, op));
            return op;
        }

        internal static void Advance()
        {
            foreach ((int index, AsyncOperation op) in loading.ToArray())
            {
                if (op.progress < 0.9f) { op.progress = Math.Min(0.9f, op.progress + 0.3f); continue; }
                loading.Remove((index, op));
                LoadScene(index);
                op.isDone = true;
            }
        }
        internal static void Clear() { loading.Clear(); active = -1; }
    }
}

namespace UnityEngine.EventSystems
{
    /// <summary>No UI sits under a tap here and nothing is selected.</summary>
    public class EventSystem
    {
        public static EventSystem current { get; } = new EventSystem();
        public GameObject currentSelectedGameObject => null;
        public bool IsPointerOverGameObject(int pointerId) => false;
    }
}

namespace UnityEngine.Analytics
{
    public enum Gender { Male, Female, Unknown }
    /// <summary>Kept calls that report nothing.</summary>
    public static class Analytics
    {
        public static void SetUserGender(Gender gender) { }
        public static void SetUserBirthYear(int birthYear) { }
    }
}

namespace UnityEngine.Advertisements
{
    /// <summary>An ad is always ready; showing one only prints that it was shown.</summary>
    public static class Advertisement
    {
        public static bool IsReady(string placementId) => true;
        public static void Show(string placementId) => Debug.Log("Advertisement shown: " + placementId);
    }
}

namespace UnityEngine.Monetization { /// <summary>Imported, unused: keeps the namespace.</summary>
    public static class Monetization { } }

namespace UnityEngine.AI { /// <summary>Imported, unused: keeps the namespace.</summary>
    public class NavMeshAgent { } }
