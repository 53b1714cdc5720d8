// Stands in for Unity's scene files and their deserialization: builds Scenes/<Name>.json and its prefab assets.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using UnityEngine;
using UnityEngine.Events;
using Object = UnityEngine.Object;

namespace StandIn
{
    internal static class SceneLoader
    {
        static readonly Dictionary<string, Object> assets = new Dictionary<string, Object>();
        static readonly Dictionary<string, GameObject> prefabs = new Dictionary<string, GameObject>();
        static Dictionary<string, Type> full;
        static ILookup<string, Type> byName;
        static string scene;
        static List<GameObject> sceneRoots;
        const BindingFlags All = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;
        static readonly CultureInfo Inv = CultureInfo.InvariantCulture;

        internal static void Clear() { assets.Clear(); prefabs.Clear(); }

        // Sprites, AudioClips...: one blank asset per name.
        internal static Object Asset(Type t, string name)
        {
            var key = t.FullName + ":" + name;
            if (!assets.TryGetValue(key, out var a))
            {
                // Unity loads an asset's content from the project; here every Sprite, AudioClip or
                // other asset named in a scene is an empty object made by its parameterless
                // constructor. All references with the same type and name share that one instance,
                // and its name is the text after the last '/'.
                a = assets[key] = (Object)Activator.CreateInstance(t, true);
                a.name = name.Substring(name.LastIndexOf('/') + 1);
            }
            return a;
        }

        internal static JObject Read(string name)
        {
            var f = Path.Combine(AppContext.BaseDirectory, "Scenes", name + ".json");
            if (!File.Exists(f))
            {
                Console.WriteLine($"Scene '{name}' couldn't be loaded because it has not been added to the build settings or the AssetBundle has not been loaded.");
                return null;
            }
            try { var d = JObject.Parse(File.ReadAllText(f)); return d["base"] == null ? d : Merge(Read((string)d["base"]), d); }
            catch (Exception e) { Console.WriteLine($"Scene error: {name}: {e.Message}"); return null; }
        }

        // "base": "<Scene>": that scene's data with this one's laid over it (objects and children matched by name,
        // components by type, any other value replaced; unmatched ones added).
        static JObject Merge(JObject b, JObject o)
        {
            foreach (var p in o.Properties())
                if (p.Name is "objects" or "prefabs" or "children" or "components" && b[p.Name] is JArray ba)
                    foreach (var x in p.Value.OfType<JObject>())
                    {
                        var k = p.Name == "components" ? "type" : "name";
                        if (ba.OfType<JObject>().FirstOrDefault(y => (string)y[k] == (string)x[k]) is JObject m) Merge(m, x); else ba.Add(x);
                    }
                else if (p.Name != "base") b[p.Name] = p.Value;
            return b;
        }

        // Objects and components first, then every member (so paths reach objects later in the file), then Awake/OnEnable in file order.
        internal static void Build(string name, JObject data)
        {
            scene = name;
            var fills = new List<(Component, JObject)>();
            var made = sceneRoots = new List<GameObject>();
            World.building = true;
            try
            {
                foreach (var (o, rd) in Expand(data["prefabs"], 0)) { var g = Make(o, null, true, rd, fills); prefabs[g.name] = g; }
                foreach (var (o, rd) in Expand(data["objects"], 0)) made.Add(Make(o, null, false, rd, fills));
                foreach (var (c, j) in fills) Fill(c, j);
            }
            finally { World.building = false; sceneRoots = null; }
            foreach (var g in made) if (g.activeInHierarchy) World.Activate(g);
        }

        static void Error(GameObject g, string member, string msg) =>
            Console.WriteLine($"Scene error: {scene}: {(g.asset ? "prefab:" : "")}{World.PathOf(g)}: {member}: {msg}");

        static void Try(GameObject g, string member, Action a)
        {
            try { a(); }
            catch (Exception e) { Error(g, member, (e as TargetInvocationException)?.InnerException?.Message ?? e.Message); }
        }

