/*
 * Stand-in for the Unity engine's services: PlayerPrefs (in memory), Time, Random, Application
 * (scene loads through Engine; Quit and OpenURL are recorded and print one line), Resources,
 * WaitForSeconds, plain sphere colliders, wheel colliders, collisions, media and Gizmos.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public static class PlayerPrefs
    {
        /// <summary>
        /// Values live in memory only; Unity saves them to disk.
        /// </summary>
        internal static readonly SortedDictionary<string, int> values = new SortedDictionary<string, int>();
        public static int GetInt(string key) { return values.TryGetValue(key, out int v) ? v : 0; }
        public static void SetInt(string key, int value) { values[key] = value; }
        public static void DeleteAll() { values.Clear(); }
    }

    public static class Time
    {
        public static float timeScale = 1;
        public static float deltaTime { get; internal set; }
        internal static double now;
    }

    public static class Random
    {
        static System.Random source = new System.Random();
        public static void InitState(int seed) { source = new System.Random(seed); }
        /// <summary>An int from min up to, but not including, max.</summary>
        public static int Range(int min, int max) { return max > min ? source.Next(min, max) : min; }
    }

    public class AsyncOperation
    {
        internal string scene;
        public bool allowSceneActivation = true;
    }

    public static class Application
    {
        public static void LoadLevel(string name) { Engine.LoadLevel(name); }

        public static AsyncOperation LoadLevelAsync(string name)
        {
            var op = new AsyncOperation { scene = name };
            Engine.loads.Add(op);
            return op;
        }

        public static void Quit()
        {
            Engine.QuitRequested = true;
            Console.WriteLine("[app] quit");
        }

        public static void OpenURL(string url)
        {
            Engine.OpenedURLs.Add(url);
            Console.WriteLine("[app] open " + url);
        }
    }

    public static class Resources
    {
        public static Object Load(string path) { return Engine.prefabs.TryGetValue(path, out GameObject p) ? p : null; }
    }

    public class WaitForSeconds
    {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    public class Collider : Component
    {
        public float radius = 0.5f;
        public bool isTrigger;
    }

    public struct WheelHit
    {
        public Collider collider;
    }

    public struct RaycastHit { }

    public class WheelCollider : Collider
    {
        public float steerAngle;
        public float rpm;

        /// <summary>The nearest non-trigger collider of another root that holds the wheel's position.</summary>
        public bool GetGroundHit(out WheelHit hit)
        {
            // A hit is any sphere collider whose centre lies within its radius of the wheel; Unity
            // casts along the wheel's suspension instead.
            Vector3 p = transform.position;
            hit = new WheelHit
            {
                collider = Engine.Colliders()
                    .Where(c => !c.isTrigger && c.transform.root != transform.root && Vector3.Distance(c.transform.position, p) <= c.radius)
                    .OrderBy(c => Vector3.Distance(c.transform.position, p)).FirstOrDefault()
            };
            return hit.collider != null;
        }
    }

    public struct ContactPoint
    {
        public Vector3 point;
    }

    public class Collision
    {
        public Collision(GameObject other, Vector3 point)
        {
            gameObject = other;
            contacts = new[] { new ContactPoint { point = point } };
        }
        public GameObject gameObject { get; }
        public ContactPoint[] contacts { get; }
    }

    public class Texture : Object
    {
        public Texture(string name) { this.name = name; }
    }

    public class AnimationState
    {
        public float speed = 1;
    }

    public class Animation : Behaviour
    {
        Dictionary<string, AnimationState> states = new Dictionary<string, AnimationState>();
        string playing;

        public AnimationState this[string name]
        {
            get
            {
                if (!states.TryGetValue(name, out AnimationState s))
                {
                    // An unknown name gets a new state here; Unity returns null.
                    states[name] = s = new AnimationState();
                }
                return s;
            }
        }

        public bool Play() { return Play("default"); }
        /// <summary>
        /// Always returns true and reports the name as playing until another Play; Unity returns
        /// false for a missing clip and stops when the clip ends.
        /// </summary>
        public bool Play(string animation) { playing = animation; return true; }
        public bool IsPlaying(string name) { return playing == name; }

        internal override void Cloned() { states = new Dictionary<string, AnimationState>(states); }
    }

    public class AudioSource : Behaviour
    {
        public bool isPlaying { get; private set; }
        /// <summary>
        /// Stays playing until Stop; Unity's source stops at the end of a clip that does not loop.
        /// </summary>
        public void Play() { isPlaying = true; }
        public void Stop() { isPlaying = false; }
    }

    public class AudioListener : Behaviour { }

    public class MeshRenderer : Component
    {
        public bool enabled = true;
    }

    public static class Gizmos
    {
        public static readonly List<(string shape, Vector3 a, Vector3 b, float radius)> drawn = new List<(string, Vector3, Vector3, float)>();
        public static Color color;
        public static void DrawLine(Vector3 from, Vector3 to) { drawn.Add(("line", from, to, 0)); }
        public static void DrawWireSphere(Vector3 center, float radius) { drawn.Add(("sphere", center, center, radius)); }
    }
}
