// Stands in for UnityEngine.EventSystems: the pointer handler interfaces, and pointer events sent as Unity's EventSystem does.
using System;
using System.Linq;
using StandIn;

namespace UnityEngine.EventSystems
{
    /// <summary>
    /// Carries no data here, unlike Unity's PointerEventData, which holds the pointer position,
    /// button and press details.
    /// </summary>
    public class PointerEventData { internal PointerEventData() { } }
    public interface IPointerEnterHandler { void OnPointerEnter(PointerEventData eventData); }
    public interface IPointerExitHandler { void OnPointerExit(PointerEventData eventData); }
    public interface IPointerDownHandler { void OnPointerDown(PointerEventData eventData); }
    public interface IPointerUpHandler { void OnPointerUp(PointerEventData eventData); }

    internal static class Pointer
    {
        internal static GameObject over;

        // To the handlers of the first object, from g up its parents, that has an active and enabled one.
        internal static void Send<T>(GameObject g, Action<T, PointerEventData> f)
        {
            for (Transform t = g ? g.tr : null; t != null; t = t.par)
            {
                var hs = t.go.comps.Where(c => c is T && !c.dead && (!(c is Behaviour b) || b.on) && c.go.activeInHierarchy).Cast<T>().ToArray();
                if (hs.Length == 0) continue;
                var e = new PointerEventData();
                foreach (var h in hs) World.Call(() => f(h, e));
                return;
            }
        }

        internal static void Enter(GameObject g)
        {
            Input.mouse = g.tr.position;
            if (over == g) return;
            if (over) Send<IPointerExitHandler>(over, (h, e) => h.OnPointerExit(e));
            over = g;
            Send<IPointerEnterHandler>(g, (h, e) => h.OnPointerEnter(e));
        }

        internal static void Exit(GameObject g)
        {
            Send<IPointerExitHandler>(g, (h, e) => h.OnPointerExit(e));
            if (over == g) over = null;
        }

        internal static void Down(GameObject g)
        {
            Input.mouse = g.tr.position;
            Input.Press(KeyCode.Mouse0);
            Send<IPointerDownHandler>(g, (h, e) => h.OnPointerDown(e));
        }

        internal static void Up(GameObject g)
        {
            Input.mouse = g.tr.position;
            Input.Release(KeyCode.Mouse0);
            Send<IPointerUpHandler>(g, (h, e) => h.OnPointerUp(e));
        }
    }
}