        // ---- repeat: N copies, {i} (outer) / {j} (inner) and integer expressions replaced in every string ----
        static IEnumerable<(JObject, int)> Expand(JToken list, int rd)
        {
            if (!(list is JArray a)) yield break;
            foreach (var o in a.OfType<JObject>())
            {
                if (o["repeat"] == null) { yield return (o, rd); continue; }
                int n = (int)Num(o["repeat"]);
                for (int i = 0; i < n; i++)
                {
                    var c = (JObject)Subst(o.DeepClone(), "ijk"[Math.Min(rd, 2)], i);
                    c.Remove("repeat");
                    yield return (c, rd + 1);
                }
            }
        }

        static readonly Regex expr = new Regex(@"\{([-+*/%()\s\dijk]+)\}"), range = new Regex(@"\{(-?\d+)\.\.(-?\d+)\}");

        static JToken Subst(JToken t, char v, int val)
        {
            if (t is JValue jv && jv.Type == JTokenType.String)
                jv.Value = expr.Replace((string)jv, m =>
                {
                    var s = m.Groups[1].Value.Replace(v.ToString(), val.ToString());
                    if (s.IndexOfAny(new[] { 'i', 'j', 'k' }) >= 0) return "{" + s + "}";
                    int p = 0;
                    s = s.Replace(" ", "");
                    int r = Sum(s, ref p);
                    return p == s.Length ? r.ToString(Inv) : throw new FormatException("bad expression " + m.Value);
                });
            else foreach (var c in t.Children().ToList()) Subst(c is JProperty p ? p.Value : c, v, val);
            return t;
        }

        static int Sum(string s, ref int p)
        {
            int v = Prod(s, ref p);
            while (p < s.Length && (s[p] == '+' || s[p] == '-')) { char o = s[p++]; int w = Prod(s, ref p); v = o == '+' ? v + w : v - w; }
            return v;
        }
        static int Prod(string s, ref int p)
        {
            int v = Unary(s, ref p);
            while (p < s.Length && "*/%".IndexOf(s[p]) >= 0) { char o = s[p++]; int w = Unary(s, ref p); v = o == '*' ? v * w : o == '/' ? v / w : v % w; }
            return v;
        }
        static int Unary(string s, ref int p)
        {
            if (s[p] == '-') { p++; return -Unary(s, ref p); }
            if (s[p] == '(') { p++; int v = Sum(s, ref p); p++; return v; }
            int st = p;
            while (p < s.Length && char.IsDigit(s[p])) p++;
            return int.Parse(s.Substring(st, p - st), Inv);
        }

        // "A/N{0..36}" -> A/N0 ... A/N36
        static IEnumerable<string> Range(string s)
        {
            var m = range.Match(s);
            if (!m.Success) { yield return s; yield break; }
            int a = int.Parse(m.Groups[1].Value, Inv), b = int.Parse(m.Groups[2].Value, Inv);
            for (int k = a; ; k += a <= b ? 1 : -1)
            {
                foreach (var x in Range(s.Substring(0, m.Index) + k + s.Substring(m.Index + m.Length))) yield return x;
                if (k == b) break;
            }
        }

        static List<JToken> Items(JToken v)
        {
            var list = new List<JToken>();
            foreach (var x in v is JArray a ? a.ToList() : new List<JToken> { v })
                if (x.Type == JTokenType.String) list.AddRange(Range((string)x).Select(s => (JToken)new JValue(s)));
                else list.Add(x);
            return list;
        }

        // ---- objects ----
        static GameObject Make(JObject o, Transform parent, bool asset, int rd, List<(Component, JObject)> fills)
        {
            var g = new GameObject((string)o["name"] ?? "GameObject", parent, asset);
            var t = g.tr;
            foreach (var p in o.Properties())
                Try(g, p.Name, () =>
                {
                    switch (p.Name)
                    {
                        case "active": g.self = (bool)Convert(p.Value, typeof(bool), g); break;
                        case "pos": t.lp = (Vector3)Convert(p.Value, typeof(Vector3), g); break;
                        case "rot": t.lr = (Quaternion)Convert(p.Value, typeof(Quaternion), g); break;
                        case "scale": t.ls = (Vector3)Convert(p.Value, typeof(Vector3), g); break;
                        case "size": t.size = (Vector2)Convert(p.Value, typeof(Vector2), g); break;
                        case "components":
                            foreach (var c in p.Value.OfType<JObject>())
                                Try(g, "components", () =>
                                {
                                    var ty = FindType((string)c["type"]);
                                    fills.Add((ty == typeof(Transform) || ty == typeof(RectTransform) ? t : g.Add(ty), c));
                                });
                            break;
                        case "name": case "children": break;
                        default: throw new Exception("unknown key");
                    }
                });
            foreach (var (k, krd) in Expand(o["children"], rd)) Make(k, t, asset, krd, fills);
            return g;
        }

