// Stands in for UnityEngine.UI (Text, Image, Button, InputField, Toggle, ScrollRect) and UnityEngine.Events (UnityEvent, UnityAction).
using System;
using System.Collections.Generic;
using System.Reflection;
using StandIn;
using Object = UnityEngine.Object;

namespace UnityEngine.Events
{
    public delegate void UnityAction();

    public abstract class UnityEventBase
    {
        // A call set in the scene data: the target (a component or GameObject), the method and its fixed argument.
        internal sealed class Persistent { internal Object target; internal MethodInfo m; internal object arg; internal bool hasArg; }
        internal List<Persistent> calls = new List<Persistent>();

        internal UnityEventBase Copy(Dictionary<Object, Object> map)
        {
            var e = (UnityEventBase)Activator.CreateInstance(GetType());
            foreach (var c in calls)
                e.calls.Add(new Persistent { target = map.TryGetValue(c.target, out var t) ? t : c.target, m = c.m, arg = c.arg, hasArg = c.hasArg });
            return e;
        }

        // Persistent calls first, then the listeners added by code; `dynamic` goes to one-argument calls without a fixed argument.
        internal void Fire(object dynamic)
        {
            foreach (var c in calls.ToArray())
                if (c.target)
                    World.Call(() => c.m.Invoke(c.target, c.m.GetParameters().Length == 0 ? null : new[] { c.hasArg ? c.arg : dynamic }));
            foreach (var l in Listeners()) World.Call(l);
        }

        internal virtual Action[] Listeners() => Array.Empty<Action>();
    }

    public class UnityEvent : UnityEventBase
    {
        readonly List<UnityAction> listeners = new List<UnityAction>();
        public void AddListener(UnityAction call) => listeners.Add(call);
        internal override Action[] Listeners() => listeners.ConvertAll(l => new Action(l)).ToArray();
    }
}

namespace UnityEngine.UI
{
    using UnityEngine.Events;

    public class Graphic : Behaviour
    {
        public Color color { get; set; } = Color.white;
    }

    public class Text : Graphic
    {
        public string text { get; set; } = "";
    }

    public class Image : Graphic
    {
        public Sprite sprite { get; set; }
        public float fillAmount { get; set; } = 1;
    }

    public class Button : Behaviour
    {
        public class ButtonClickedEvent : UnityEvent { }
        public ButtonClickedEvent onClick { get; set; } = new ButtonClickedEvent();
        public bool interactable { get; set; } = true;

        // A click reaches the first Button or Toggle from the object up its parents (Unity's event bubbling).
        internal static void Click(GameObject g)
        {
            for (Transform t = g.tr; t != null; t = t.par)
            {
                var b = t.go.GetComponent<Button>();
                if (b) { if (b.on && b.interactable && b.go.activeInHierarchy) b.onClick.Fire(null); return; }
                var o = t.go.GetComponent<Toggle>();
                if (o) { if (o.on && o.go.activeInHierarchy) { o.isOn = !o.isOn; o.onValueChanged.Fire(o.isOn); } return; }
            }
        }
    }

    public class InputField : Behaviour
    {
        public string text { get; set; } = "";
        public void Select() { }
    }

    public class Toggle : Behaviour
    {
        public bool isOn { get; set; }
        public UnityEvent onValueChanged = new UnityEvent();
    }

    public class ScrollRect : Behaviour { }
}
