// Stands in for UnityEngine.GameObject, Component and Behaviour: components, activation (Awake/OnEnable/OnDisable), Find.
using System;
using System.Collections.Generic;
using StandIn;

namespace UnityEngine
{
    public sealed class GameObject : Object
    {
        internal readonly List<Component> comps = new List<Component>();
        internal readonly RectTransform tr;
        internal bool self = true, asset, ddol;

        // Built by the scene loader and Instantiate; a prefab (asset) is never in the world.
        internal GameObject(string name, Transform parent, bool asset)
        {
            this.name = name;
            this.asset = asset || parent != null && parent.go.asset;
            // Every object gets a RectTransform here, whereas in Unity only UI objects have one
            // and the others have a plain Transform.
            tr = (RectTransform)Add(typeof(RectTransform));
            tr.par = parent;
            if (parent != null) parent.kids.Add(tr);
            else if (!this.asset) World.roots.Add(this);
        }

        internal Component Add(Type t)
        {
            var c = (Component)Activator.CreateInstance(t, true);
            c.go = this;
            comps.Add(c);
            if (!asset) World.comps.Add(c);
            return c;
        }

        public Transform transform => tr;
        public GameObject gameObject => this;
        public bool activeInHierarchy => !dead && !asset && self && (tr.par == null || tr.par.go.activeInHierarchy);

        public void SetActive(bool value)
        {
            if (self == value) return;
            bool was = activeInHierarchy;
            self = value;
            if (World.building) return;
            if (!was && activeInHierarchy) World.Activate(this);
            else if (was && !activeInHierarchy) World.Deactivate(this);
        }

        public T GetComponent<T>()
        {
            foreach (var c in comps) if (c is T t && !c.dead) return t;
            return default;
        }

        // A path "A/B/C" from a root, or the first active object with that name.
        public static GameObject Find(string name)
        {
            if (name.Contains('/')) { var g = World.FindPath(name.TrimStart('/')); return g && g.activeInHierarchy ? g : null; }
            foreach (var c in World.comps) if (c is Transform t && !t.dead && t.go.name == name && t.go.activeInHierarchy) return t.go;
            return null;
        }
    }

    public class Component : Object
    {
        internal GameObject go;
        public GameObject gameObject => go;
        public Transform transform => go?.tr;
        public override string name { get => go.name; set => go.name = value; }
        public T GetComponent<T>() => go.GetComponent<T>();
    }

    public class Behaviour : Component
    {
        internal bool on = true, awoken, started, enabledCalled;

        public bool enabled
        {
            get => on;
            set
            {
                if (on == value) return;
                on = value;
                if (!awoken || !go.activeInHierarchy) return;
                if (value && !enabledCalled) { enabledCalled = true; World.Send(this, "OnEnable"); }
                else if (!value && enabledCalled) { enabledCalled = false; World.Send(this, "OnDisable"); }
            }
        }
    }
}
