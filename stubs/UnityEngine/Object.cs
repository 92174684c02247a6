// Stand-in for the Unity engine: UnityEngine.Object with Unity's null semantics (a destroyed
// object compares equal to null and is false as a bool), Instantiate, Destroy, DontDestroyOnLoad
// and FindObjectOfType(s).
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Object
    {
        [NonSerialized] internal bool m_Destroyed;
        [NonSerialized] internal string m_Name;
        [NonSerialized] int m_InstanceID;
        static int s_NextInstanceID;

        public Object()
        {
            m_InstanceID = ++s_NextInstanceID;
            Registry.Track(this);
        }

        public virtual string name
        {
            get { return m_Name ?? string.Empty; }
            set { m_Name = value; }
        }

        public int GetInstanceID() { return m_InstanceID; }

        /// <summary> A field-by-field copy of a non-scene object (material, asset), with its own identity. </summary>
        internal Object CloneAsset()
        {
            Object o = (Object)MemberwiseClone();
            o.m_InstanceID = ++s_NextInstanceID;
            Registry.Track(o);
            return o;
        }

        static bool IsNull(Object o) { return ReferenceEquals(o, null) || o.m_Destroyed; }

        public static bool operator ==(Object a, Object b)
        {
            bool an = IsNull(a), bn = IsNull(b);
            if (an || bn) return an && bn;
            return ReferenceEquals(a, b);
        }

        public static bool operator !=(Object a, Object b) { return !(a == b); }

        public static implicit operator bool(Object o) { return !IsNull(o); }

        public override bool Equals(object other)
        {
            Object o = other as Object;
            if (o == null && other != null && !(other is Object)) return false;
            return this == o;
        }

        public override int GetHashCode() { return m_InstanceID; }

        public override string ToString() { return IsNull(this) ? "null" : name + " (" + GetType().FullName + ")"; }

        // ---- Instantiate ----

        public static Object Instantiate(Object original) { return Cloner.Clone(original, null, false, Vector3.zero, Quaternion.identity); }
        public static Object Instantiate(Object original, Transform parent) { return Cloner.Clone(original, parent, false, Vector3.zero, Quaternion.identity); }
        public static Object Instantiate(Object original, Vector3 position, Quaternion rotation) { return Cloner.Clone(original, null, true, position, rotation); }
        public static Object Instantiate(Object original, Vector3 position, Quaternion rotation, Transform parent) { return Cloner.Clone(original, parent, true, position, rotation); }
        public static T Instantiate<T>(T original) where T : Object { return (T)Cloner.Clone(original, null, false, Vector3.zero, Quaternion.identity); }
        public static T Instantiate<T>(T original, Transform parent) where T : Object { return (T)Cloner.Clone(original, parent, false, Vector3.zero, Quaternion.identity); }
        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object { return (T)Cloner.Clone(original, null, true, position, rotation); }
        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation, Transform parent) where T : Object { return (T)Cloner.Clone(original, parent, true, position, rotation); }

        // ---- Destroy ----

        /// <summary> Destroys at the end of the current frame (after the delay, if one is given). </summary>
        public static void Destroy(Object obj) { Destroy(obj, 0f); }

        public static void Destroy(Object obj, float t)
        {
            if (IsNull(obj)) return;
            EngineLoop.QueueDestroy(obj, t);
        }

        [Obsolete("use Object.Destroy instead.")]
        public static void DestroyObject(Object obj) { Destroy(obj, 0f); }

        [Obsolete("use Object.Destroy instead.")]
        public static void DestroyObject(Object obj, float t) { Destroy(obj, t); }

        /// <summary> Moves the object's root into the kept set, out of reach of single scene loads. </summary>
        public static void DontDestroyOnLoad(Object target)
        {
            GameObject go = target as GameObject;
            if (go == null && target is Component) go = ((Component)target).gameObject;
            if (go == null) return;
            // Unity applies this only to root GameObjects and to components on them, and logs a
            // warning for a child. This stub instead moves the child's whole root hierarchy into
            // the kept scene.
            go.transform.root.gameObject.m_Scene = SceneManagement.SceneManager.s_DontDestroyScene;
        }

        // ---- Find ----

        public static T FindObjectOfType<T>() where T : Object { return (T)FindObjectOfType(typeof(T)); }

        public static Object FindObjectOfType(Type type)
        {
            foreach (Object o in Registry.FindLive(type, true)) return o;
            return null;
        }

        public static T[] FindObjectsOfType<T>() where T : Object
        {
            List<T> list = new List<T>();
            foreach (Object o in Registry.FindLive(typeof(T), false)) list.Add((T)o);
            return list.ToArray();
        }

        public static Object[] FindObjectsOfType(Type type)
        {
            return new List<Object>(Registry.FindLive(type, false)).ToArray();
        }
    }

    /// <summary> A data asset; the game's databases derive from it. </summary>
    public class ScriptableObject : Object
    {
        public static T CreateInstance<T>() where T : ScriptableObject { return (T)CreateInstance(typeof(T)); }

        public static ScriptableObject CreateInstance(Type type)
        {
            ScriptableObject so = (ScriptableObject)Activator.CreateInstance(type, true);
            EngineLoop.CallMessage(so, "Awake", null, false);
            EngineLoop.CallMessage(so, "OnEnable", null, false);
            return so;
        }
    }

    /// <summary> Every live engine object: the loaded GameObjects (per scene) and, weakly, every other Object. </summary>
    internal static class Registry
    {
        internal static readonly List<GameObject> s_GameObjects = new List<GameObject>();
        static readonly List<WeakReference<Object>> s_All = new List<WeakReference<Object>>();
        static int s_AllCompactAt = 1024;

        internal static void Track(Object o)
        {
            if (o is GameObject || o is Component) return;
            s_All.Add(new WeakReference<Object>(o));
            if (s_All.Count >= s_AllCompactAt)
            {
                s_All.RemoveAll(w => { Object t; return !w.TryGetTarget(out t) || t.m_Destroyed; });
                s_AllCompactAt = Math.Max(1024, s_All.Count * 2);
            }
        }

        internal static void Add(GameObject go) { s_GameObjects.Add(go); }
        internal static void Remove(GameObject go) { s_GameObjects.Remove(go); }

        /// <summary> Enabled components (or GameObjects) of the given type on active objects. </summary>
        internal static IEnumerable<Object> FindLive(Type type, bool firstOnly)
        {
            GameObject[] gos = s_GameObjects.ToArray();
            bool wantGo = type.IsAssignableFrom(typeof(GameObject));
            foreach (GameObject go in gos)
            {
                if (go.m_Destroyed || !go.activeInHierarchy) continue;
                if (wantGo) { yield return go; if (firstOnly) yield break; continue; }
                foreach (Component c in go.m_Components.ToArray())
                {
                    if (c.m_Destroyed || !type.IsInstanceOfType(c)) continue;
                    Behaviour b = c as Behaviour;
                    if (b != null && !b.m_Enabled) continue;
                    yield return c;
                    if (firstOnly) yield break;
                }
            }
            if (!typeof(Component).IsAssignableFrom(type) && !wantGo)
            {
                foreach (Object o in AllOf(type)) { yield return o; if (firstOnly) yield break; }
            }
        }

        /// <summary> Every live object of the type, active or not, components and assets alike. </summary>
        internal static List<Object> AllOf(Type type)
        {
            List<Object> list = new List<Object>();
            foreach (GameObject go in s_GameObjects.ToArray())
            {
                if (go.m_Destroyed) continue;
                if (type.IsInstanceOfType(go)) list.Add(go);
                foreach (Component c in go.m_Components)
                    if (!c.m_Destroyed && type.IsInstanceOfType(c)) list.Add(c);
            }
            foreach (WeakReference<Object> w in s_All.ToArray())
            {
                Object o;
                if (w.TryGetTarget(out o) && !o.m_Destroyed && type.IsInstanceOfType(o)) list.Add(o);
            }
            return list;
        }

        internal static Object FindByInstanceID(int id)
        {
            foreach (Object o in AllOf(typeof(Object))) if (o.GetInstanceID() == id) return o;
            return null;
        }
    }
}
