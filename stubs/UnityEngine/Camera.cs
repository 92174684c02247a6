// Stand-in for the Unity engine: Camera as a plain pinhole projection onto the Screen (nothing is
// drawn). Camera.main is the first enabled camera on an active object tagged "MainCamera".
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Camera : Behaviour
    {
        [SerializeField] float m_FieldOfView = 60f;
        [SerializeField] float m_NearClipPlane = 0.3f;
        [SerializeField] float m_FarClipPlane = 1000f;
        [SerializeField] bool m_Orthographic;
        [SerializeField] float m_OrthographicSize = 5f;
        [SerializeField] float m_Depth;
        [SerializeField] int m_CullingMask = -1;

        static readonly List<Camera> s_All = new List<Camera>();

        public Camera() { s_All.Add(this); }
        internal override void OnEngineDestroy() { s_All.Remove(this); }

        public static Camera main
        {
            get
            {
                foreach (Camera c in s_All)
                    if (c.m_Enabled && !c.m_Destroyed && c.gameObject.activeInHierarchy && c.CompareTag("MainCamera")) return c;
                return null;
            }
        }

        public float fieldOfView { get { return m_FieldOfView; } set { m_FieldOfView = value; } }
        public float nearClipPlane { get { return m_NearClipPlane; } set { m_NearClipPlane = value; } }
        public float farClipPlane { get { return m_FarClipPlane; } set { m_FarClipPlane = value; } }
        public bool orthographic { get { return m_Orthographic; } set { m_Orthographic = value; } }
        public float orthographicSize { get { return m_OrthographicSize; } set { m_OrthographicSize = value; } }
        public float depth { get { return m_Depth; } set { m_Depth = value; } }
        public int cullingMask { get { return m_CullingMask; } set { m_CullingMask = value; } }
        public float aspect { get { return (float)Screen.width / Screen.height; } }

        float HalfHeight { get { return m_Orthographic ? m_OrthographicSize : (float)Math.Tan(m_FieldOfView * 0.5f * Mathf.Deg2Rad); } }

        /// <summary> Viewport (0..1, 0..1) to a camera-space direction (perspective) or offset (orthographic) at depth 1. </summary>
        Vector3 ViewportToLocal(Vector3 vp)
        {
            float hh = HalfHeight;
            return new Vector3((vp.x * 2f - 1f) * hh * aspect, (vp.y * 2f - 1f) * hh, 1f);
        }

        public Ray ViewportPointToRay(Vector3 position)
        {
            Vector3 l = ViewportToLocal(position);
            Transform t = transform;
            if (m_Orthographic)
                return new Ray(t.position + t.rotation * new Vector3(l.x, l.y, m_NearClipPlane), t.forward);
            return new Ray(t.position, t.rotation * l);
        }

        public Ray ScreenPointToRay(Vector3 position) { return ViewportPointToRay(ScreenToViewportPoint(position)); }

        public Vector3 ScreenToViewportPoint(Vector3 position) { return new Vector3(position.x / Screen.width, position.y / Screen.height, position.z); }
        public Vector3 ViewportToScreenPoint(Vector3 position) { return new Vector3(position.x * Screen.width, position.y * Screen.height, position.z); }

        /// <summary> x, y in 0..1 across the view, z the distance in front of the camera. </summary>
        public Vector3 WorldToViewportPoint(Vector3 position)
        {
            Transform t = transform;
            Vector3 l = Quaternion.Inverse(t.rotation) * (position - t.position);
            float hh = HalfHeight;
            float div = m_Orthographic ? 1f : l.z;
            if (Math.Abs(div) < 1e-6f) div = 1e-6f;
            return new Vector3(l.x / (div * hh * aspect) * 0.5f + 0.5f, l.y / (div * hh) * 0.5f + 0.5f, l.z);
        }

        public Vector3 WorldToScreenPoint(Vector3 position) { return ViewportToScreenPoint(WorldToViewportPoint(position)); }

        public Vector3 ViewportToWorldPoint(Vector3 position)
        {
            Vector3 l = ViewportToLocal(position);
            Transform t = transform;
            if (m_Orthographic) return t.position + t.rotation * new Vector3(l.x, l.y, position.z);
            return t.position + t.rotation * (l * position.z);
        }

        public Vector3 ScreenToWorldPoint(Vector3 position) { return ViewportToWorldPoint(ScreenToViewportPoint(position)); }
    }
}
