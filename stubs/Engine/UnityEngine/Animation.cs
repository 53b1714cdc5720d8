// Stands in for Unity's Animator and legacy Animation: clips from the scene data turn and move the object and fire animation events.
using System;
using System.Collections.Generic;
using Newtonsoft.Json.Linq;
using StandIn;

namespace UnityEngine
{
    // Scene data of one state/clip: turn by `rotate` degrees and/or run along `points` (local) or `targets` (world) over `length`.
    internal sealed class Clip
    {
        internal float length = 1;
        internal bool loop;
        internal Vector3 rotate;
        internal Vector3[] points = Array.Empty<Vector3>();
        internal Transform[] targets = Array.Empty<Transform>();
        internal readonly List<(float time, string method, JToken arg)> events = new List<(float, string, JToken)>();
    }

    internal sealed class ClipPlayer
    {
        internal Clip clip;
        Component owner;
        double t, prev;
        Quaternion rot;

        internal void Play(Component c, Clip k)
        {
            (owner, clip, t, prev, rot) = (c, k, 0, -1e-6, c.transform.lr);
        }

        internal void Advance(float dt)
        {
            var k = clip;
            if (k == null || owner.dead) return;
            double len = k.length > 0 ? k.length : 1;
            t = k.loop ? t + dt : Math.Min(t + dt, len);
            var tr = owner.transform;
            double f = t / len;
            if (k.rotate.x != 0 || k.rotate.y != 0 || k.rotate.z != 0)
                tr.lr = Quaternion.Mul(rot, Quaternion.Euler((float)(k.rotate.x * f), (float)(k.rotate.y * f), (float)(k.rotate.z * f)));
            int n = Math.Max(k.points.Length, k.targets.Length);
            if (n > 0)
            {
                double s = k.loop ? f % 1 * n : f * (n - 1);
                int i = Math.Min((int)s, Math.Max(n - 2, 0)), j = k.loop ? (i + 1) % n : Math.Min(i + 1, n - 1);
                float u = (float)(s - i);
                if (k.targets.Length > 0) tr.position = Vector3.Lerp(k.targets[i].position, k.targets[j].position, u);
                else tr.lp = Vector3.Lerp(k.points[i], k.points[j], u);
            }
            foreach (var e in k.events)
                for (double at = Math.Floor(Math.Max(prev, 0) / len) * len + e.time; at <= t && clip == k; at += len)
                {
                    if (at > prev) Fire(e.method, e.arg);
                    if (!k.loop) break;
                }
            prev = t;
            if (!k.loop && t >= len && clip == k) clip = null;
        }

        // The named method on every component of the object, as Unity sends animation events.
        void Fire(string method, JToken arg)
        {
            bool any = false;
            foreach (var c in owner.gameObject.comps.ToArray())
            {
                var m = World.Method(c.GetType(), method);
                if (m == null || c.dead) continue;
                any = true;
                var ps = m.GetParameters();
                World.Call(() => m.Invoke(c, ps.Length == 0 ? null : new[] { arg == null ? null : SceneLoader.Convert(arg, ps[0].ParameterType, owner.gameObject) }));
            }
            // This names the object where Unity's message names the clip.
            if (!any) Debug.LogError($"AnimationEvent '{method}' on animation '{owner.name}' has no receiver!");
        }
    }

    public class Animator : Behaviour
    {
        internal Dictionary<string, Clip> clips = new Dictionary<string, Clip>();
        internal string state;
        [NonSerialized] internal ClipPlayer clip = new ClipPlayer();
        public float speed { get; set; } = 1;

        public void Play(string stateName)
        {
            clips.TryGetValue(stateName, out var k);
            // An unknown state name stops the running clip here, whereas Unity's Animator logs
            // that the state could not be found and keeps its current state.
            if (k != null) clip.Play(this, k); else clip.clip = null;
        }

        void OnEnable() { if (state != null) Play(state); }
    }

    public class Animation : Behaviour
    {
        internal Dictionary<string, Clip> clips = new Dictionary<string, Clip>();
        internal string play;
        [NonSerialized] internal ClipPlayer clip = new ClipPlayer();

        public bool Play(string animation)
        {
            clips.TryGetValue(animation, out var k);
            if (k != null) clip.Play(this, k); else clip.clip = null;
            return k != null;
        }

        void OnEnable() { if (play != null) Play(play); }
    }
}
