// Stands in for the Unity player loop: the one world, its engine clock and the order of a frame (namespace StandIn, unseen by scripts).
//
// Hooks for the library stand-ins (same assembly; all run on the main thread, inside World.Frame):
//   World.Time, World.Step     engine clock in seconds; it advances by Step (1/60) each frame (= UnityEngine.Time.time/deltaTime)
//   event Action BeforeUpdate  every frame after Start and trigger checks, before the scripts' Update
//   event Action AfterUpdate   every frame after coroutines and Invoke timers
//   event Action Tweens        every frame after the animation clips (DOTween advances here)
//   event Action Resetting     World.Reset(): drop all per-world state (settings are read from the environment after it)
//   World.QuitRequested        set by Application.Quit (after OnApplicationQuit was sent)
//   Messages are found by reflection, any visibility: Awake, OnEnable, Start, Update, OnDisable, OnDestroy,
//   OnApplicationQuit, OnTriggerEnter2D. Destroy and Reset send OnDisable then OnDestroy (close sockets there).
//   A coroutine that yields an UnityEngine.AsyncOperation waits while its isDone is false.
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Object = UnityEngine.Object;

namespace StandIn
{
    public static class World
    {
        public const float Step = 1f / 60;
        static double now;
        public static float Time => (float)now;
        public static int FrameCount { get; private set; }
        public static bool QuitRequested { get; internal set; }
        public static string SceneName { get; internal set; } = "";
        public static double TimeScale = 1;

        public static event Action BeforeUpdate, AfterUpdate, Tweens, Resetting;

        internal static readonly List<GameObject> roots = new List<GameObject>();
        internal static readonly List<Component> comps = new List<Component>();
        internal static readonly List<Object> toDestroy = new List<Object>();
        internal static string pendingScene;
        internal static bool building;

        // ---- frame ----
        public static void Frame()
        {
            FrameCount++;
            now += Step;
            UnityEngine.Input.NextFrame();
            if (pendingScene != null) SwapScene();
            foreach (var c in comps.ToArray())
                if (c is Behaviour b && !b.started && b.awoken && b.on && !b.dead && b.go.activeInHierarchy && !toDestroy.Contains(b.go) && !toDestroy.Contains(b)) { b.started = true; Send(b, "Start"); }
            Physics2D.Triggers();
            Hook(BeforeUpdate);
            foreach (var c in comps.ToArray())
                if (c is Behaviour b && b.started && b.on && !b.dead && b.go.activeInHierarchy) Send(b, "Update");
            Coroutine.Run(false);
            MonoBehaviour.RunTimers();
            Hook(AfterUpdate);
            foreach (var c in comps.ToArray())
                if (c is Behaviour b && b.on && !b.dead && b.go.activeInHierarchy)
                    if (c is Animator an) an.clip.Advance(Step * an.speed); else if (c is Animation a) a.clip.Advance(Step);
            Hook(Tweens);
            Coroutine.Run(true);
            ApplyDestroys();
        }

        static void Hook(Action a) { if (a != null) Call(a); }

        static readonly Stopwatch wall = Stopwatch.StartNew();
        static double paceT, paceW;
        static void Anchor() { paceT = now; paceW = wall.Elapsed.TotalSeconds; }

        // Sleeps so that engine time follows the wall clock x TimeScale.
        static void Pace()
        {
            double target = paceT + (wall.Elapsed.TotalSeconds - paceW) * TimeScale;
            if (target - now > 2 * TimeScale) { Anchor(); return; }   // catch up, unless 2 s of the wall clock were lost
            double ahead = now + Step - target;
            if (ahead > 0) System.Threading.Thread.Sleep(TimeSpan.FromSeconds(ahead / TimeScale));
        }

        // Runs frames for `seconds` of engine time (paced to the wall clock when realtime) or until `until` holds.
        public static bool RunFor(double seconds, bool realtime, Func<bool> until = null)
        {
            double end = now + seconds - 1e-6;
            while (!QuitRequested)
            {
                if (until != null && until()) return true;
                if (now >= end) break;
                if (realtime) Pace();
                Frame();
            }
            if (!realtime) Anchor();
            return until == null;
        }

        // ---- world ----
        public static void Reset()
        {
            building = false;
            foreach (var g in roots.ToArray()) DestroyNow(g);
            roots.Clear(); comps.Clear(); toDestroy.Clear();
            Coroutine.all.Clear(); MonoBehaviour.timers.Clear();
            UnityEngine.Input.Clear(); Physics2D.Clear(); SceneLoader.Clear(); UnityEngine.EventSystems.Pointer.over = null;
            now = 0; FrameCount = 0; QuitRequested = false; pendingScene = null; SceneName = "";
            Hook(Resetting);
            Application.Load();
            TimeScale = double.TryParse(Environment.GetEnvironmentVariable("UNITY_TIME_SCALE"), System.Globalization.NumberStyles.Float,
                System.Globalization.CultureInfo.InvariantCulture, out var s) && s > 0 ? s : 1;
            Anchor();
        }

