// Stand-in for the Unity engine: the host's side. It keeps the scene's objects and runs a frame:
// Start, the fixed steps (FixedUpdate, physics, triggers), Update, coroutines, removals, then a scene load.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    public static class Host
    {
        internal class Routine { public MonoBehaviour owner; public IEnumerator steps; public double due; }

        const double Slack = 1e-4; // float frame times summed up fall a hair short of a whole wait
        const float FixedDeltaTime = 0.02f; // physics runs at this rate, whatever the frame time
        static double now, fixedNow, loadedAt;
        internal static bool unloading;
        static readonly List<Routine> routines = new List<Routine>();
        static readonly List<(GameObject gameObject, double due)> doomed = new List<(GameObject, double)>();
        static HashSet<(BoxCollider2D, BoxCollider2D)> touching = new HashSet<(BoxCollider2D, BoxCollider2D)>();

        /// <summary>The objects of the active scene; prefabs are kept out of it.</summary>
        public static readonly List<GameObject> Objects = new List<GameObject>();
        public static string Scene = "";
        /// <summary>Called with a scene's name when that scene loads, to build its objects.</summary>
        public static Action<string> Build;

        public static GameObject Prefab(string name)
        {
            var prefab = new GameObject(name);
            Objects.Remove(prefab);
            return prefab;
        }

        /// <summary>Sets a field as Unity's inspector would, private serialized fields included.</summary>
        public static void Set(object target, string field, object value) =>
            target.GetType().GetField(field, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).SetValue(target, value);

        /// <summary>Forgets every object, routine and input, and sets the clock to zero.</summary>
        public static void Reset()
        {
            Objects.Clear(); routines.Clear(); doomed.Clear(); touching.Clear();
            now = fixedNow = loadedAt = 0; Time.time = 0; Scene = ""; Build = null; SceneManager.pending = null; Application.hasQuit = false;
            Input.mousePosition = Vector3.zero; Input.axes.Clear(); Input.buttonsDown.Clear(); Input.keysUp.Clear();
        }

        /// <summary>Runs one frame of deltaTime seconds.</summary>
        public static void Step(float deltaTime)
        {
            now += deltaTime;
            Time.time = (float)now;
            Time.timeSinceLevelLoad = (float)(now - loadedAt);
            foreach (var m in Scripts())
                if (!m.started && Live(m)) { m.started = true; Send(m, "Start"); }
            Time.deltaTime = FixedDeltaTime;
            for (; fixedNow + FixedDeltaTime <= now + Slack; fixedNow += FixedDeltaTime)
            {
                SendStarted("FixedUpdate");
                Physics(FixedDeltaTime);
            }
            Time.deltaTime = deltaTime;
            SendStarted("Update");
            routines.RemoveAll(r => !r.owner);
            foreach (var r in routines.ToArray())
                if (r.due <= now + Slack) { routines.Remove(r); Guard(() => Resume(r)); }
            for (int i = 0; i < doomed.Count; i++)
                if (doomed[i].due <= now + Slack) { var g = doomed[i].gameObject; doomed.RemoveAt(i--); Remove(g); }
            if (SceneManager.pending != null)
            {
                Scene = SceneManager.pending;
                SceneManager.pending = null;
                unloading = true;
                while (Objects.Count > 0) Remove(Objects[0]);
                unloading = false;
                loadedAt = now;
                doomed.Clear(); routines.Clear(); touching.Clear();
                Build?.Invoke(Scene);
            }
            Input.buttonsDown.Clear();
            Input.keysUp.Clear();
        }

        internal static void Resume(Routine r)
        {
            if (!r.steps.MoveNext()) return;
            r.due = now + ((r.steps.Current as WaitForSeconds)?.seconds ?? 0);
            routines.Add(r);
        }

        internal static void Doom(GameObject g, float t) => doomed.Add((g, now + t));

        static void Remove(GameObject g)
        {
            if (g.removed) return;
            g.removed = true;
            Objects.Remove(g);
            foreach (var m in g.components.OfType<MonoBehaviour>()) Send(m, "OnDestroy");
        }

        static List<MonoBehaviour> Scripts() => Objects.SelectMany(g => g.components.OfType<MonoBehaviour>()).ToList();

        static void SendStarted(string message)
        {
            foreach (var m in Scripts())
                if (m.started && Live(m)) Send(m, message);
        }

        static bool Live(Behaviour b) => b.enabled && b.gameObject.activeInHierarchy;

        static void Physics(float deltaTime)
        {
            var active = Objects.Where(g => g.activeInHierarchy).ToList();
            foreach (var body in active.Select(g => g.GetComponent<Rigidbody2D>()).Where(b => b))
            {
                if (body.moveTo is Vector2 to) body.transform.position = to;
                body.moveTo = null;
                body.transform.position += (Vector3)(body.velocity * deltaTime);
            }
            var colliders = active.SelectMany(g => g.components.OfType<BoxCollider2D>()).Where(c => c.enabled).ToList();
            var current = new HashSet<(BoxCollider2D, BoxCollider2D)>();
            var entered = new List<(BoxCollider2D, BoxCollider2D)>();
            for (int i = 0; i < colliders.Count; i++)
                for (int j = i + 1; j < colliders.Count; j++)
                {
                    BoxCollider2D a = colliders[i], b = colliders[j];
                    Vector3 pa = a.transform.position, pb = b.transform.position;
                    // Any two enabled box colliders on different objects that overlap count here,
                    // with or without a Rigidbody2D and with no trigger flag; Unity sends
                    // OnTriggerEnter2D only when one collider of the pair is a trigger and at
                    // least one of them has a Rigidbody2D.
                    if (a.gameObject == b.gameObject || Math.Abs(pa.x - pb.x) * 2 >= a.size.x + b.size.x || Math.Abs(pa.y - pb.y) * 2 >= a.size.y + b.size.y) continue;
                    current.Add((a, b));
                    if (!touching.Contains((a, b)) && !touching.Contains((b, a))) entered.Add((a, b));
                }
            touching = current;
            foreach (var (a, b) in entered)
            {
                foreach (var m in a.gameObject.components.OfType<MonoBehaviour>()) Send(m, "OnTriggerEnter2D", b);
                foreach (var m in b.gameObject.components.OfType<MonoBehaviour>()) Send(m, "OnTriggerEnter2D", a);
            }
        }

        /// <summary>Calls a script's message by name, as Unity does; an error is logged, as on Unity's console.</summary>
        static void Send(MonoBehaviour m, string message, params object[] args) =>
            Guard(() => m.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
                ?.Invoke(m, BindingFlags.DoNotWrapExceptions, null, args, null));

        static void Guard(Action action)
        {
            try { action(); }
            catch (Exception e) { Debug.Log(e); }
        }
    }
}
