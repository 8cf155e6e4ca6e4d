// Stand-in for the Unity engine, not the engine: the frame loop, time, input, scenes and 2D physics.
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    // The host's side: what a scene file and the player loop would do.
    public static class Host
    {
        internal class Timer { public MonoBehaviour owner; public IEnumerator routine; public string method; public double at; public float rate; }

        internal static List<GameObject> objects = new List<GameObject>();
        internal static List<Object> doomed = new List<Object>();
        internal static List<Timer> timers = new List<Timer>();
        static HashSet<(Collider2D, Collider2D)> touching = new HashSet<(Collider2D, Collider2D)>();

        // The live objects of the scene and those kept across loads; prefabs left out.
        public static List<GameObject> Objects => objects.Where(go => !go.inPrefab).ToList();

        // A prefab is held outside the scene: nothing on it runs until it is cloned.
        public static GameObject Prefab(GameObject go) { go.prefab = true; return go; }

        public static void Run(int frames, float deltaTime)
        {
            for (int i = 0; i < frames; i++) Frame(deltaTime);
        }

        static List<T> Live<T>() => Objects.Where(go => go.activeInHierarchy).SelectMany(go => go.components).OfType<T>().ToList();

        static void Frame(float deltaTime)
        {
            Time.deltaTime = deltaTime;
            Time.time += deltaTime;
            Time.frameCount++;
            var scripts = Live<MonoBehaviour>();
            foreach (var script in scripts)
                if (!script.started && script.enabled && !script.destroyed) { script.started = true; script.Send("Start"); }
            foreach (var script in scripts)
                if (script.enabled && !script.destroyed && script.gameObject.activeInHierarchy) script.Send("Update");
            foreach (var timer in timers.ToList())
                if (timer.owner == null) timers.Remove(timer);
                else if (timer.at <= Time.time + 1e-6 && timer.owner.gameObject.activeInHierarchy) Step(timer);
            Touch();
            foreach (var body in Live<Rigidbody2D>()) body.transform.position += (Vector3)body.velocity * deltaTime;
            foreach (var obj in doomed.ToList()) Object.DestroyImmediate(obj);
            doomed.Clear();
            Input.down.Clear();
            if (SceneManager.pending != null) SceneManager.Load();
        }

        internal static void Step(Timer timer)
        {
            if (timer.routine == null) { timer.owner.Send(timer.method); timer.at += timer.rate; return; }
            timers.Remove(timer);
            if (!timer.routine.MoveNext()) return;
            timer.at = Time.time + ((timer.routine.Current as WaitForSeconds)?.seconds ?? 0);
            timers.Add(timer);
        }

        // Trigger messages go to both objects of each pair that begins or stops overlapping.
        static void Touch()
        {
            var colliders = Live<Collider2D>().Where(c => c.enabled).ToList();
            var now = new HashSet<(Collider2D, Collider2D)>();
            for (int i = 0; i < colliders.Count; i++)
                for (int j = i + 1; j < colliders.Count; j++)
                {
                    Collider2D a = colliders[i], b = colliders[j];
                    if ((a.isTrigger || b.isTrigger) && Vector3.Distance(a.transform.position, b.transform.position) < a.radius + b.radius)
                        now.Add((a, b));
                }
            foreach (var (a, b) in touching.Except(now))
                if (a != null && b != null) { Tell(a, b, "OnTriggerExit2D"); Tell(b, a, "OnTriggerExit2D"); }
            foreach (var (a, b) in now.Except(touching)) { Tell(a, b, "OnTriggerEnter2D"); Tell(b, a, "OnTriggerEnter2D"); }
            touching = now;
        }

        static void Tell(Collider2D to, Collider2D other, string message)
        {
            foreach (var script in to.gameObject.components.OfType<MonoBehaviour>().ToList()) script.Send(message, other);
        }

        internal static RaycastHit2D Raycast(Vector3 origin, Vector3 direction, float distance)
        {
            var hit = new RaycastHit2D();
            direction = direction.normalized;
            foreach (var collider in Live<Collider2D>())
            {
                Vector3 m = origin - collider.transform.position;
                float b = m.x * direction.x + m.y * direction.y, c = m.x * m.x + m.y * m.y - collider.radius * collider.radius;
                if (c <= 0 || b * b - c < 0) continue;
                float t = -b - (float)System.Math.Sqrt(b * b - c);
                if (t >= 0 && t <= distance) { distance = t; hit.point = origin + direction * t; }
            }
            return hit;
        }
    }

    public static class Time
    {
        public static float deltaTime { get; internal set; }
        internal static double time;
        public static int frameCount { get; internal set; }
    }

    public static class Input
    {
        static HashSet<string> held = new HashSet<string>();
        internal static HashSet<string> down = new HashSet<string>();
        static Dictionary<string, float> axes = new Dictionary<string, float>();

        // Host side: these buttons and axes hold for the frames that follow; a button goes down once.
        public static void Hold(IEnumerable<string> buttons, Dictionary<string, float> axisValues)
        {
            var now = new HashSet<string>(buttons);
            down.UnionWith(now.Except(held));
            held = now;
            axes = axisValues;
        }

        public static bool GetButton(string buttonName) => held.Contains(buttonName);
        public static bool GetButtonDown(string buttonName) => down.Contains(buttonName);
        public static float GetAxisRaw(string axisName) => axes.TryGetValue(axisName, out var value) ? value : 0;
    }

    public static class Debug
    {
        public static void Log(object message) => System.Console.WriteLine(message);
        public static void DrawLine(Vector3 start, Vector3 end) { }
    }

    public static class Application
    {
        public static bool quitRequested;
        public static void Quit() => quitRequested = true;
    }

    public class WaitForSeconds
    {
        internal float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    public struct RaycastHit2D
    {
        public Vector2 point;
    }

    public static class Physics2D
    {
        // Where the ray first enters a collider that does not hold its origin; zero when none.
        public static RaycastHit2D Raycast(Vector2 origin, Vector2 direction, float distance = float.PositiveInfinity) =>
            Host.Raycast(origin, direction, distance);
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        static Dictionary<string, System.Action> builders = new Dictionary<string, System.Action>();
        internal static string pending;
        public static string loadedScene { get; private set; }

        public static void Register(string sceneName, System.Action build) => builders[sceneName] = build;
        public static void LoadScene(string sceneName) => pending = sceneName;

        // Every object not kept by DontDestroyOnLoad goes, then the scene's builder runs and its objects get Awake.
        internal static void Load()
        {
            loadedScene = pending;
            pending = null;
            foreach (var go in Host.Objects)
                if (go.transform.parent == null && !go.persistent) Object.DestroyImmediate(go);
            int first = Host.objects.Count;
            builders[loadedScene]();
            foreach (var go in Host.objects.Skip(first).Where(go => !go.inPrefab).ToList())
                foreach (var script in go.components.OfType<MonoBehaviour>().ToList())
                    if (!script.destroyed) script.Send("Awake");
        }
    }
}
