// Stands in for Unity's coroutines and yield instructions: null/0, WaitForSeconds(Realtime), WaitUntil, WaitForEndOfFrame, AsyncOperation, nested IEnumerator.
using System;
using System.Collections;
using System.Collections.Generic;
using StandIn;

namespace UnityEngine
{
    public class YieldInstruction { }

    // The coroutine scheduler waits while a yielded AsyncOperation is not done.
    public class AsyncOperation : YieldInstruction
    {
        /// <summary>
        /// Always true in this stub unless a subclass overrides it, whereas Unity's reports whether
        /// the real operation has finished.
        /// </summary>
        public virtual bool isDone => true;
    }

    public sealed class WaitForSeconds : YieldInstruction
    {
        internal readonly float t;
        public WaitForSeconds(float seconds) { t = seconds; }
    }

    // Engine time too, so it follows UNITY_TIME_SCALE like the rest.
    public sealed class WaitForSecondsRealtime : YieldInstruction
    {
        internal readonly float t;
        public WaitForSecondsRealtime(float time) { t = time; }
    }

    public sealed class WaitUntil : YieldInstruction
    {
        internal readonly Func<bool> f;
        public WaitUntil(Func<bool> predicate) { f = predicate; }
    }

    public sealed class WaitForEndOfFrame : YieldInstruction { }

    public sealed class Coroutine : YieldInstruction
    {
        internal static readonly List<Coroutine> all = new List<Coroutine>();
        internal readonly MonoBehaviour owner;
        internal readonly IEnumerator root;
        readonly Stack<IEnumerator> stack = new Stack<IEnumerator>();
        object wait;
        double until;
        bool eof, done;
        int frame;

        // Runs at once up to the first yield, as in Unity.
        internal Coroutine(MonoBehaviour owner, IEnumerator routine)
        {
            this.owner = owner;
            root = routine;
            stack.Push(routine);
            frame = World.FrameCount;
            all.Add(this);
            Step();
        }

        void Finish() { done = true; all.Remove(this); }

        internal static void Stop(Predicate<Coroutine> match) { foreach (var c in all.FindAll(match)) c.Finish(); }

        void Step()
        {
            while (!done)
            {
                var e = stack.Peek();
                bool more;
                try { more = e.MoveNext(); }
                catch (Exception x) { World.Report(x); Finish(); return; }
                if (done) return;
                if (!more)
                {
                    stack.Pop();
                    if (stack.Count == 0) Finish();
                    continue;
                }
                var y = e.Current;
                if (y is IEnumerator n) { stack.Push(n); continue; }
                wait = y;
                eof = y is WaitForEndOfFrame;
                until = World.Time + (y is WaitForSeconds s ? s.t : y is WaitForSecondsRealtime r ? r.t : 0);
                return;
            }
        }

        bool Ready() => wait switch
        {
            WaitForSeconds _ => World.Time >= until - 1e-4,
            WaitForSecondsRealtime _ => World.Time >= until - 1e-4,
            WaitUntil u => u.f(),
            AsyncOperation a => a.isDone,
            Coroutine c => c.done,
            _ => true
        };

        // endOfFrame: the WaitForEndOfFrame pass; otherwise the pass after Update.
        internal static void Run(bool endOfFrame)
        {
            foreach (var c in all.ToArray())
            {
                if (c.done || c.eof != endOfFrame || !endOfFrame && c.frame == World.FrameCount) continue;
                if (c.owner.dead) { c.Finish(); continue; }
                bool ready;
                try { ready = c.Ready(); }
                catch (Exception x) { World.Report(x); c.Finish(); continue; }
                if (!ready) continue;
                c.frame = World.FrameCount;
                c.Step();
            }
        }
    }
}
