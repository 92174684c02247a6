// Stand-in for the Unity engine: layers, colliders and physics queries. There is no physics world:
// Raycast, SphereCastAll and OverlapSphere test the enabled colliders of active objects (a box,
// a sphere, a capsule as its box, a mesh as its mesh bounds) against a layer mask; each fixed step
// the colliders that overlap send OnTrigger*/OnCollision* the way Unity decides (a trigger needs a
// Rigidbody on either side, a collision a non-kinematic one).
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public struct LayerMask
    {
        int m_Mask;

        /// <summary> The project's layers (the built-in ones and every layer the game names). </summary>
        static readonly string[] s_Names =
        {
            "Default", "TransparentFX", "Ignore Raycast", "", "Water", "UI", "", "",
            "Player", "Enemy", "Weapon", "Item", "WorldCollision", "FindObject", "OpenDoor",
        };

        public int value { get { return m_Mask; } set { m_Mask = value; } }

        public static implicit operator int(LayerMask mask) { return mask.m_Mask; }
        public static implicit operator LayerMask(int intVal) { LayerMask m; m.m_Mask = intVal; return m; }

        public static int NameToLayer(string layerName)
        {
            if (string.IsNullOrEmpty(layerName)) return -1;
            return Array.IndexOf(s_Names, layerName);
        }
    }

    public struct RaycastHit
    {
        internal Collider m_Collider;
        internal Vector3 m_Point;
        internal Vector3 m_Normal;
        internal float m_Distance;

        public Collider collider { get { return m_Collider; } }
        public Transform transform { get { return m_Collider == null ? null : m_Collider.transform; } }
        public Vector3 point { get { return m_Point; } set { m_Point = value; } }
        public Vector3 normal { get { return m_Normal; } set { m_Normal = value; } }
        public float distance { get { return m_Distance; } set { m_Distance = value; } }
    }

    public class Collision
    {
        internal Collider m_Collider;

        public Collider collider { get { return m_Collider; } }
        public GameObject gameObject { get { return m_Collider.gameObject; } }
        public Rigidbody rigidbody { get { return m_Collider.attachedRigidbody; } }
        public Transform transform { get { Rigidbody r = m_Collider.attachedRigidbody; return r != null ? r.transform : m_Collider.transform; } }
    }

    public class Collider : Component
    {
        [SerializeField] bool m_Enabled = true;
        [SerializeField] bool m_IsTrigger;

        internal static readonly List<Collider> s_All = new List<Collider>();

        public Collider() { s_All.Add(this); }
        internal override void OnEngineDestroy() { s_All.Remove(this); }

        public bool enabled { get { return m_Enabled; } set { m_Enabled = value; } }
        public bool isTrigger { get { return m_IsTrigger; } set { m_IsTrigger = value; } }

        /// <summary> The Rigidbody on this object or the nearest parent. </summary>
        public Rigidbody attachedRigidbody
        {
            get
            {
                for (Transform t = transform; t != null; t = t.m_Parent)
                {
                    Rigidbody r = t.m_GameObject.GetComponent<Rigidbody>();
                    if (r != null) return r;
                }
                return null;
            }
        }

        internal bool IsLive { get { return m_Enabled && !m_Destroyed && m_GameObject != null && m_GameObject.activeInHierarchy; } }

        /// <summary> The collider as a box in its transform's space (a sphere overrides the tests). </summary>
        internal virtual void LocalBox(out Vector3 center, out Vector3 size) { center = Vector3.zero; size = Vector3.one; }

        /// <summary> The world-space axis-aligned box around the collider. </summary>
        public virtual Bounds bounds
        {
            get
            {
                Vector3 c, s;
                LocalBox(out c, out s);
                Transform tr = transform;
                Vector3 h = s * 0.5f;
                Bounds b = new Bounds(tr.TransformPoint(c), Vector3.zero);
                for (int i = 0; i < 8; i++)
                    b.Encapsulate(tr.TransformPoint(c + new Vector3((i & 1) == 0 ? -h.x : h.x, (i & 2) == 0 ? -h.y : h.y, (i & 4) == 0 ? -h.z : h.z)));
                return b;
            }
        }

        /// <summary> Ray (grown by a sphere radius) against the collider; the ray must start outside unless allowInside. </summary>
        internal virtual bool Cast(Ray ray, float radius, bool allowInside, out float distance, out Vector3 normal)
        {
            Vector3 c, s;
            LocalBox(out c, out s);
            Transform tr = transform;
            Vector3 scale = tr.lossyScale;
            Vector3 o = tr.InverseTransformPoint(ray.origin);
            Vector3 d = tr.InverseTransformPoint(ray.origin + ray.direction) - o;
            Vector3 h = s * 0.5f + new Vector3(Grow(radius, scale.x), Grow(radius, scale.y), Grow(radius, scale.z));
            Vector3 min = c - h, max = c + h;
            float tEnter = float.NegativeInfinity, tExit = float.PositiveInfinity;
            int axis = -1;
            distance = 0f;
            normal = Vector3.zero;
            for (int i = 0; i < 3; i++)
            {
                if (Math.Abs(d[i]) < 1e-9f)
                {
                    if (o[i] < min[i] || o[i] > max[i]) return false;
                    continue;
                }
                float t1 = (min[i] - o[i]) / d[i], t2 = (max[i] - o[i]) / d[i];
                if (t1 > t2) { float tt = t1; t1 = t2; t2 = tt; }
                if (t1 > tEnter) { tEnter = t1; axis = i; }
                if (t2 < tExit) tExit = t2;
                if (tEnter > tExit) return false;
            }
            if (tExit < 0f) return false;
            if (tEnter < 0f || axis < 0)
            {
                if (!allowInside) return false;
                distance = 0f;
                normal = -ray.direction;
                return true;
            }
            distance = tEnter;
            Vector3 n = Vector3.zero;
            n[axis] = d[axis] > 0f ? -1f : 1f;
            normal = tr.TransformDirection(n).normalized;
            return true;
        }

        static float Grow(float radius, float scale) { return radius == 0f || scale == 0f ? 0f : radius / Math.Abs(scale); }

        internal virtual bool OverlapsSphere(Vector3 center, float radius)
        {
            Vector3 c, s;
            LocalBox(out c, out s);
            Transform tr = transform;
            Vector3 p = tr.InverseTransformPoint(center);
            Vector3 h = s * 0.5f;
            Vector3 q = new Vector3(Mathf.Clamp(p.x, c.x - h.x, c.x + h.x), Mathf.Clamp(p.y, c.y - h.y, c.y + h.y), Mathf.Clamp(p.z, c.z - h.z, c.z + h.z));
            return (tr.TransformPoint(q) - center).sqrMagnitude <= radius * radius;
        }
    }

    public class BoxCollider : Collider
    {
        [SerializeField] Vector3 m_Center;
        [SerializeField] Vector3 m_Size = Vector3.one;

        public Vector3 center { get { return m_Center; } set { m_Center = value; } }
        public Vector3 size { get { return m_Size; } set { m_Size = value; } }
        internal override void LocalBox(out Vector3 c, out Vector3 s) { c = m_Center; s = m_Size; }
    }

    public class SphereCollider : Collider
    {
        [SerializeField] Vector3 m_Center;
        [SerializeField] float m_Radius = 0.5f;

        public Vector3 center { get { return m_Center; } set { m_Center = value; } }
        public float radius { get { return m_Radius; } set { m_Radius = value; } }

        internal override void LocalBox(out Vector3 c, out Vector3 s) { c = m_Center; s = Vector3.one * (m_Radius * 2f); }

        float WorldRadius
        {
            get { Vector3 s = transform.lossyScale; return m_Radius * Math.Max(Math.Abs(s.x), Math.Max(Math.Abs(s.y), Math.Abs(s.z))); }
        }

        public override Bounds bounds { get { return new Bounds(transform.TransformPoint(m_Center), Vector3.one * (WorldRadius * 2f)); } }

        internal override bool Cast(Ray ray, float radius, bool allowInside, out float distance, out Vector3 normal)
        {
            Vector3 c = transform.TransformPoint(m_Center);
            float r = WorldRadius + radius;
            Vector3 oc = ray.origin - c;
            float b = Vector3.Dot(oc, ray.direction);
            float cc = oc.sqrMagnitude - r * r;
            distance = 0f;
            normal = Vector3.zero;
            if (cc <= 0f)
            {
                if (!allowInside) return false;
                normal = -ray.direction;
                return true;
            }
            float disc = b * b - cc;
            if (disc < 0f || b > 0f) return false;
            distance = -b - (float)Math.Sqrt(disc);
            normal = (ray.GetPoint(distance) - c).normalized;
            return true;
        }

        internal override bool OverlapsSphere(Vector3 center, float radius)
        {
            float r = WorldRadius + radius;
            return (transform.TransformPoint(m_Center) - center).sqrMagnitude <= r * r;
        }
    }

    public class CapsuleCollider : Collider
    {
        [SerializeField] Vector3 m_Center;
        [SerializeField] float m_Radius = 0.5f;
        [SerializeField] float m_Height = 2f;
        [SerializeField] int m_Direction = 1;

        public Vector3 center { get { return m_Center; } set { m_Center = value; } }
        public float radius { get { return m_Radius; } set { m_Radius = value; } }
        public float height { get { return m_Height; } set { m_Height = value; } }
        /// <summary> The long axis: 0 = X, 1 = Y, 2 = Z. </summary>
        public int direction { get { return m_Direction; } set { m_Direction = value; } }

        /// <summary>
        /// Unity tests the real capsule with rounded ends, but here casts, overlaps and contacts
        /// all use this box, so a ray or sphere passing near a box corner can hit here where Unity
        /// would miss.
        /// </summary>
        internal override void LocalBox(out Vector3 c, out Vector3 s)
        {
            c = m_Center;
            s = Vector3.one * (m_Radius * 2f);
            s[m_Direction] = Math.Max(m_Height, m_Radius * 2f);
        }
    }

    public class MeshCollider : Collider
    {
        [SerializeField] Mesh m_SharedMesh;

        public Mesh sharedMesh { get { return m_SharedMesh; } set { m_SharedMesh = value; } }

        /// <summary>
        /// Unity collides against the mesh's triangles, but here the collider is only the box of
        /// sharedMesh.bounds; with no mesh set it is a unit box, which still gets hit and
        /// overlapped.
        /// </summary>
        internal override void LocalBox(out Vector3 c, out Vector3 s)
        {
            if (m_SharedMesh != null) { c = m_SharedMesh.bounds.center; s = m_SharedMesh.bounds.size; }
            else { c = Vector3.zero; s = Vector3.one; }
        }
    }

    public enum ForceMode { Force = 0, Impulse = 1, VelocityChange = 2, Acceleration = 5 }

    public enum RigidbodyInterpolation { None = 0, Interpolate = 1, Extrapolate = 2 }

    [Flags]
    public enum RigidbodyConstraints
    {
        None = 0,
        FreezePositionX = 2, FreezePositionY = 4, FreezePositionZ = 8,
        FreezeRotationX = 16, FreezeRotationY = 32, FreezeRotationZ = 64,
        FreezePosition = 14, FreezeRotation = 112, FreezeAll = 126,
    }

    /// <summary> A body without a physics world: it keeps its velocity and the forces added to it, and does not move by itself. </summary>
    public class Rigidbody : Component
    {
        [SerializeField] float m_Mass = 1f;
        [SerializeField] bool m_UseGravity = true;
        [SerializeField] bool m_IsKinematic;
        [SerializeField] RigidbodyConstraints m_Constraints;
        [SerializeField] RigidbodyInterpolation m_Interpolation;
        [NonSerialized] Vector3 m_Velocity;

        public bool useGravity { get { return m_UseGravity; } set { m_UseGravity = value; } }
        public bool isKinematic { get { return m_IsKinematic; } set { m_IsKinematic = value; } }
        public RigidbodyConstraints constraints { get { return m_Constraints; } set { m_Constraints = value; } }
        public RigidbodyInterpolation interpolation { get { return m_Interpolation; } set { m_Interpolation = value; } }
        public Vector3 velocity { get { return m_Velocity; } set { m_Velocity = value; } }

        public void AddForce(Vector3 force) { AddForce(force, ForceMode.Force); }

        public void AddForce(Vector3 force, ForceMode mode)
        {
            if (m_IsKinematic) return;
            Vector3 dv;
            switch (mode)
            {
                case ForceMode.Impulse: dv = force / m_Mass; break;
                case ForceMode.VelocityChange: dv = force; break;
                case ForceMode.Acceleration: dv = force * Time.fixedDeltaTime; break;
                default: dv = force / m_Mass * Time.fixedDeltaTime; break;
            }
            if ((m_Constraints & RigidbodyConstraints.FreezePositionX) != 0) dv.x = 0f;
            if ((m_Constraints & RigidbodyConstraints.FreezePositionY) != 0) dv.y = 0f;
            if ((m_Constraints & RigidbodyConstraints.FreezePositionZ) != 0) dv.z = 0f;
            m_Velocity += dv;
        }

        /// <summary> A push away from the point, fading linearly to nothing at the radius (a radius of 0 does not fade). </summary>
        public void AddExplosionForce(float explosionForce, Vector3 explosionPosition, float explosionRadius, float upwardsModifier = 0f, ForceMode mode = ForceMode.Force)
        {
            Vector3 from = explosionPosition - Vector3.up * upwardsModifier;
            Vector3 d = transform.position - from;
            float dist = d.magnitude;
            if (explosionRadius > 0f && dist > explosionRadius) return;
            float scale = explosionRadius > 0f ? 1f - dist / explosionRadius : 1f;
            AddForce((dist > 1e-5f ? d / dist : Vector3.up) * (explosionForce * scale), mode);
        }
    }

    /// <summary>
    /// The class has no members, so nothing links two bodies the way a Unity joint does.
    /// </summary>
    public class CharacterJoint : Component { }

    public static class Physics
    {
        public const int DefaultRaycastLayers = -5;
        public const int AllLayers = -1;

        static bool InMask(Collider c, int mask) { return (mask & (1 << c.gameObject.layer)) != 0; }

        static bool Query(Collider c, int mask) { return c.IsLive && InMask(c, mask); }

        static List<RaycastHit> Cast(Ray ray, float radius, float maxDistance, int layerMask, bool allowInside)
        {
            List<RaycastHit> hits = new List<RaycastHit>();
            foreach (Collider c in Collider.s_All.ToArray())
            {
                if (!Query(c, layerMask)) continue;
                float d;
                Vector3 n;
                if (!c.Cast(ray, radius, allowInside, out d, out n) || d > maxDistance) continue;
                RaycastHit h = new RaycastHit();
                h.m_Collider = c;
                h.m_Distance = d;
                h.m_Normal = n;
                // For a sphere cast that starts inside a collider, Unity returns the zero vector
                // as the hit point, but this stub returns the ray's origin.
                h.m_Point = d == 0f && radius > 0f ? ray.origin : ray.GetPoint(d) - n * radius;
                hits.Add(h);
            }
            // Hits are sorted nearest first, an order Unity does not promise for SphereCastAll
            // results.
            hits.Sort((a, b) => a.m_Distance.CompareTo(b.m_Distance));
            return hits;
        }

        public static bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance = Mathf.Infinity, int layerMask = DefaultRaycastLayers)
        {
            List<RaycastHit> hits = Cast(ray, 0f, maxDistance, layerMask, false);
            hitInfo = hits.Count > 0 ? hits[0] : new RaycastHit();
            return hits.Count > 0;
        }

        public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance = Mathf.Infinity, int layerMask = DefaultRaycastLayers)
        {
            return Raycast(new Ray(origin, direction), out hitInfo, maxDistance, layerMask);
        }

        public static bool Raycast(Ray ray, float maxDistance = Mathf.Infinity, int layerMask = DefaultRaycastLayers)
        {
            RaycastHit h;
            return Raycast(ray, out h, maxDistance, layerMask);
        }

        public static bool Raycast(Vector3 origin, Vector3 direction, float maxDistance = Mathf.Infinity, int layerMask = DefaultRaycastLayers)
        {
            RaycastHit h;
            return Raycast(new Ray(origin, direction), out h, maxDistance, layerMask);
        }

        /// <summary> Colliders the swept sphere touches; those it starts in come back at distance 0. </summary>
        public static RaycastHit[] SphereCastAll(Vector3 origin, float radius, Vector3 direction, float maxDistance = Mathf.Infinity, int layerMask = DefaultRaycastLayers)
        {
            return Cast(new Ray(origin, direction), radius, maxDistance, layerMask, true).ToArray();
        }

        public static Collider[] OverlapSphere(Vector3 position, float radius, int layerMask = AllLayers)
        {
            List<Collider> list = new List<Collider>();
            foreach (Collider c in Collider.s_All.ToArray())
                if (Query(c, layerMask) && c.OverlapsSphere(position, radius)) list.Add(c);
            return list.ToArray();
        }

        // ---- contacts (each fixed step) ----

        sealed class Contact
        {
            internal Collider a, b;
            internal bool trigger;
        }

        static Dictionary<long, Contact> s_Contacts = new Dictionary<long, Contact>();
        static readonly Dictionary<Type, bool> s_Receives = new Dictionary<Type, bool>();

        static bool Receives(GameObject go)
        {
            foreach (Component c in go.m_Components)
            {
                if (!(c is MonoBehaviour)) continue;
                bool r;
                Type t = c.GetType();
                if (!s_Receives.TryGetValue(t, out r))
                {
                    r = false;
                    foreach (string m in new[] { "OnTriggerEnter", "OnTriggerStay", "OnTriggerExit", "OnCollisionEnter", "OnCollisionStay", "OnCollisionExit" })
                        if (EngineLoop.HasMethod(t, m)) r = true;
                    s_Receives[t] = r;
                }
                if (r) return true;
            }
            return false;
        }

        internal static void Step()
        {
            Collider[] all = Collider.s_All.ToArray();
            Dictionary<long, Contact> now = new Dictionary<long, Contact>();
            foreach (Collider a in all)
            {
                if (!a.IsLive) continue;
                Rigidbody ra = a.attachedRigidbody;
                if (!Receives(a.gameObject) && (ra == null || !Receives(ra.gameObject))) continue;
                Bounds ba = a.bounds;
                foreach (Collider b in all)
                {
                    if (b == a || !b.IsLive) continue;
                    Rigidbody rb = b.attachedRigidbody;
                    if (ra != null && ra == rb) continue;
                    bool trigger = a.isTrigger || b.isTrigger;
                    if (trigger ? (ra == null && rb == null) : !((ra != null && !ra.isKinematic) || (rb != null && !rb.isKinematic))) continue;
                    // Unity tests the colliders' real shapes, but here a pair touches as soon as
                    // their world axis-aligned boxes meet. A rotated box or a sphere can therefore
                    // get Enter and Stay messages earlier than in Unity.
                    if (!ba.Intersects(b.bounds)) continue;
                    int ia = a.GetInstanceID(), ib = b.GetInstanceID();
                    long key = ia < ib ? ((long)ia << 32) ^ (uint)ib : ((long)ib << 32) ^ (uint)ia;
                    if (!now.ContainsKey(key)) now[key] = new Contact { a = a, b = b, trigger = trigger };
                }
            }
            Dictionary<long, Contact> before = s_Contacts;
            s_Contacts = now;
            foreach (KeyValuePair<long, Contact> kv in now)
                Send(kv.Value, before.ContainsKey(kv.Key) ? "Stay" : "Enter");
            foreach (KeyValuePair<long, Contact> kv in before)
                if (!now.ContainsKey(kv.Key) && kv.Value.a != null && kv.Value.b != null) Send(kv.Value, "Exit");
        }

        static void Send(Contact c, string phase)
        {
            string name = (c.trigger ? "OnTrigger" : "OnCollision") + phase;
            SendTo(c.a, c.b, name, c.trigger);
            SendTo(c.b, c.a, name, c.trigger);
        }

        static void SendTo(Collider self, Collider other, string message, bool trigger)
        {
            object arg;
            if (trigger) arg = other;
            else
            {
                arg = new Collision { m_Collider = other };
            }
            GameObject go = self.gameObject;
            Rigidbody body = self.attachedRigidbody;
            Deliver(go, message, arg);
            if (body != null && body.gameObject != go) Deliver(body.gameObject, message, arg);
        }

        static void Deliver(GameObject go, string message, object arg)
        {
            if (go == null || !go.activeInHierarchy) return;
            foreach (Component c in go.m_Components.ToArray())
                if (c is MonoBehaviour && !c.m_Destroyed) EngineLoop.CallMessage((MonoBehaviour)c, message, arg, true);
        }
    }
}
