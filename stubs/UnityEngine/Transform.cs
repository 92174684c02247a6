// Stand-in for the Unity engine: Transform with the parent/child hierarchy, local and world
// position, rotation and scale, and the usual helpers (Find, LookAt, Rotate, Translate,
// TransformPoint, ...). Enumerating a Transform walks its children.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public enum Space { World = 0, Self = 1 }

    public class Transform : Component, IEnumerable
    {
        [NonSerialized] internal Vector3 m_LocalPosition;
        [NonSerialized] internal Quaternion m_LocalRotation = Quaternion.identity;
        [NonSerialized] internal Vector3 m_LocalScale = Vector3.one;
        [NonSerialized] internal Transform m_Parent;
        [NonSerialized] internal readonly List<Transform> m_Children = new List<Transform>();

        // ---- local ----

        public Vector3 localPosition { get { return m_LocalPosition; } set { m_LocalPosition = value; } }
        public Quaternion localRotation { get { return m_LocalRotation; } set { m_LocalRotation = value; } }
        public Vector3 localScale { get { return m_LocalScale; } set { m_LocalScale = value; } }

        // ---- world ----

        public Vector3 position
        {
            get { return m_Parent == null ? m_LocalPosition : m_Parent.TransformPoint(m_LocalPosition); }
            set { m_LocalPosition = m_Parent == null ? value : m_Parent.InverseTransformPoint(value); }
        }

        public Quaternion rotation
        {
            get { return m_Parent == null ? m_LocalRotation : m_Parent.rotation * m_LocalRotation; }
            set { m_LocalRotation = m_Parent == null ? value : Quaternion.Inverse(m_Parent.rotation) * value; }
        }

        public Vector3 eulerAngles { get { return rotation.eulerAngles; } set { rotation = Quaternion.Euler(value); } }

        public Vector3 lossyScale
        {
            get { return m_Parent == null ? m_LocalScale : Vector3.Scale(m_Parent.lossyScale, m_LocalScale); }
        }

        public Vector3 forward { get { return rotation * Vector3.forward; } set { rotation = Quaternion.LookRotation(value); } }
        public Vector3 right { get { return rotation * Vector3.right; } set { rotation = FromToRotation(Vector3.right, value); } }
        public Vector3 up { get { return rotation * Vector3.up; } set { rotation = FromToRotation(Vector3.up, value); } }

        static Quaternion FromToRotation(Vector3 from, Vector3 to)
        {
            Vector3 axis = Vector3.Cross(from, to);
            float angle = Vector3.Angle(from, to);
            if (axis.sqrMagnitude < 1e-10f) axis = Mathf.Abs(from.x) < 0.9f ? Vector3.Cross(from, Vector3.right) : Vector3.Cross(from, Vector3.up);
            return Quaternion.AngleAxis(angle, axis);
        }

        public Vector3 TransformPoint(Vector3 p)
        {
            Vector3 local = m_LocalPosition + m_LocalRotation * Vector3.Scale(m_LocalScale, p);
            return m_Parent == null ? local : m_Parent.TransformPoint(local);
        }

        public Vector3 InverseTransformPoint(Vector3 p)
        {
            Vector3 local = m_Parent == null ? p : m_Parent.InverseTransformPoint(p);
            Vector3 v = Quaternion.Inverse(m_LocalRotation) * (local - m_LocalPosition);
            return new Vector3(Div(v.x, m_LocalScale.x), Div(v.y, m_LocalScale.y), Div(v.z, m_LocalScale.z));
        }

        static float Div(float a, float b) { return b == 0f ? 0f : a / b; }

        public Vector3 TransformDirection(Vector3 d) { return rotation * d; }

        // ---- motion ----

        public void Rotate(Vector3 eulers) { Rotate(eulers, Space.Self); }

        public void Rotate(Vector3 eulers, Space relativeTo)
        {
            Quaternion q = Quaternion.Euler(eulers);
            if (relativeTo == Space.Self) m_LocalRotation = m_LocalRotation * q;
            else rotation = q * rotation;
        }

        public void Rotate(float xAngle, float yAngle, float zAngle) { Rotate(new Vector3(xAngle, yAngle, zAngle), Space.Self); }
        public void Rotate(float xAngle, float yAngle, float zAngle, Space relativeTo) { Rotate(new Vector3(xAngle, yAngle, zAngle), relativeTo); }
        public void Rotate(Vector3 axis, float angle) { Rotate(axis, angle, Space.Self); }

        public void Rotate(Vector3 axis, float angle, Space relativeTo)
        {
            if (relativeTo == Space.Self) m_LocalRotation = m_LocalRotation * Quaternion.AngleAxis(angle, axis);
            else rotation = Quaternion.AngleAxis(angle, axis) * rotation;
        }

        // ---- hierarchy ----

        public Transform parent
        {
            get { return m_Parent; }
            set { SetParent(value, true); }
        }

        public void SetParent(Transform parent) { SetParent(parent, true); }

        public void SetParent(Transform parent, bool worldPositionStays)
        {
            if (parent == m_Parent) return;
            for (Transform t = parent; t != null; t = t.m_Parent) if (t == this) return;
            bool wasActive = m_GameObject.activeInHierarchy;
            Vector3 pos = position;
            Quaternion rot = rotation;
            Vector3 scale = lossyScale;
            if (m_Parent != null)
            {
                m_GameObject.m_Scene = root.m_GameObject.m_Scene;
                m_Parent.m_Children.Remove(this);
            }
            m_Parent = parent;
            if (parent != null) parent.m_Children.Add(this);
            if (worldPositionStays)
            {
                position = pos;
                rotation = rot;
                Vector3 ps = parent == null ? Vector3.one : parent.lossyScale;
                m_LocalScale = new Vector3(Div(scale.x, ps.x), Div(scale.y, ps.y), Div(scale.z, ps.z));
            }
            if (wasActive != m_GameObject.activeInHierarchy) EngineLoop.Refresh(m_GameObject);
        }

        public Transform root
        {
            get
            {
                Transform t = this;
                while (t.m_Parent != null) t = t.m_Parent;
                return t;
            }
        }

        public int childCount { get { return m_Children.Count; } }
        /// <summary>
        /// Out of range throws ArgumentOutOfRangeException here, while Unity throws UnityException
        /// ("Transform child out of bounds").
        /// </summary>
        public Transform GetChild(int index) { return m_Children[index]; }
        /// <summary> A descendant by a path of child names separated by '/'; inactive children count. </summary>
        public Transform Find(string n)
        {
            Transform cur = this;
            foreach (string part in n.Split('/'))
            {
                if (part.Length == 0) continue;
                Transform next = null;
                foreach (Transform c in cur.m_Children)
                    if (!c.m_Destroyed && c.m_GameObject.m_Name == part) { next = c; break; }
                if (next == null) return null;
                cur = next;
            }
            return cur;
        }

        public IEnumerator GetEnumerator() { return m_Children.ToArray().GetEnumerator(); }

        /// <summary> This transform and every descendant, depth first, parents before children. </summary>
        internal IEnumerable<Transform> Subtree()
        {
            yield return this;
            foreach (Transform c in m_Children.ToArray())
                foreach (Transform d in c.Subtree()) yield return d;
        }
    }
}
