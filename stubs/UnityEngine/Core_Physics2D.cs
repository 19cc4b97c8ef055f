// Stand-in for Unity's 2D physics: colliders, Rigidbody2D, Physics2D queries and a simple overlap step (not Unity's code).
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public enum RigidbodyType2D { Dynamic = 0, Kinematic = 1, Static = 2 }
    public enum ForceMode2D { Force = 0, Impulse = 1 }
    public enum RigidbodySleepMode2D { NeverSleep = 0, StartAwake = 1, StartAsleep = 2 }
    [Flags] public enum RigidbodyConstraints2D { None = 0, FreezePositionX = 1, FreezePositionY = 2, FreezeRotation = 4, FreezePosition = 3, FreezeAll = 7 }

    public class Rigidbody2D : Component
    {
        internal Vector2? __movePos;
        internal float? __moveRot;
        public Vector2 velocity { get; set; }
        public float angularVelocity { get; set; }
        public float drag { get; set; }
        public float angularDrag { get; set; } = 0.05f;
        public float gravityScale { get; set; } = 1f;
        public float mass { get; set; } = 1f;
        public bool simulated { get; set; } = true;
        public bool useFullKinematicContacts { get; set; }
        public RigidbodyType2D bodyType { get; set; }
        public bool isKinematic { get { return bodyType == RigidbodyType2D.Kinematic; } set { bodyType = value ? RigidbodyType2D.Kinematic : RigidbodyType2D.Dynamic; } }
        public RigidbodyConstraints2D constraints { get; set; }
        public RigidbodySleepMode2D sleepMode { get; set; } = RigidbodySleepMode2D.StartAwake;
        public Vector2 position
        {
            get { var p = transform.position; return new Vector2(p.x, p.y); }
            set { var p = transform.position; transform.position = new Vector3(value.x, value.y, p.z); }
        }
        public float rotation
        {
            get { return transform.eulerAngles.z; }
            set { transform.rotation = Quaternion.Euler(0, 0, value); }
        }
        public void MovePosition(Vector2 position) { __movePos = position; }
        public void AddForce(Vector2 force) { AddForce(force, ForceMode2D.Force); }
        public void AddForce(Vector2 force, ForceMode2D mode)
        {
            if (bodyType != RigidbodyType2D.Dynamic) return;
            float m = mass <= 0 ? 1 : mass;
            velocity += mode == ForceMode2D.Impulse ? force / m : force * (Time.fixedDeltaTime / m);
        }

        internal void __Integrate(float dt)
        {
            if (!simulated || bodyType == RigidbodyType2D.Static || !gameObject.__live) return;
            var c = constraints;
            if (__movePos.HasValue)
            {
                var mp = __movePos.Value; __movePos = null;
                var p = position;
                if ((c & RigidbodyConstraints2D.FreezePositionX) != 0 && bodyType == RigidbodyType2D.Dynamic) mp.x = p.x;
                if ((c & RigidbodyConstraints2D.FreezePositionY) != 0 && bodyType == RigidbodyType2D.Dynamic) mp.y = p.y;
                position = mp;
            }
            else
            {
                if (bodyType == RigidbodyType2D.Dynamic)
                {
                    velocity += Physics2D.gravity * gravityScale * dt;
                    if (drag > 0) velocity *= 1f / (1f + dt * drag);
                    if (angularDrag > 0) angularVelocity *= 1f / (1f + dt * angularDrag);
                }
                var v = velocity;
                if ((c & RigidbodyConstraints2D.FreezePositionX) != 0) v.x = 0;
                if ((c & RigidbodyConstraints2D.FreezePositionY) != 0) v.y = 0;
                if (v.x != 0 || v.y != 0) position += v * dt;
            }
            if (__moveRot.HasValue) { rotation = __moveRot.Value; __moveRot = null; }
            else if (angularVelocity != 0 && (c & RigidbodyConstraints2D.FreezeRotation) == 0) rotation += angularVelocity * dt;
        }
    }

    public abstract class Collider2D : Behaviour
    {
        public bool isTrigger { get; set; }
        public Vector2 offset { get; set; }
        public Rigidbody2D attachedRigidbody
        {
            get
            {
                if (__go == null) return null;
                for (var t = __go.__transform; t != null; t = t.__parent)
                    foreach (var c in t.__go.__components) if (c is Rigidbody2D rb && !rb.__destroyed) return rb;
                return null;
            }
        }
        public Bounds bounds
        {
            get
            {
                var s = Physics2D.__Shape(this);
                if (s == null) { var p = transform.position; return new Bounds(new Vector3(p.x, p.y, 0), Vector3.zero); }
                return new Bounds(new Vector3((s.minX + s.maxX) / 2, (s.minY + s.maxY) / 2, transform.position.z), new Vector3(s.maxX - s.minX, s.maxY - s.minY, 0));
            }
        }
        internal Vector2 __Center { get { var p = transform.TransformPoint(new Vector3(offset.x, offset.y, 0)); return new Vector2(p.x, p.y); } }
        internal float __ScaleMax { get { var s = transform.lossyScale; return Math.Max(Math.Abs(s.x), Math.Abs(s.y)); } }
        internal virtual Vector2[] __LocalPoly() { return null; }
        internal virtual bool __Closed { get { return true; } }
        internal override void __HostDisable() { Physics2D.__Exit(this); }

        public int OverlapCollider(ContactFilter2D contactFilter, List<Collider2D> results) { return Physics2D.OverlapCollider(this, contactFilter, results); }
        public Vector2 ClosestPoint(Vector2 position) { var s = Physics2D.__Shape(this); return s == null ? position : s.Closest(position); }
        public int Raycast(Vector2 direction, RaycastHit2D[] results, float distance = float.PositiveInfinity)
        {
            var hits = Physics2D.__RaycastAll(__Center, direction, distance, Physics2D.AllLayers, this);
            int n = Math.Min(hits.Count, results.Length); for (int i = 0; i < n; i++) results[i] = hits[i]; return n;
        }
    }

    public class CircleCollider2D : Collider2D { public float radius { get; set; } = 0.5f; }
    public class BoxCollider2D : Collider2D
    {
        public Vector2 size { get; set; } = Vector2.one;
        public float edgeRadius { get; set; }
        internal override Vector2[] __LocalPoly() { float x = size.x / 2, y = size.y / 2; return new[] { new Vector2(-x, -y), new Vector2(-x, y), new Vector2(x, y), new Vector2(x, -y) }; }
    }
    public class PolygonCollider2D : Collider2D
    {
        List<Vector2[]> __paths = new List<Vector2[]> { new[] { new Vector2(-0.5f, -0.5f), new Vector2(-0.5f, 0.5f), new Vector2(0.5f, 0.5f), new Vector2(0.5f, -0.5f) } };
        public Vector2[] points { get { return __paths.Count > 0 ? __paths[0] : new Vector2[0]; } set { if (__paths.Count == 0) __paths.Add(value); else __paths[0] = value; } }
        internal override Vector2[] __LocalPoly() { return __paths.SelectMany(p => p).ToArray(); }
    }
    public class EdgeCollider2D : Collider2D
    {
        public Vector2[] points { get; set; } = { new Vector2(-0.5f, 0), new Vector2(0.5f, 0) };
        public float edgeRadius { get; set; }
        public void Reset() { points = new[] { new Vector2(-0.5f, 0), new Vector2(0.5f, 0) }; edgeRadius = 0; offset = Vector2.zero; }
        public bool SetPoints(List<Vector2> list) { points = list.ToArray(); return true; }
        internal override Vector2[] __LocalPoly() { return points; }
        internal override bool __Closed { get { return false; } }
    }
    /// <summary>
    /// This stub gives CompositeCollider2D no geometry. __Shape returns null for it, so it never
    /// collides, triggers or appears in queries. In Unity it takes on the merged shapes of the
    /// colliders that feed into it.
    /// </summary>
    public class CompositeCollider2D : Collider2D
    {
    }

    public struct ContactPoint2D
    {
        internal Collider2D __collider, __otherCollider;
        public Vector2 point { get; set; }
        public Vector2 normal { get; set; }
        public Vector2 relativeVelocity { get; set; }
    }

    public class Collision2D
    {
        internal Collider2D __collider, __other;
        internal ContactPoint2D[] __contacts;
        public Rigidbody2D rigidbody { get { return __collider.attachedRigidbody; } }
        public GameObject gameObject { get { var rb = rigidbody; return rb != null ? rb.gameObject : __collider.gameObject; } }
        public Transform transform { get { var rb = rigidbody; return rb != null ? rb.transform : __collider.transform; } }
        public Vector2 relativeVelocity { get; internal set; }
    }

    public struct RaycastHit2D
    {
        internal Collider2D __collider;
        public Vector2 point { get; set; }
        public Vector2 normal { get; set; }
        public Vector2 centroid { get; set; }
        public float distance { get; set; }
        public float fraction { get; set; }
        public Collider2D collider { get { return __collider; } }
        public Rigidbody2D rigidbody { get { return __collider == null ? null : __collider.attachedRigidbody; } }
        public Transform transform { get { var rb = rigidbody; return rb != null ? rb.transform : __collider != null ? __collider.transform : null; } }
        public static implicit operator bool(RaycastHit2D hit) { return hit.__collider != null; }
    }

    public struct ContactFilter2D
    {
        public bool useTriggers, useLayerMask;
        public LayerMask layerMask;
        public bool IsFilteringTrigger(Collider2D collider) { return !useTriggers && collider.isTrigger; }
        public bool IsFilteringLayerMask(GameObject obj) { return useLayerMask && ((1 << obj.layer) & layerMask) == 0; }
        internal bool __Accept(Collider2D c) { return !IsFilteringTrigger(c) && !IsFilteringLayerMask(c.gameObject); }
    }

    public static class Physics2D
    {
        public const int DefaultRaycastLayers = -5;
        public const int AllLayers = -1;
        /// <summary>
        /// Gravity starts at zero here, and __Reset sets it back to zero, unlike Unity, whose
        /// default 2D gravity is (0, -9.81). Dynamic bodies only fall once a caller sets this
        /// property.
        /// </summary>
        public static Vector2 gravity { get; set; } = Vector2.zero;
        public static bool queriesHitTriggers { get; set; } = true;
        public static bool queriesStartInColliders { get; set; } = true;
        static readonly int[] ignoreMask = new int[32];
        static readonly HashSet<long> ignorePairs = new HashSet<long>();
        static Dictionary<long, Pair> prevPairs = new Dictionary<long, Pair>();
        internal static readonly Dictionary<Collider2D, HashSet<Collider2D>> __touching = new Dictionary<Collider2D, HashSet<Collider2D>>();
        class Pair { public Collider2D a, b; public bool trigger; }

        internal static void __Reset()
        {
            Array.Clear(ignoreMask, 0, 32); ignorePairs.Clear(); prevPairs.Clear(); __touching.Clear();
            gravity = Vector2.zero; queriesHitTriggers = true; queriesStartInColliders = true;
        }
        internal static void __Forget(Collider2D c) { __touching.Remove(c); }
        // a collider switched off, deactivated or destroyed ends its contacts there and then (Exit2D now, a new Enter2D on the next step)
        internal static void __Exit(Collider2D c)
        {
            __touching.Remove(c);
            foreach (var kv in prevPairs.Where(kv => kv.Value.a == c || kv.Value.b == c).ToArray()) { prevPairs.Remove(kv.Key); Notify(kv.Value, "Exit2D"); }
        }

        public static void IgnoreLayerCollision(int layer1, int layer2, bool ignore)
        {
            if (layer1 < 0 || layer1 > 31 || layer2 < 0 || layer2 > 31) throw new ArgumentOutOfRangeException("layer");
            if (ignore) { ignoreMask[layer1] |= 1 << layer2; ignoreMask[layer2] |= 1 << layer1; }
            else { ignoreMask[layer1] &= ~(1 << layer2); ignoreMask[layer2] &= ~(1 << layer1); }
        }
        public static bool GetIgnoreLayerCollision(int layer1, int layer2) { return (ignoreMask[layer1] & (1 << layer2)) != 0; }
        static long Key(Collider2D a, Collider2D b) { int x = a.GetInstanceID(), y = b.GetInstanceID(); if (x > y) { var t = x; x = y; y = t; } return ((long)x << 32) | (uint)y; }

        // ---- geometry ----
        internal class Shape
        {
            public Collider2D col; public bool circle, closed; public Vector2 c; public float r; public Vector2[] pts;
            public float minX, minY, maxX, maxY;
            public bool Contains(Vector2 p)
            {
                if (circle) return (p - c).sqrMagnitude <= r * r;
                if (!closed) return SegDist(p) <= r + 1e-4f;
                return InPoly(pts, p) || (r > 0 && SegDist(p) <= r);
            }
            public float SegDist(Vector2 p)
            {
                float best = float.MaxValue; int n = pts.Length;
                for (int i = 0; i < (closed ? n : n - 1); i++) best = Math.Min(best, (ClosestOnSeg(pts[i], pts[(i + 1) % n], p) - p).magnitude);
                return best;
            }
            public Vector2 Closest(Vector2 p)
            {
                if (Contains(p)) return p;
                if (circle) return c + (p - c).normalized * r;
                Vector2 best = pts[0]; float bd = float.MaxValue; int n = pts.Length;
                for (int i = 0; i < (closed ? n : n - 1); i++) { var q = ClosestOnSeg(pts[i], pts[(i + 1) % n], p); float d = (q - p).sqrMagnitude; if (d < bd) { bd = d; best = q; } }
                return best;
            }
            public Vector2 Center { get { return circle ? c : new Vector2((minX + maxX) / 2, (minY + maxY) / 2); } }
        }
        static Vector2 ClosestOnSeg(Vector2 a, Vector2 b, Vector2 p)
        {
            var ab = b - a; float l = ab.sqrMagnitude;
            if (l < 1e-12f) return a;
            float t = Math.Max(0, Math.Min(1, Vector2.Dot(p - a, ab) / l));
            return a + ab * t;
        }
        static bool InPoly(Vector2[] poly, Vector2 p)
        {
            bool inside = false;
            for (int i = 0, j = poly.Length - 1; i < poly.Length; j = i++)
                if ((poly[i].y > p.y) != (poly[j].y > p.y) && p.x < (poly[j].x - poly[i].x) * (p.y - poly[i].y) / (poly[j].y - poly[i].y) + poly[i].x) inside = !inside;
            return inside;
        }
        static bool SegSeg(Vector2 p1, Vector2 p2, Vector2 p3, Vector2 p4)
        {
            float d1 = Cross(p4 - p3, p1 - p3), d2 = Cross(p4 - p3, p2 - p3), d3 = Cross(p2 - p1, p3 - p1), d4 = Cross(p2 - p1, p4 - p1);
            if (((d1 > 0 && d2 < 0) || (d1 < 0 && d2 > 0)) && ((d3 > 0 && d4 < 0) || (d3 < 0 && d4 > 0))) return true;
            return false;
        }
        static float Cross(Vector2 a, Vector2 b) { return a.x * b.y - a.y * b.x; }

        internal static Shape __Shape(Collider2D col)
        {
            if (col is CompositeCollider2D || col.__go == null) return null;
            var s = new Shape { col = col, closed = col.__Closed };
            if (col is CircleCollider2D cc)
            {
                s.circle = true; s.c = col.__Center; s.r = cc.radius * col.__ScaleMax;
                s.minX = s.c.x - s.r; s.maxX = s.c.x + s.r; s.minY = s.c.y - s.r; s.maxY = s.c.y + s.r;
                return s;
            }
            var local = col.__LocalPoly();
            if (local == null || local.Length == 0) return null;
            var t = col.transform; var off = col.offset;
            s.pts = new Vector2[local.Length];
            for (int i = 0; i < local.Length; i++) { var w = t.TransformPoint(new Vector3(local[i].x + off.x, local[i].y + off.y, 0)); s.pts[i] = new Vector2(w.x, w.y); }
            if (col is EdgeCollider2D ec) s.r = ec.edgeRadius * col.__ScaleMax;
            if (col is BoxCollider2D bc) s.r = bc.edgeRadius * col.__ScaleMax;
            s.minX = s.pts.Min(p => p.x) - s.r; s.maxX = s.pts.Max(p => p.x) + s.r; s.minY = s.pts.Min(p => p.y) - s.r; s.maxY = s.pts.Max(p => p.y) + s.r;
            return s;
        }
        static bool Overlap(Shape a, Shape b)
        {
            if (a.maxX < b.minX || b.maxX < a.minX || a.maxY < b.minY || b.maxY < a.minY) return false;
            if (a.circle && b.circle) return (a.c - b.c).sqrMagnitude <= (a.r + b.r) * (a.r + b.r);
            if (a.circle || b.circle)
            {
                var ci = a.circle ? a : b; var po = a.circle ? b : a;
                if (po.closed && InPoly(po.pts, ci.c)) return true;
                return po.SegDist(ci.c) <= ci.r + po.r;
            }
            int na = a.pts.Length, nb = b.pts.Length;
            for (int i = 0; i < (a.closed ? na : na - 1); i++)
                for (int j = 0; j < (b.closed ? nb : nb - 1); j++)
                    if (SegSeg(a.pts[i], a.pts[(i + 1) % na], b.pts[j], b.pts[(j + 1) % nb])) return true;
            if (b.closed && InPoly(b.pts, a.pts[0])) return true;
            if (a.closed && InPoly(a.pts, b.pts[0])) return true;
            if (a.r > 0 || b.r > 0)
            {
                foreach (var p in a.pts) if (b.SegDist(p) <= a.r + b.r) return true;
                foreach (var p in b.pts) if (a.SegDist(p) <= a.r + b.r) return true;
            }
            return false;
        }
        static bool Live(Collider2D c) { return !c.__destroyed && c.__enabled && c.__go.__live && !(c.attachedRigidbody is Rigidbody2D rb && !rb.simulated); }
        static IEnumerable<Shape> Candidates(int layerMask, Collider2D except = null)
        {
            foreach (var c in UnityHost.__colliders.ToArray())
            {
                if (c == except || !Live(c) || ((1 << c.__go.layer) & layerMask) == 0) continue;
                if (c.isTrigger && !queriesHitTriggers) continue;
                var s = __Shape(c);
                if (s != null) yield return s;
            }
        }

        // ---- simulation and messages ----
        internal static void __Simulate(float dt)
        {
            foreach (var rb in UnityHost.__bodies.ToArray()) if (!rb.__destroyed) rb.__Integrate(dt);
            var shapes = new List<Shape>();
            var bodies = new Dictionary<Collider2D, Rigidbody2D>();
            foreach (var c in UnityHost.__colliders.ToArray())
            {
                if (c.__destroyed || !c.__enabled || !c.__go.__live) continue;
                var rb = c.attachedRigidbody;
                if (rb != null && !rb.simulated) continue;
                var s = __Shape(c);
                if (s == null) continue;
                bodies[c] = rb; shapes.Add(s);
            }
            shapes.Sort((x, y) => x.minX.CompareTo(y.minX));
            var now = new Dictionary<long, Pair>();
            for (int i = 0; i < shapes.Count; i++)
            {
                var a = shapes[i];
                for (int j = i + 1; j < shapes.Count && shapes[j].minX <= a.maxX; j++)
                {
                    var b = shapes[j];
                    var ra = bodies[a.col]; var rbb = bodies[b.col];
                    if ((ra == null || ra.bodyType == RigidbodyType2D.Static) && (rbb == null || rbb.bodyType == RigidbodyType2D.Static)) continue;
                    if (ra != null && ra == rbb) continue;
                    if (GetIgnoreLayerCollision(a.col.__go.layer, b.col.__go.layer)) continue;
                    long key = Key(a.col, b.col);
                    if (ignorePairs.Contains(key)) continue;
                    bool trigger = a.col.isTrigger || b.col.isTrigger;
                    if (!trigger)
                    {
                        bool da = ra != null && (ra.bodyType == RigidbodyType2D.Dynamic || ra.useFullKinematicContacts);
                        bool db = rbb != null && (rbb.bodyType == RigidbodyType2D.Dynamic || rbb.useFullKinematicContacts);
                        if (!da && !db) continue;
                    }
                    if (!Overlap(a, b)) continue;
                    now[key] = new Pair { a = a.col, b = b.col, trigger = trigger };
                    if (!trigger) Separate(a, b, ra, rbb);
                }
            }
            __touching.Clear();
            foreach (var p in now.Values)
            {
                Touch(p.a, p.b); Touch(p.b, p.a);
            }
            var prev = prevPairs; prevPairs = now;
            foreach (var kv in now.ToArray())
            {
                if (!prevPairs.ContainsKey(kv.Key)) continue;   // ended meanwhile by a message (a collider switched off)
                bool stay = prev.TryGetValue(kv.Key, out var old) && old.trigger == kv.Value.trigger;
                Notify(kv.Value, stay ? "Stay2D" : "Enter2D");
            }
            foreach (var kv in prev) if (!now.ContainsKey(kv.Key)) Notify(kv.Value, "Exit2D");
        }
        static void Touch(Collider2D a, Collider2D b) { if (!__touching.TryGetValue(a, out var s)) __touching[a] = s = new HashSet<Collider2D>(); s.Add(b); }
        /// <summary>
        /// Contacts are resolved only by pushing dynamic bodies apart and removing velocity that
        /// points into the contact. There is no mass ratio, bounce or friction, unlike Unity's
        /// solver. The push runs along the line between two circle centres, or else along the axis
        /// of the smaller bounding-box overlap. Two dynamic bodies each move half the depth: for
        /// example, boxes overlapping 0.2 on x and 0.5 on y are each pushed 0.1 apart along x.
        /// </summary>
        static void Separate(Shape a, Shape b, Rigidbody2D ra, Rigidbody2D rb)
        {
            bool ma = ra != null && ra.bodyType == RigidbodyType2D.Dynamic, mb = rb != null && rb.bodyType == RigidbodyType2D.Dynamic;
            if (!ma && !mb) return;
            Vector2 n; float depth;
            if (a.circle && b.circle) { var d = b.c - a.c; float m = d.magnitude; n = m > 1e-6f ? d / m : Vector2.up; depth = a.r + b.r - m; }
            else
            {
                float ox = Math.Min(a.maxX, b.maxX) - Math.Max(a.minX, b.minX), oy = Math.Min(a.maxY, b.maxY) - Math.Max(a.minY, b.minY);
                var ca = a.Center; var cb = b.Center;
                if (ox < oy) { n = new Vector2(cb.x >= ca.x ? 1 : -1, 0); depth = ox; } else { n = new Vector2(0, cb.y >= ca.y ? 1 : -1); depth = oy; }
            }
            if (depth <= 0) return;
            float sa = ma && mb ? 0.5f : ma ? 1f : 0f, sb = ma && mb ? 0.5f : mb ? 1f : 0f;
            if (sa > 0) { ra.position -= n * depth * sa; float vn = Vector2.Dot(ra.velocity, n); if (vn > 0) ra.velocity -= n * vn; }
            if (sb > 0) { rb.position += n * depth * sb; float vn = Vector2.Dot(rb.velocity, n); if (vn < 0) rb.velocity -= n * vn; }
        }
        static void Notify(Pair p, string suffix)
        {
            if (p.trigger)
            {
                Send(p.a, "OnTrigger" + suffix, p.b);
                Send(p.b, "OnTrigger" + suffix, p.a);
            }
            else
            {
                Send(p.a, "OnCollision" + suffix, MakeCollision(p.b, p.a));
                Send(p.b, "OnCollision" + suffix, MakeCollision(p.a, p.b));
            }
        }
        static Collision2D MakeCollision(Collider2D other, Collider2D self)
        {
            var sa = __Shape(self); var sb = __Shape(other);
            Vector2 pt = sb != null && sa != null ? sb.Closest(sa.Center) : (Vector2)self.transform.position;
            Vector2 n = sa != null ? (sa.Center - pt) : Vector2.up;
            n = n.sqrMagnitude > 1e-10f ? n.normalized : Vector2.up;
            var ro = other.__destroyed ? null : other.attachedRigidbody; var rs = self.__destroyed ? null : self.attachedRigidbody;
            var rel = (ro != null ? ro.velocity : Vector2.zero) - (rs != null ? rs.velocity : Vector2.zero);
            return new Collision2D { __collider = other, __other = self, relativeVelocity = rel, __contacts = new[] { new ContactPoint2D { __collider = other, __otherCollider = self, point = pt, normal = n, relativeVelocity = rel } } };
        }
        static void Send(Collider2D self, string msg, object arg)
        {
            if (self.__destroyed || self.__go == null || !self.__go.__live) return;
            var targets = new List<GameObject> { self.__go };
            var rb = self.attachedRigidbody;
            if (rb != null && rb.__go != self.__go) targets.Add(rb.__go);
            foreach (var g in targets)
                foreach (var c in g.__components.ToArray())
                    if (c is MonoBehaviour mb && !mb.__destroyed && mb.__awoken && g.__live) UnityHost.SendMsg(mb, msg, arg);
        }

        // ---- queries ----
        static Collider2D[] Query(Func<Shape, bool> test, int layerMask) { return Candidates(layerMask).Where(test).Select(s => s.col).ToArray(); }
        static Shape CircleShape(Vector2 p, float r) { return new Shape { circle = true, c = p, r = r, minX = p.x - r, maxX = p.x + r, minY = p.y - r, maxY = p.y + r, closed = true }; }
        static Shape BoxShape(Vector2 p, Vector2 size, float angle)
        {
            var q = Quaternion.Euler(0, 0, angle); float x = size.x / 2, y = size.y / 2;
            var pts = new[] { new Vector2(-x, -y), new Vector2(-x, y), new Vector2(x, y), new Vector2(x, -y) }.Select(v => { var w = q * new Vector3(v.x, v.y, 0); return new Vector2(w.x + p.x, w.y + p.y); }).ToArray();
            return new Shape { pts = pts, closed = true, minX = pts.Min(v => v.x), maxX = pts.Max(v => v.x), minY = pts.Min(v => v.y), maxY = pts.Max(v => v.y) };
        }
        public static Collider2D OverlapCircle(Vector2 point, float radius, int layerMask) { return OverlapCircleAll(point, radius, layerMask).FirstOrDefault(); }
        public static Collider2D[] OverlapCircleAll(Vector2 point, float radius) { return OverlapCircleAll(point, radius, DefaultRaycastLayers); }
        public static Collider2D[] OverlapCircleAll(Vector2 point, float radius, int layerMask) { var s = CircleShape(point, radius); return Query(x => Overlap(s, x), layerMask); }
        public static int OverlapCollider(Collider2D collider, ContactFilter2D filter, List<Collider2D> results)
        {
            results.Clear();
            var s = __Shape(collider);
            if (s == null) return 0;
            var rb = collider.attachedRigidbody;
            foreach (var c in Candidates(AllLayers, collider))
                if (filter.__Accept(c.col) && (rb == null || c.col.attachedRigidbody != rb) && Overlap(s, c)) results.Add(c.col);
            return results.Count;
        }
        static int Fill(Collider2D[] found, ContactFilter2D filter, IList<Collider2D> results)
        {
            var f = found.Where(filter.__Accept).ToArray();
            if (results is List<Collider2D> l) { l.Clear(); l.AddRange(f); return f.Length; }
            return Copy(f, (Collider2D[])results);
        }
        static int Copy<T>(T[] src, T[] dst) { int n = Math.Min(src.Length, dst.Length); Array.Copy(src, dst, n); return n; }

        // raycasts
        internal static List<RaycastHit2D> __RaycastAll(Vector2 origin, Vector2 direction, float distance, int layerMask, Collider2D except = null)
        {
            var hits = new List<RaycastHit2D>();
            if (direction.sqrMagnitude < 1e-12f) return hits;
            var d = direction.normalized;
            if (float.IsInfinity(distance) || distance > 1e6f) distance = 1e6f;
            foreach (var s in Candidates(layerMask, except))
            {
                float t; Vector2 n;
                if (s.Contains(origin)) { if (!queriesStartInColliders) continue; t = 0; n = -d; }
                else if (!RayShape(s, origin, d, distance, out t, out n)) continue;
                hits.Add(new RaycastHit2D { __collider = s.col, point = origin + d * t, normal = n, distance = t, fraction = distance > 0 ? t / distance : 0, centroid = origin + d * t });
            }
            hits.Sort((x, y) => x.distance.CompareTo(y.distance));
            return hits;
        }
        static bool RayShape(Shape s, Vector2 o, Vector2 d, float max, out float t, out Vector2 n)
        {
            t = float.MaxValue; n = Vector2.zero;
            if (s.circle)
            {
                var m = o - s.c; float b = Vector2.Dot(m, d), c = m.sqrMagnitude - s.r * s.r;
                float disc = b * b - c;
                if (disc < 0) return false;
                float tt = -b - (float)Math.Sqrt(disc);
                if (tt < 0 || tt > max) return false;
                t = tt; n = (o + d * t - s.c).normalized; return true;
            }
            int cnt = s.pts.Length;
            for (int i = 0; i < (s.closed ? cnt : cnt - 1); i++)
            {
                var a = s.pts[i]; var b = s.pts[(i + 1) % cnt]; var e = b - a;
                float den = Cross(d, e);
                if (Math.Abs(den) < 1e-12f) continue;
                float tt = Cross(a - o, e) / den, u = Cross(a - o, d) / den;
                if (tt < 0 || tt > max || u < 0 || u > 1 || tt >= t) continue;
                t = tt; n = new Vector2(-e.y, e.x).normalized; if (Vector2.Dot(n, d) > 0) n = -n;
            }
            return t <= max;
        }
        public static RaycastHit2D Raycast(Vector2 origin, Vector2 direction) { return Raycast(origin, direction, float.PositiveInfinity, DefaultRaycastLayers); }
        public static RaycastHit2D Raycast(Vector2 origin, Vector2 direction, float distance) { return Raycast(origin, direction, distance, DefaultRaycastLayers); }
        public static RaycastHit2D Raycast(Vector2 origin, Vector2 direction, float distance, int layerMask) { var h = __RaycastAll(origin, direction, distance, layerMask); return h.Count > 0 ? h[0] : new RaycastHit2D(); }
        /// <summary>
        /// minDepth and maxDepth are ignored here. Unity only reports colliders whose Z position
        /// lies within that range.
        /// </summary>
        public static RaycastHit2D Raycast(Vector2 origin, Vector2 direction, float distance, int layerMask, float minDepth, float maxDepth = float.PositiveInfinity) { return Raycast(origin, direction, distance, layerMask); }
        public static int Raycast(Vector2 origin, Vector2 direction, ContactFilter2D filter, RaycastHit2D[] results, float distance = float.PositiveInfinity) { return Copy(__RaycastAll(origin, direction, distance, AllLayers).Where(h => filter.__Accept(h.collider)).ToArray(), results); }
        public static int Raycast(Vector2 origin, Vector2 direction, ContactFilter2D filter, List<RaycastHit2D> results, float distance = float.PositiveInfinity) { results.Clear(); results.AddRange(__RaycastAll(origin, direction, distance, AllLayers).Where(h => filter.__Accept(h.collider))); return results.Count; }
        public static RaycastHit2D[] RaycastAll(Vector2 origin, Vector2 direction, float distance = float.PositiveInfinity, int layerMask = DefaultRaycastLayers) { return __RaycastAll(origin, direction, distance, layerMask).ToArray(); }
        public static int RaycastNonAlloc(Vector2 origin, Vector2 direction, RaycastHit2D[] results, float distance = float.PositiveInfinity, int layerMask = DefaultRaycastLayers) { return Copy(RaycastAll(origin, direction, distance, layerMask), results); }

        /// <summary>
        /// Casts here step the shape along the path and report the first step where it overlaps
        /// each collider. Each step is half the circle's radius or half the box's smaller side, and
        /// never less than 0.02. So the reported distance and point are only as precise as one
        /// step, and paths beyond 1000 units are cut off there. Unity computes the exact point of
        /// impact.
        /// </summary>
        static List<RaycastHit2D> Sweep(Func<Vector2, Shape> make, Vector2 origin, Vector2 direction, float distance, int layerMask, float step)
        {
            var hits = new List<RaycastHit2D>();
            var d = direction.sqrMagnitude > 1e-12f ? direction.normalized : Vector2.zero;
            if (float.IsInfinity(distance) || distance > 1000f) distance = 1000f;
            step = Math.Max(0.02f, step);
            foreach (var s in Candidates(layerMask).ToList())
            {
                for (float t = 0; ; t = Math.Min(distance, t + step))
                {
                    var p = origin + d * t;
                    if (Overlap(make(p), s))
                    {
                        var pt = s.Closest(p);
                        var n = (p - pt).sqrMagnitude > 1e-10f ? (p - pt).normalized : -d;
                        hits.Add(new RaycastHit2D { __collider = s.col, point = pt, normal = n, distance = t, fraction = distance > 0 ? t / distance : 0, centroid = p });
                        break;
                    }
                    if (t >= distance || d == Vector2.zero) break;
                }
            }
            hits.Sort((x, y) => x.distance.CompareTo(y.distance));
            return hits;
        }
        public static RaycastHit2D CircleCast(Vector2 origin, float radius, Vector2 direction, float distance = float.PositiveInfinity, int layerMask = DefaultRaycastLayers) { var h = CircleCastAll(origin, radius, direction, distance, layerMask); return h.Length > 0 ? h[0] : new RaycastHit2D(); }
        public static RaycastHit2D[] CircleCastAll(Vector2 origin, float radius, Vector2 direction, float distance = float.PositiveInfinity, int layerMask = DefaultRaycastLayers) { return Sweep(p => CircleShape(p, radius), origin, direction, distance, layerMask, radius * 0.5f).ToArray(); }
        public static RaycastHit2D BoxCast(Vector2 origin, Vector2 size, float angle, Vector2 direction, float distance = float.PositiveInfinity, int layerMask = DefaultRaycastLayers) { var h = BoxCastAll(origin, size, angle, direction, distance, layerMask); return h.Length > 0 ? h[0] : new RaycastHit2D(); }
        public static RaycastHit2D[] BoxCastAll(Vector2 origin, Vector2 size, float angle, Vector2 direction, float distance = float.PositiveInfinity, int layerMask = DefaultRaycastLayers) { return Sweep(p => BoxShape(p, size, angle), origin, direction, distance, layerMask, Math.Min(size.x, size.y) * 0.5f).ToArray(); }
    }
}

namespace UnityEngine.Tilemaps
{
}
