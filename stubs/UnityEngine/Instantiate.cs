// Stand-in for the Unity engine: Object.Instantiate. A GameObject is cloned with its children and
// components; the serialized fields (public or [SerializeField], not [NonSerialized]) are copied
// as Unity's serializer would: references to objects inside the cloned hierarchy point at their
// clones, other engine objects are shared, arrays and lists and [Serializable] classes are copied,
// and values Unity does not serialize keep the clone's own initial value. An Animator's copy
// shares the host-given animation events and default state, as it would share its controller.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    internal static class Cloner
    {
        const int MaxDepth = 10;

        internal static Object Clone(Object original, Transform parent, bool setPose, Vector3 position, Quaternion rotation)
        {
            if (original == null) throw new ArgumentException("The Object you want to instantiate is null.");
            GameObject srcGo = original as GameObject;
            if (srcGo == null && original is Component) srcGo = ((Component)original).gameObject;
            if (srcGo == null)
            {
                Object copy = original.CloneAsset();
                copy.m_Name = original.name + "(Clone)";
                return copy;
            }

            Dictionary<object, object> map = new Dictionary<object, object>(ReferenceEqualityComparer.Instance);
            List<KeyValuePair<Component, Component>> pairs = new List<KeyValuePair<Component, Component>>();
            GameObject root;
            EngineLoop.s_DeferDepth++;
            try
            {
                root = CloneTree(srcGo.m_Transform, null, map, pairs);
                root.m_Name = srcGo.name + "(Clone)";
                Transform rt = root.m_Transform;
                if (parent != null)
                {
                    rt.SetParent(parent, false);
                    root.m_Scene = parent.root.m_GameObject.m_Scene;
                }
                else
                {
                    rt.m_LocalPosition = srcGo.m_Transform.position;
                    rt.m_LocalRotation = srcGo.m_Transform.rotation;
                }
                if (setPose)
                {
                    rt.position = position;
                    rt.rotation = rotation;
                }
                foreach (KeyValuePair<Component, Component> p in pairs) CopyFields(p.Key, p.Value, map, 0);
                foreach (KeyValuePair<Component, Component> p in pairs) if (p.Key is Animator) ((Animator)p.Value).ShareController((Animator)p.Key);
            }
            finally
            {
                EngineLoop.s_DeferDepth--;
            }
            if (EngineLoop.s_DeferDepth == 0) EngineLoop.Refresh(root);

            object result;
            return map.TryGetValue(original, out result) ? (Object)result : root;
        }

        static GameObject CloneTree(Transform src, Transform parentClone, Dictionary<object, object> map, List<KeyValuePair<Component, Component>> pairs)
        {
            GameObject s = src.m_GameObject;
            GameObject g = new GameObject(s.name);
            g.m_ActiveSelf = s.m_ActiveSelf;
            g.m_Tag = s.m_Tag;
            g.m_Layer = s.m_Layer;
            map[s] = g;
            map[src] = g.m_Transform;
            Transform t = g.m_Transform;
            t.m_LocalPosition = src.m_LocalPosition;
            t.m_LocalRotation = src.m_LocalRotation;
            t.m_LocalScale = src.m_LocalScale;
            if (parentClone != null)
            {
                t.m_Parent = parentClone;
                parentClone.m_Children.Add(t);
            }
            foreach (Component c in s.m_Components)
            {
                if (c is Transform || c.m_Destroyed) continue;
                Component n = (Component)Activator.CreateInstance(c.GetType(), true);
                n.m_GameObject = g;
                g.m_Components.Add(n);
                map[c] = n;
                pairs.Add(new KeyValuePair<Component, Component>(c, n));
                EngineLoop.OnComponentAdded(n);
            }
            foreach (Transform child in src.m_Children) CloneTree(child, t, map, pairs);
            return g;
        }

        internal static bool IsSerializedField(FieldInfo f)
        {
            if (f.IsStatic || f.IsInitOnly || f.IsLiteral || f.IsDefined(typeof(NonSerializedAttribute), false)) return false;
            return f.IsPublic || f.IsDefined(typeof(SerializeField), true);
        }

        internal static bool IsSerializableClass(Type t)
        {
            return t.IsClass && !typeof(Delegate).IsAssignableFrom(t) && !typeof(Object).IsAssignableFrom(t)
                && t.IsDefined(typeof(SerializableAttribute), false)
                && (t.Namespace == null || !t.Namespace.StartsWith("System"));
        }

        static void CopyFields(object src, object dst, Dictionary<object, object> map, int depth)
        {
            for (Type t = src.GetType(); t != null && t != typeof(Object) && t != typeof(object); t = t.BaseType)
            {
                foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    if (!IsSerializedField(f)) continue;
                    bool ok;
                    object v = CopyValue(f.GetValue(src), f.FieldType, map, depth, out ok);
                    if (ok) f.SetValue(dst, v);
                }
            }
        }

        static object CopyValue(object v, Type declared, Dictionary<object, object> map, int depth, out bool ok)
        {
            ok = true;
            if (v == null)
            {
                // A null string field is copied as null. A null array, List or [Serializable]
                // class field keeps the clone's own initial value. Unity's serializer instead
                // gives an empty string, an empty collection or a new default instance for these.
                ok = typeof(Object).IsAssignableFrom(declared) || declared == typeof(string);
                return null;
            }
            Object o = v as Object;
            if (o != null)
            {
                object mapped;
                return map.TryGetValue(o, out mapped) ? mapped : o;
            }
            Type t = v.GetType();
            if (t.IsValueType || v is string) return v;
            if (depth >= MaxDepth) { ok = false; return null; }
            if (t.IsArray && t.GetArrayRank() == 1)
            {
                Array src = (Array)v;
                Type et = t.GetElementType();
                Array arr = Array.CreateInstance(et, src.Length);
                for (int i = 0; i < src.Length; i++)
                {
                    bool eok;
                    object e = CopyValue(src.GetValue(i), et, map, depth + 1, out eok);
                    arr.SetValue(eok ? e : src.GetValue(i), i);
                }
                return arr;
            }
            if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>))
            {
                Type et = t.GetGenericArguments()[0];
                IList list = (IList)Activator.CreateInstance(t);
                foreach (object item in (IList)v)
                {
                    bool eok;
                    object e = CopyValue(item, et, map, depth + 1, out eok);
                    list.Add(eok ? e : item);
                }
                return list;
            }
            // The copy is built from the value's runtime type. So a field declared as a base class
            // that holds a derived instance gets a derived copy. Unity's serializer goes by the
            // declared field type, which gives a base-class instance without the derived fields.
            if (IsSerializableClass(t))
            {
                object inst = t.GetConstructor(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null) != null
                    ? Activator.CreateInstance(t, true)
                    : System.Runtime.CompilerServices.RuntimeHelpers.GetUninitializedObject(t);
                CopyFields(v, inst, map, depth + 1);
                return inst;
            }
            ok = false;
            return null;
        }
    }
}
