// Stands in for UnityEngine.Object: destroyed objects compare equal to null; Instantiate (deep copy), Destroy, DontDestroyOnLoad.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using StandIn;

namespace UnityEngine
{
    public class Object
    {
        internal bool dead;
        string nm = "";
        public virtual string name { get => nm; set => nm = value; }

        public static bool operator ==(Object a, Object b)
        {
            bool an = a is null || a.dead, bn = b is null || b.dead;
            return an || bn ? an && bn : ReferenceEquals(a, b);
        }
        public static bool operator !=(Object a, Object b) => !(a == b);
        public static implicit operator bool(Object o) => !(o is null) && !o.dead;

        public static T Instantiate<T>(T original) where T : Object => Clone(original, null, null, Quaternion.identity);
        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object => Clone(original, null, position, rotation);
        public static T Instantiate<T>(T original, Transform parent) where T : Object => Clone(original, parent, null, Quaternion.identity);

        // Destroyed at the end of the frame.
        public static void Destroy(Object obj) { if (obj) World.toDestroy.Add(obj); }

        public static void DontDestroyOnLoad(Object target)
        {
            var g = target as GameObject ?? (target as Component)?.gameObject;
            if (!g) return;
            // Marks the root of the object's tree, whereas Unity accepts only root objects and
            // logs a warning for a child.
            Transform t = g.tr;
            while (t.par != null) t = t.par;
            t.go.ddol = true;
        }

        public static T[] FindObjectsOfType<T>() where T : Object =>
            World.comps.OfType<T>().Where(c => !c.dead && (c as Component).go.activeInHierarchy).ToArray();

        // ---- Instantiate: a new object tree, new components (so initializers run), then Unity's serialized fields copied ----
        static T Clone<T>(T original, Transform parent, Vector3? pos, Quaternion rot) where T : Object
        {
            var src = original as GameObject ?? (original as Component)?.go;
            if (!src) throw new ArgumentException("The Object you want to instantiate is null.");
            var map = new Dictionary<Object, Object>();
            var copy = CopyTree(src, parent, map);
            copy.name = src.name + "(Clone)";
            if (pos != null) { copy.tr.position = pos.Value; copy.tr.rotation = rot; }
            foreach (var kv in map.ToArray())
                if (kv.Key is Component c && !(c is Transform)) CopyFields(c, (Component)kv.Value, map);
            if (copy.activeInHierarchy) World.Activate(copy);
            return (T)map[original];
        }

        static GameObject CopyTree(GameObject src, Transform parent, Dictionary<Object, Object> map)
        {
            var g = new GameObject(src.name, parent, false) { self = src.self };
            var (s, d) = (src.tr, g.tr);
            (d.lp, d.lr, d.ls, ((RectTransform)d).size) = (s.lp, s.lr, s.ls, ((RectTransform)s).size);
            map[src] = g; map[s] = d;
            foreach (var c in src.comps)
                if (!(c is Transform) && !c.dead) map[c] = g.Add(c.GetType());
            foreach (var k in s.kids) CopyTree(k.go, d, map);
            return g;
        }

        static readonly Assembly engine = typeof(Object).Assembly;
        internal static readonly object Skip = new object();

        static void CopyFields(Component from, Component to, Dictionary<Object, Object> map)
        {
            if (from is Behaviour b) ((Behaviour)to).on = b.on;
            for (var t = from.GetType(); t != typeof(MonoBehaviour) && t != typeof(Behaviour) && t != typeof(Component); t = t.BaseType)
                foreach (var f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    if (f.IsDefined(typeof(NonSerializedAttribute)) || f.IsInitOnly) continue;
                    object v;
                    if (t.Assembly == engine) v = Copy(f.GetValue(from), map, 0, true);   // engine component: all its state
                    else if (!(f.IsPublic || f.IsDefined(typeof(SerializeField))) || !Serializable(f.FieldType)) continue;
                    else v = Copy(f.GetValue(from), map, 0, false);
                    if (v != Skip) f.SetValue(to, v);
                }
        }

        // Unity serializes: primitives, strings, enums, structs, Objects, UnityEvents, AnimationCurves,
        // [Serializable] classes of the project, and arrays/Lists of these.
        internal static bool Serializable(Type t)
        {
            if (t.IsArray) return t.GetArrayRank() == 1 && !t.GetElementType().IsArray && Serializable(t.GetElementType());
            if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>)) return Serializable(t.GetGenericArguments()[0]);
            // Treats every value type as serialized, whereas Unity copies a custom struct only
            // when it is marked [Serializable].
            return t.IsValueType || t == typeof(string) || typeof(Object).IsAssignableFrom(t) || typeof(Events.UnityEventBase).IsAssignableFrom(t)
                || t == typeof(AnimationCurve) || UserClass(t);
        }

        internal static bool UserClass(Type t) => t.IsClass && !t.IsAbstract && t.IsDefined(typeof(SerializableAttribute), false)
            && t.Assembly != typeof(object).Assembly && t.Assembly != engine && !typeof(Delegate).IsAssignableFrom(t);

        static object Copy(object v, Dictionary<Object, Object> map, int depth, bool share)
        {
            switch (v)
            {
                case null: return null;
                case Object o: return map.TryGetValue(o, out var n) ? n : o;
                case Events.UnityEventBase e: return e.Copy(map);
                // The clone shares the same AnimationCurve instance here, whereas Unity's copy
                // gets its own curve.
                case string _: case AnimationCurve _: return v;
                case Array a:
                    var r = Array.CreateInstance(a.GetType().GetElementType(), a.Length);
                    for (int i = 0; i < a.Length; i++) { var x = Copy(a.GetValue(i), map, depth, share); if (x != Skip) r.SetValue(x, i); }
                    return r;
            }
            var t = v.GetType();
            if (t.IsValueType) return v;
            if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>))
            {
                var l = (IList)Activator.CreateInstance(t);
                foreach (var x in (IList)v) { var y = Copy(x, map, depth, share); l.Add(y == Skip ? null : y); }
                return l;
            }
            if (UserClass(t) && depth < 10)
            {
                // Builds the value's runtime type, whereas Unity's plain serialization rebuilds
                // the field's declared type.
                var c = Activator.CreateInstance(t, true);
                for (var b = t; b != null && b != typeof(object); b = b.BaseType)
                    foreach (var f in b.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                        if (!f.IsDefined(typeof(NonSerializedAttribute)) && !f.IsInitOnly && (f.IsPublic || f.IsDefined(typeof(SerializeField))) && Serializable(f.FieldType))
                        { var x = Copy(f.GetValue(v), map, depth + 1, false); if (x != Skip) f.SetValue(c, x); }
                return c;
            }
            return share ? v : Skip;
        }
    }
}
