// Stands in for UnityEngine.Transform and RectTransform: local values, world values through the parents, children.
using StandIn;

namespace UnityEngine
{
    public class Transform : Component
    {
        internal Transform par;
        internal readonly System.Collections.Generic.List<Transform> kids = new System.Collections.Generic.List<Transform>();
        internal Vector3 lp, ls = Vector3.one;
        internal Quaternion lr = Quaternion.identity;

        public Vector3 localPosition { get => lp; set => lp = value; }
        public Quaternion localRotation { get => lr; set => lr = value; }
        public Vector3 localScale { get => ls; set => ls = value; }
        internal Vector3 localEulerAngles { get => lr.Euler(); set => lr = Quaternion.Euler(value.x, value.y, value.z); }

        internal Vector3 TransformPoint(Vector3 p)
        {
            var q = Vector3.Add(lp, lr.Rotate(Vector3.Scale(ls, p)));
            return par == null ? q : par.TransformPoint(q);
        }
        internal Vector3 InverseTransformPoint(Vector3 w)
        {
            var q = par == null ? w : par.InverseTransformPoint(w);
            return Vector3.Div(lr.Inverse().Rotate(Vector3.Sub(q, lp)), ls);
        }
        internal Vector3 lossyScale => par == null ? ls : Vector3.Scale(par.lossyScale, ls);

        public Vector3 position
        {
            get => par == null ? lp : par.TransformPoint(lp);
            set => lp = par == null ? value : par.InverseTransformPoint(value);
        }
        public Quaternion rotation
        {
            get => par == null ? lr : Quaternion.Mul(par.rotation, lr);
            set => lr = par == null ? value : Quaternion.Mul(par.rotation.Inverse(), value);
        }
        public Vector3 eulerAngles { get => rotation.Euler(); set => rotation = Quaternion.Euler(value.x, value.y, value.z); }

        // Setting the parent keeps the world position, rotation and scale (as Unity's parent setter does).
        public Transform parent
        {
            get => par;
            set
            {
                if (ReferenceEquals(par, value)) return;
                var (p, r, s) = (position, rotation, lossyScale);
                bool was = go.activeInHierarchy;
                if (par != null) par.kids.Remove(this); else World.roots.Remove(go);
                par = value;
                if (value != null) value.kids.Add(this); else if (!go.asset) World.roots.Add(go);
                position = p; rotation = r;
                ls = par == null ? s : Vector3.Div(s, par.lossyScale);
                if (World.building || go.asset) return;
                if (!was && go.activeInHierarchy) World.Activate(go);
                else if (was && !go.activeInHierarchy) World.Deactivate(go);
            }
        }

        public Transform GetChild(int index) => kids[index];

        public Transform Find(string n)
        {
            var t = this;
            foreach (var part in n.Split('/'))
            {
                t = t.kids.Find(k => k.go.name == part);
                if (t == null) return null;
            }
            return t;
        }

        public void SetAsFirstSibling()
        {
            var list = par != null ? (System.Collections.IList)par.kids : World.roots;
            list.Remove(par != null ? this : go);
            list.Insert(0, par != null ? this : go);
        }
    }

    public sealed class RectTransform : Transform
    {
        internal Vector2 size;
        /// <summary>
        /// Unity positions rect by the pivot (x = -pivot.x × width); this stub always centres it,
        /// as pivot (0.5, 0.5) would, so size (100, 40) gives x -50, y -20.
        /// </summary>
        public Rect rect => new Rect(-size.x / 2, -size.y / 2, size.x, size.y);
        /// <summary>
        /// Here this is simply the local position, ignoring anchors; Unity measures it from the
        /// anchor reference point instead.
        /// </summary>
        public Vector3 anchoredPosition3D { get => lp; set => lp = value; }
    }
}