        static Type FindType(string n)
        {
            if (full == null)
            {
                try { Assembly.Load("Game"); } catch { }
                var eng = typeof(Object).Assembly;
                var ts = AppDomain.CurrentDomain.GetAssemblies()
                    .Where(a => a == eng || a.GetReferencedAssemblies().Any(r => r.Name == eng.GetName().Name))
                    .SelectMany(a => { try { return a.GetTypes(); } catch (ReflectionTypeLoadException e) { return e.Types.Where(x => x != null).ToArray(); } })
                    .Where(x => typeof(Component).IsAssignableFrom(x) && !x.IsAbstract).ToList();
                full = ts.GroupBy(x => x.FullName.Replace('+', '.')).ToDictionary(x => x.Key, x => x.First());
                byName = ts.ToLookup(x => x.Name);
            }
            if (n == null) throw new Exception("component without \"type\"");
            if (full.TryGetValue(n, out var t)) return t;
            var c = byName[n].ToList();
            if (c.Count == 1) return c[0];
            throw new Exception(c.Count == 0 ? $"unknown component type '{n}'" : $"type '{n}' is ambiguous: " + string.Join(", ", c.Select(x => x.FullName)));
        }

        static void Fill(Component comp, JObject c)
        {
            foreach (var p in c.Properties())
                if (p.Name != "type")
                    Try(comp.go, comp.GetType().Name + "." + p.Name, () =>
                    {
                        if (p.Name == "clips" && (comp is Animator || comp is Animation))
                        {
                            var d = comp is Animator an ? an.clips : ((Animation)comp).clips;
                            foreach (var s in ((JObject)p.Value).Properties()) d[s.Name] = ClipOf((JObject)s.Value, comp.go);
                        }
                        else Set(comp, p.Name, p.Value, comp.go);
                    });
            // As Unity's serializer: a script's serialized string, array, List or [Serializable] class field is never null.
            for (var t = comp.GetType(); t.Assembly != typeof(Object).Assembly; t = t.BaseType)
                foreach (var f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    if (f.GetValue(comp) == null && !f.IsDefined(typeof(NonSerializedAttribute)) && (f.IsPublic || f.IsDefined(typeof(SerializeField))) && Object.Serializable(f.FieldType)
                        && (f.FieldType == typeof(string) || f.FieldType.IsArray || !typeof(Object).IsAssignableFrom(f.FieldType) && f.FieldType != typeof(AnimationCurve) && !typeof(UnityEventBase).IsAssignableFrom(f.FieldType)))
                        f.SetValue(comp, f.FieldType == typeof(string) ? "" : f.FieldType.IsArray ? Array.CreateInstance(f.FieldType.GetElementType(), 0) : Activator.CreateInstance(f.FieldType, true));
        }

        // The field or property of that name, any visibility, base classes included.
        static void Set(object target, string member, JToken v, GameObject self)
        {
            for (var t = target.GetType(); t != null; t = t.BaseType)
            {
                // Unity's deserializer writes only fields that are public or marked
                // [SerializeField] and not [NonSerialized]. This stub sets any field with that
                // name, whatever its visibility or attributes, searching from the runtime type
                // down through its base classes. If no such field exists, it falls back to any
                // property with a setter and runs that setter's code.
                var f = t.GetField(member, All);
                if (f != null) { f.SetValue(target, Convert(v, f.FieldType, self, f.GetValue(target))); return; }
                var pr = t.GetProperty(member, All);
                if (pr?.GetSetMethod(true) != null) { pr.SetValue(target, Convert(v, pr.PropertyType, self, pr.GetValue(target))); return; }
            }
            throw new Exception("no field or property of that name");
        }

        static double Num(JToken v) => v.Type == JTokenType.String ? double.Parse((string)v, Inv) : (double)v;

        static float[] Floats(JToken v, int n)
        {
            var a = new float[Math.Max(n, v.Count())];
            int i = 0;
            foreach (var x in v) a[i++] = (float)Num(x);
            return a;
        }

        // A scene value converted to the member's type.
        internal static object Convert(JToken v, Type t, GameObject self, object cur = null)
        {
            if (v.Type == JTokenType.Null) return t.IsValueType ? Activator.CreateInstance(t) : null;
            if (t == typeof(string)) return v.Type == JTokenType.String ? (string)v : v.ToString(Formatting.None);
            if (t == typeof(object)) return v.ToObject<object>();
            if (t.IsEnum) return v.Type == JTokenType.String ? Enum.Parse(t, (string)v, true) : Enum.ToObject(t, (long)v);
            if (t == typeof(bool)) return v.Type == JTokenType.String ? bool.Parse((string)v) : (bool)v;
            if (t.IsPrimitive) return System.Convert.ChangeType(Num(v), t, Inv);
            if (t == typeof(Vector2)) { var f = Floats(v, 2); return new Vector2(f[0], f[1]); }
            if (t == typeof(Vector3)) { var f = Floats(v, 3); return new Vector3(f[0], f[1], f[2]); }
            if (t == typeof(Quaternion)) { var f = Floats(v, 3); return Quaternion.Euler(f[0], f[1], f[2]); }
            if (t == typeof(Color))
            {
                if (v.Type != JTokenType.String) { var f = Floats(v, 4); return new Color(f[0], f[1], f[2], v.Count() > 3 ? f[3] : 1); }
                var h = ((string)v).TrimStart('#');
                float B(int i) => i < h.Length ? int.Parse(h.Substring(i, 2), NumberStyles.HexNumber) / 255f : 1;
                return new Color(B(0), B(2), B(4), B(6));
            }
            if (t == typeof(AnimationCurve))
            {
                var c = new AnimationCurve();
                foreach (var k in v) { var f = Floats(k, 2); c.keys.Add(new Vector2(f[0], f[1])); }
                return c;
            }
            if (typeof(UnityEventBase).IsAssignableFrom(t))
            {
                var e = (UnityEventBase)(cur ?? Activator.CreateInstance(t));
                var bad = new List<string>();
                foreach (var s in Items(v))
                    try { e.calls.Add(CallOf((string)s, self)); } catch (Exception x) { bad.Add(x.Message); }
                return bad.Count == 0 ? e : throw new Exception(string.Join("; ", bad));
            }
            if (t == typeof(GameObject)) return Resolve((string)v, self);
            if (typeof(Component).IsAssignableFrom(t))
                return Resolve((string)v, self).comps.FirstOrDefault(c => t.IsInstanceOfType(c)) ?? throw new Exception($"'{v}' has no {t.Name}");
            if (typeof(Object).IsAssignableFrom(t)) return Asset(t, (string)v);
            if (t.IsArray || t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>))
            {
                var et = t.IsArray ? t.GetElementType() : t.GetGenericArguments()[0];
                var items = v.Type == JTokenType.Integer
                    ? Enumerable.Range(0, (int)v).Select(_ => et == typeof(string) ? "" : Object.UserClass(et) || et.IsValueType ? Activator.CreateInstance(et, true) : null).ToList()
                    : Items(v).Select(x => Convert(x, et, self)).ToList();
                if (t.IsArray)
                {
                    var a = Array.CreateInstance(et, items.Count);
                    for (int i = 0; i < items.Count; i++) a.SetValue(items[i], i);
                    return a;
                }
                var l = (IList)Activator.CreateInstance(t);
                foreach (var x in items) l.Add(x);
                return l;
            }
            if (v is JObject jo && t.IsClass)
            {
                var o = cur ?? Activator.CreateInstance(t, true);
                foreach (var p in jo.Properties()) Set(o, p.Name, p.Value, self);
                return o;
            }
            return v.ToObject(t);
        }

