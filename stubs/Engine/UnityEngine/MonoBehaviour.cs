// Stands in for UnityEngine.MonoBehaviour: coroutines, Invoke/InvokeRepeating/CancelInvoke, print. Messages are found by reflection (World).
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using StandIn;

namespace UnityEngine
{
    public class MonoBehaviour : Behaviour
    {
        public Coroutine StartCoroutine(IEnumerator routine)
        {
            if (!go.activeInHierarchy)
            {
                Debug.LogError($"Coroutine couldn't be started because the the game object '{name}' is inactive!");
                return null;
            }
            return new Coroutine(this, routine);
        }

        public void StopCoroutine(IEnumerator routine) => Coroutine.Stop(c => c.owner == (object)this && c.root == routine);
        public void StopCoroutine(Coroutine routine) => Coroutine.Stop(c => c == (object)routine);

        internal sealed class Pending { internal MonoBehaviour owner; internal string name; internal MethodInfo m; internal double due; internal float rate; }
        internal static readonly List<Pending> timers = new List<Pending>();

        public void Invoke(string methodName, float time) => Add(methodName, time, -1);
        /// <summary>
        /// A repeatRate of zero or less gives a single call here, as Invoke does, where Unity
        /// throws a UnityException for so small a rate.
        /// </summary>
        public void InvokeRepeating(string methodName, float time, float repeatRate) => Add(methodName, time, repeatRate);
        public void CancelInvoke(string methodName) => timers.RemoveAll(t => t.owner == (object)this && t.name == methodName);

        void Add(string n, float time, float rate)
        {
            var m = World.Method(GetType(), n, 0);
            if (m == null) { Debug.LogError($"Trying to Invoke method: {GetType().Name}.{n} couldn't be called."); return; }
            timers.Add(new Pending { owner = this, name = n, m = m, due = World.Time + time, rate = rate });
        }

        internal static void RunTimers()
        {
            foreach (var t in timers.ToArray())
            {
                if (t.owner.dead) { timers.Remove(t); continue; }
                if (World.Time < t.due - 1e-4 || !timers.Contains(t)) continue;
                if (t.rate > 0) t.due += t.rate; else timers.Remove(t);
                World.Call(() => t.m.Invoke(t.owner, null));
            }
        }

        public static void print(object message) => Debug.Log(message);
    }
}
