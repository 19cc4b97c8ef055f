// Stand-in for Unity's UnityEngine.Transform and RectTransform (not Unity's code).
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Transform : Component, IEnumerable
    {
        internal Transform __parent;
        internal readonly List<Transform> __children = new List<Transform>();
        Vector3 __lp = Vector3.zero;
        Quaternion __lr = Quaternion.identity;
        Vector3 __ls = Vector3.one;
        public bool hasChanged { get; set; }

        internal void __ReplaceWith(Transform nt)
        {
            nt.__go = __go; nt.__parent = __parent; nt.__lp = __lp; nt.__lr = __lr; nt.__ls = __ls;
            nt.__children.AddRange(__children);
            foreach (var c in __children) c.__parent = nt;
            if (__parent != null) { int i = __parent.__children.IndexOf(this); __parent.__children[i] = nt; }
            int k = __go.__components.IndexOf(this); __go.__components[k] = nt;
            __go.__transform = nt;
            __destroyed = true;
        }

        public Vector3 localPosition { get { return __lp; } set { __lp = value; hasChanged = true; } }
        public Quaternion localRotation { get { return __lr; } set { __lr = value; hasChanged = true; } }
        public Vector3 localScale { get { return __ls; } set { __ls = value; hasChanged = true; } }
        public Vector3 localEulerAngles { get { return __lr.eulerAngles; } set { localRotation = Quaternion.Euler(value); } }

        public Vector3 position
        {
            get { return __parent == null ? __lp : __parent.TransformPoint(__lp); }
            set { localPosition = __parent == null ? value : __parent.InverseTransformPoint(value); }
        }
        public Quaternion rotation
        {
            get { return __parent == null ? __lr : __parent.rotation * __lr; }
            set { localRotation = __parent == null ? value : Quaternion.Inverse(__parent.rotation) * value; }
        }
        public Vector3 eulerAngles { get { return rotation.eulerAngles; } set { rotation = Quaternion.Euler(value); } }
        public Vector3 lossyScale { get { return __parent == null ? __ls : Vector3.Scale(__parent.lossyScale, __ls); } }
        public Vector3 right { get { return rotation * Vector3.right; } set { rotation = Quaternion.FromToRotation(Vector3.right, value); } }
        public Vector3 up { get { return rotation * Vector3.up; } set { rotation = Quaternion.FromToRotation(Vector3.up, value); } }
        public Vector3 forward { get { return rotation * Vector3.forward; } set { rotation = Quaternion.LookRotation(value); } }

        public Vector3 TransformPoint(Vector3 p)
        {
            var v = __lr * Vector3.Scale(__ls, p) + __lp;
            return __parent == null ? v : __parent.TransformPoint(v);
        }
        public Vector3 InverseTransformPoint(Vector3 p)
        {
            var v = __parent == null ? p : __parent.InverseTransformPoint(p);
            return Vector3.Scale(Inv(__ls), Quaternion.Inverse(__lr) * (v - __lp));
        }
        public Vector3 TransformDirection(Vector3 d) { return rotation * d; }
        static Vector3 Inv(Vector3 s) { return new Vector3(s.x == 0 ? 0 : 1 / s.x, s.y == 0 ? 0 : 1 / s.y, s.z == 0 ? 0 : 1 / s.z); }

        public void Translate(Vector3 translation) { Translate(translation, Space.Self); }
        public void Translate(Vector3 translation, Space relativeTo) { position += relativeTo == Space.World ? translation : TransformDirection(translation); }
        public void Rotate(Vector3 eulers) { Rotate(eulers, Space.Self); }
        public void Rotate(Vector3 eulers, Space relativeTo)
        {
            var q = Quaternion.Euler(eulers);
            if (relativeTo == Space.Self) localRotation = __lr * q;
            else rotation = q * rotation;
        }
        public void Rotate(float x, float y, float z) { Rotate(new Vector3(x, y, z), Space.Self); }
        public void Rotate(float x, float y, float z, Space relativeTo) { Rotate(new Vector3(x, y, z), relativeTo); }
        public void Rotate(Vector3 axis, float angle) { Rotate(axis, angle, Space.Self); }
        public void Rotate(Vector3 axis, float angle, Space relativeTo)
        {
            if (relativeTo == Space.Self) localRotation = __lr * Quaternion.AngleAxis(angle, axis);
            else rotation = Quaternion.AngleAxis(angle, axis) * rotation;
        }
        public void RotateAround(Vector3 point, Vector3 axis, float angle)
        {
            var q = Quaternion.AngleAxis(angle, axis);
            position = point + q * (position - point);
            rotation = q * rotation;
        }
        public void LookAt(Vector3 worldPosition) { LookAt(worldPosition, Vector3.up); }
        public void LookAt(Vector3 worldPosition, Vector3 worldUp)
        {
            var d = worldPosition - position;
            if (d.sqrMagnitude > 0) rotation = Quaternion.LookRotation(d, worldUp);
        }

        // hierarchy
        public Transform parent { get { return __parent; } set { SetParent(value, true); } }
        public Transform root { get { var t = this; while (t.__parent != null) t = t.__parent; return t; } }
        public int childCount { get { return __children.Count; } }
        public Transform GetChild(int index)
        {
            if (index < 0 || index >= __children.Count) throw new UnityException("Transform child out of bounds");
            return __children[index];
        }
        public void SetParent(Transform p) { SetParent(p, true); }
        public void SetParent(Transform p, bool worldPositionStays)
        {
            if (p == this) return;
            if (ReferenceEquals(p, null) || p.__destroyed) p = null;
            bool before = __go.__live;
            Vector3 wp = position; Quaternion wr = rotation; Vector3 ws = lossyScale;
            if (__parent != null) __parent.__children.Remove(this);
            else if (p != null) __go.__sceneHandle = 0;
            __parent = p;
            if (p != null) p.__children.Add(this);
            else __go.__sceneHandle = SceneManagement.SceneManager.__activeHandle;
            if (worldPositionStays)
            {
                position = wp; rotation = wr;
                var ps = p == null ? Vector3.one : p.lossyScale;
                __ls = new Vector3(ps.x == 0 ? ws.x : ws.x / ps.x, ps.y == 0 ? ws.y : ws.y / ps.y, ps.z == 0 ? ws.z : ws.z / ps.z);
            }
            hasChanged = true;
            bool after = __go.__live;
            if (before != after) UnityHost.OnActiveChanged(__go, after);
        }
        public Transform Find(string n)
        {
            if (n == null) return null;
            var parts = n.Split('/');
            Transform t = this;
            foreach (var p in parts)
            {
                if (p.Length == 0) continue;
                Transform found = null;
                if (p == "..") found = t.__parent;
                else foreach (var c in t.__children) if (c.__go.name == p) { found = c; break; }
                if (found == null) return null;
                t = found;
            }
            return t;
        }
        public void SetSiblingIndex(int index)
        {
            // A root Transform keeps its place here, since only a parent's child list is
            // reordered; Unity reorders root objects among the scene's roots.
            if (__parent == null) return;
            var l = __parent.__children; l.Remove(this);
            l.Insert(Math.Max(0, Math.Min(index, l.Count)), this);
        }
        /// <summary>
        /// Enumeration walks a copy of the child list taken at the call, so reparenting children
        /// inside a foreach skips none of them; Unity's enumerator reads the live children by
        /// index, where removing a child shifts the rest down.
        /// </summary>
        public IEnumerator GetEnumerator() { return __children.ToArray().GetEnumerator(); }
    }

    public class RectTransform : Transform
    {
        public enum Edge { Left = 0, Right = 1, Top = 2, Bottom = 3 }
        public Vector2 anchorMax { get; set; } = new Vector2(0.5f, 0.5f);
        public Vector2 pivot { get; set; } = new Vector2(0.5f, 0.5f);
        public Vector2 sizeDelta { get; set; } = new Vector2(100, 100);
        /// <summary>
        /// The rect size is always sizeDelta and the anchors are ignored, unlike Unity, where
        /// anchors that are spread apart add their share of the parent's size. With the defaults of
        /// 100 by 100 and pivot (0.5, 0.5), this gives (-50, -50, 100, 100).
        /// </summary>
        public Rect rect { get { return new Rect(-pivot.x * sizeDelta.x, -pivot.y * sizeDelta.y, sizeDelta.x, sizeDelta.y); } }
    }

    public class UnityException : Exception
    {
        public UnityException() { }
        public UnityException(string message) : base(message) { }
    }
}