        // "Canvas/Board/N3" from the roots; "." / "./Child" / "../Sibling" from `self`; "prefab:Chip/Text" in a prefab.
        internal static GameObject Resolve(string path, GameObject self)
        {
            GameObject g;
            if (path.StartsWith("prefab:"))
            {
                var parts = path.Substring(7).Split('/', 2);
                g = prefabs.TryGetValue(parts[0], out var p) ? p : null;
                if (g != null && parts.Length > 1) g = g.tr.Find(parts[1])?.go;
            }
            else if (path == "." || path == ".." || path.StartsWith("./") || path.StartsWith("../"))
            {
                g = self;
                foreach (var s in path.Split('/'))
                    if (g != null) g = s == "." ? g : s == ".." ? g.tr.par?.go : g.tr.Find(s)?.go;
            }
            else
            {
                var parts = path.Split('/', 2);
                g = sceneRoots?.FirstOrDefault(r => r.name == parts[0]) ?? World.roots.FirstOrDefault(r => !r.dead && r.name == parts[0]);
                if (g != null && parts.Length > 1) g = g.tr.Find(parts[1])?.go;
            }
            return g ?? throw new Exception($"path '{path}' not found");
        }

        // "Path#Type.Method(arg)": Type optional (a component of that class, or GameObject); arg a JSON literal.
        static UnityEventBase.Persistent CallOf(string s, GameObject self)
        {
            int h = s.IndexOf('#');
            if (h < 0) throw new Exception($"call '{s}' is not Path#Method");
            var target = Resolve(s.Substring(0, h), self);
            var rest = s.Substring(h + 1);
            string arg = null;
            int p = rest.IndexOf('(');
            if (p >= 0) { arg = rest.Substring(p + 1, rest.LastIndexOf(')') - p - 1).Trim(); rest = rest.Substring(0, p); }
            int d = rest.LastIndexOf('.');
            string tn = d >= 0 ? rest.Substring(0, d) : null, mn = rest.Substring(d + 1);
            var cands = tn == "GameObject" ? new Object[] { target }
                : tn != null ? target.comps.Where(c => c.GetType().Name == tn || c.GetType().FullName == tn).ToArray<Object>()
                : target.comps.Cast<Object>().Append(target).ToArray();
            foreach (var c in cands)
            {
                var m = World.Method(c.GetType(), mn);
                if (m == null) continue;
                var call = new UnityEventBase.Persistent { target = c, m = m };
                if (!string.IsNullOrEmpty(arg) && m.GetParameters().Length == 1)
                {
                    JToken tok;
                    try { tok = JToken.Parse(arg); } catch { tok = new JValue(arg); }
                    call.arg = Convert(tok, m.GetParameters()[0].ParameterType, self);
                    call.hasArg = true;
                }
                return call;
            }
            throw new Exception($"no method '{rest}' on '{s.Substring(0, h)}'");
        }

        static Clip ClipOf(JObject j, GameObject self)
        {
            var k = new Clip();
            if (j["length"] != null) k.length = (float)Num(j["length"]);
            if (j["loop"] != null) k.loop = (bool)Convert(j["loop"], typeof(bool), self);
            if (j["rotate"] != null) k.rotate = (Vector3)Convert(j["rotate"], typeof(Vector3), self);
            if (j["move"] != null)
            {
                var items = Items(j["move"]);
                if (items.All(x => x.Type == JTokenType.String)) k.targets = items.Select(x => (Transform)Resolve((string)x, self).tr).ToArray();
                else k.points = items.Select(x => (Vector3)Convert(x, typeof(Vector3), self)).ToArray();
            }
            foreach (var e in (j["events"] as JArray ?? new JArray()).OfType<JObject>())
                k.events.Add(((float)Num(e["time"]), (string)e["method"], e["arg"]));
            return k;
        }
    }
}
