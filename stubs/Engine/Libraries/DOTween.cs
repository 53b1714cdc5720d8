// Stands in for DOTween (DG.Tweening): DOLocalRotate with SetEase and OnComplete, advanced each engine frame.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace DG.Tweening
{
    public delegate void TweenCallback();
    public enum RotateMode { Fast, FastBeyond360, WorldAxisAdd, LocalAxisAdd }
    /// <summary>
    /// Only these four eases exist, and Advance runs every ease but Linear and OutSine as OutQuad,
    /// Unset included; DOTween itself defines many more.
    /// </summary>
    public enum Ease { Unset, Linear, OutSine, OutQuad }

    public class Tween
    {
        internal Ease ease = Ease.OutQuad;
        internal TweenCallback onComplete;
    }

    public class Tweener : Tween
    {
        static readonly List<Tweener> running = new List<Tweener>();
        readonly Transform target;
        readonly float duration;
        readonly Vector3 from, by;
        double elapsed;

        static Tweener()
        {
            StandIn.World.Tweens += Advance;
            StandIn.World.Resetting += running.Clear;
        }

        internal Tweener(Transform target, Vector3 end, float duration, RotateMode mode)
        {
            this.target = target;
            this.duration = duration;
            from = target.localEulerAngles;
            by = new Vector3(Delta(from.x, end.x, mode), Delta(from.y, end.y, mode), Delta(from.z, end.z, mode));
            running.Add(this);
        }

        // Fast takes the short way round; FastBeyond360 goes the whole way to the end value; the Add modes add it.
        static float Delta(float from, float end, RotateMode mode) => mode switch
        {
            RotateMode.Fast => ((end - from) % 360 + 540) % 360 - 180,
            RotateMode.FastBeyond360 => end - from,
            _ => end
        };

        static void Advance()
        {
            foreach (var t in running.ToArray())
            {
                if (t.target == null) { running.Remove(t); continue; }
                t.elapsed += Time.deltaTime;
                float k = t.duration > 0 ? (float)Math.Min(1, t.elapsed / t.duration) : 1;
                float e = t.ease == Ease.Linear ? k : t.ease == Ease.OutSine ? (float)Math.Sin(k * Math.PI / 2) : k * (2 - k);
                t.target.localRotation = Quaternion.Euler(t.from.x + t.by.x * e, t.from.y + t.by.y * e, t.from.z + t.by.z * e);
                if (k < 1) continue;
                running.Remove(t);
                StandIn.World.Call(() => t.onComplete?.Invoke());
            }
        }
    }

    public static class ShortcutExtensions
    {
        public static Tweener DOLocalRotate(this Transform target, Vector3 endValue, float duration, RotateMode mode = RotateMode.Fast) =>
            new Tweener(target, endValue, duration, mode);

        public static T SetEase<T>(this T t, Ease ease) where T : Tween { t.ease = ease; return t; }
        public static T OnComplete<T>(this T t, TweenCallback action) where T : Tween { t.onComplete = action; return t; }
    }
}
