// Stand-in of Unity's player loop, its plain 2D physics and the screen, written for Run Deer Run: not Unity itself.
// The screen is standard output: one line for each thing a player would see or hear change.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public static class Engine
    {
        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<(MonoBehaviour b, string method, double due)> invokes = new List<(MonoBehaviour, string, double)>();
        internal static readonly List<(MonoBehaviour b, IEnumerator routine, double due)> routines = new List<(MonoBehaviour, IEnumerator, double)>();
        internal static readonly HashSet<(Collider2D, Collider2D)> touching = new HashSet<(Collider2D, Collider2D)>();
        internal static double clock; // scaled seconds since the scene loaded
        internal static bool building; // the host is building a scene: nothing shows yet

        // The host's call: runs the frames of that many seconds, 0.02 s each.
        public static void Run(float seconds)
        {
            for (int n = (int)Math.Round(seconds / 0.02); n > 0; n--) Frame();
        }

        // The host's call too: Start for each live behaviour not started yet, as Unity does before it takes a tap.
        public static void StartAll()
        {
            foreach (var b in Live<MonoBehaviour>())
                if (!b.started && Alive(b)) { b.started = true; Call(b, "Start"); }
        }

        static void Frame()
        {
            float dt = 0.02f * Time.timeScale;
            StartAll();
            foreach (var body in Live<Rigidbody2D>()) Move(body, dt);
            foreach (var b in Live<MonoBehaviour>())
                if (b.started && Alive(b)) Call(b, "Update");
            clock += dt;
            foreach (var i in invokes.ToArray())
                if (i.due <= clock + 1e-6 && invokes.Remove(i) && Alive(i.b)) Call(i.b, i.method);
            foreach (var r in routines.ToArray())
                if (r.due <= clock + 1e-6 && routines.Remove(r) && Alive(r.b)) Step(r.b, r.routine);
        }

        internal static void Step(MonoBehaviour b, IEnumerator routine)
        {
            if (routine.MoveNext()) routines.Add((b, routine, clock + ((routine.Current as WaitForSeconds)?.seconds ?? 0)));
        }

        internal static object Call(MonoBehaviour b, string method, params object[] args) =>
            b.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(b, args);

        static bool Alive(Component c) => c && c.gameObject.active;

        internal static List<T> Live<T>() where T : Component
        {
            var live = new List<T>();
            foreach (var g in objects.ToArray())
                if (g && g.active) foreach (var c in g.components) if (c is T t && t) live.Add(t);
            return live;
        }

        // The body falls, then moves along x and then along y; a move into a solid box is taken back and stops it.
        static void Move(Rigidbody2D body, float dt)
        {
            var box = body.GetComponent<Collider2D>();
            body.velocity.y -= 9.81f * dt;
            Shift(body, box, new Vector3(body.velocity.x * dt, 0, 0));
            Shift(body, box, new Vector3(0, body.velocity.y * dt, 0));
            foreach (var trigger in Live<Collider2D>())
            {
                if (!trigger.isTrigger) continue;
                // Only the trigger's own scripts hear OnTriggerEnter2D, unlike Unity, which sends
                // it to the scripts of both objects.
                if (!Overlaps(box, trigger)) touching.Remove((box, trigger));
                else if (touching.Add((box, trigger)))
                    foreach (var b in trigger.gameObject.components.ToArray())
                        if (b is MonoBehaviour m && Alive(m)) Call(m, "OnTriggerEnter2D", box);
            }
        }

        static void Shift(Rigidbody2D body, Collider2D box, Vector3 move)
        {
            body.transform.position += move;
            if (!Live<Collider2D>().Exists(c => c != box && !c.isTrigger && Overlaps(box, c))) return;
            body.transform.position -= move;
            body.velocity = new Vector2(0, 0);
        }

        static bool Overlaps(Collider2D a, Collider2D b)
        {
            Vector3 p = a.transform.position, q = b.transform.position;
            return Math.Abs(p.x - q.x) < (a.size.x + b.size.x) / 2 - 1e-4f && Math.Abs(p.y - q.y) < (a.size.y + b.size.y) / 2 - 1e-4f;
        }

        internal static void Show(string line)
        {
            if (!building) Console.WriteLine(line);
        }
    }
}