        public static void LoadFirstScene(string name) { pendingScene = name; SwapScene(); }

        public static void Quit()
        {
            foreach (var c in comps.ToArray()) if (c is Behaviour b && b.awoken && !b.dead) Send(b, "OnApplicationQuit");
            QuitRequested = true;
        }

        static void SwapScene()
        {
            var name = pendingScene;
            pendingScene = null;
            var data = SceneLoader.Read(name);
            if (data == null) return;
            foreach (var g in roots.ToArray()) if (!g.ddol) DestroyNow(g);
            comps.RemoveAll(c => c.dead);
            SceneName = name;
            SceneLoader.Build(name, data);
        }

        // ---- activation and messages ----
        internal static void Activate(GameObject g)
        {
            foreach (var c in g.comps.ToArray())
            {
                if (!g.activeInHierarchy) return;
                if (!(c is Behaviour b) || b.dead) continue;
                if (!b.awoken) { b.awoken = true; Send(b, "Awake"); }
                if (b.on && !b.enabledCalled && g.activeInHierarchy) { b.enabledCalled = true; Send(b, "OnEnable"); }
            }
            foreach (var k in g.tr.kids.ToArray()) if (k.go.self && g.activeInHierarchy) Activate(k.go);
        }

        internal static void Deactivate(GameObject g)
        {
            foreach (var c in g.comps.ToArray())
                if (c is Behaviour b && b.enabledCalled) { b.enabledCalled = false; Send(b, "OnDisable"); }
            Coroutine.Stop(r => r.owner.go == g);
            foreach (var k in g.tr.kids.ToArray()) if (k.go.self) Deactivate(k.go);
        }

        internal static void DestroyNow(Object o)
        {
            if (o is null || o.dead) return;
            if (o is GameObject g)
            {
                if (g.activeInHierarchy) Deactivate(g);
                Kill(g);
                if (g.tr.par != null) g.tr.par.kids.Remove(g.tr); else roots.Remove(g);
            }
            else if (o is Component c && !(c is Transform))
            {
                if (c is Behaviour b && b.enabledCalled) { b.enabledCalled = false; Send(b, "OnDisable"); }
                if (c is Behaviour d && d.awoken) Send(d, "OnDestroy");
                c.dead = true;
                c.go.comps.Remove(c);
            }
            else o.dead = true;
        }

        static void Kill(GameObject g)
        {
            foreach (var k in g.tr.kids.ToArray()) Kill(k.go);
            foreach (var c in g.comps.ToArray()) { if (c is Behaviour b && b.awoken) Send(b, "OnDestroy"); c.dead = true; }
            g.dead = true;
        }

        static void ApplyDestroys()
        {
            while (toDestroy.Count > 0)
            {
                var list = toDestroy.ToArray();
                toDestroy.Clear();
                foreach (var o in list) DestroyNow(o);
            }
            comps.RemoveAll(c => c.dead);
        }

        static readonly Dictionary<(Type, string, int), MethodInfo> methods = new Dictionary<(Type, string, int), MethodInfo>();

        // The method of that name with at most maxArgs parameters, any visibility, base classes included.
        internal static MethodInfo Method(Type t, string name, int maxArgs = 1)
        {
            if (methods.TryGetValue((t, name, maxArgs), out var m)) return m;
            for (var b = t; m == null && b != null && b != typeof(Component); b = b.BaseType)
                m = b.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                    .FirstOrDefault(x => x.Name == name && x.GetParameters().Length <= maxArgs);
            return methods[(t, name, maxArgs)] = m;
        }

        internal static bool Send(Component c, string name, object arg = null)
        {
            var m = Method(c.GetType(), name);
            if (m == null) return false;
            Call(() => m.Invoke(c, m.GetParameters().Length == 0 ? null : new[] { arg }));
            return true;
        }

        // Script exceptions are printed like Unity's console and the loop goes on.
        internal static bool Call(Action a)
        {
            try { a(); return true; }
            catch (Exception e) { Report(e); return false; }
        }

        internal static void Report(Exception e)
        {
            while (e is TargetInvocationException && e.InnerException != null) e = e.InnerException;
            Console.WriteLine($"{e.GetType().Name}: {e.Message}");
            var line = e.StackTrace?.Split('\n').FirstOrDefault(l => !l.Contains("System.Reflection"))?.Trim();
            if (line != null) Console.WriteLine(line);
        }

        // ---- paths: "Root/Child/Sub" ----
        public static GameObject Find(string path) => FindPath(path);

        internal static GameObject FindPath(string path)
        {
            var parts = path.Split('/');
            var r = roots.FirstOrDefault(g => !g.dead && g.name == parts[0]);
            if (r == null || parts.Length == 1) return r;
            var t = r.tr.Find(string.Join("/", parts.Skip(1)));
            return t ? t.go : null;
        }

        public static string PathOf(GameObject g) => g.tr.par == null ? g.name : PathOf(g.tr.par.go) + "/" + g.name;
    }
}
