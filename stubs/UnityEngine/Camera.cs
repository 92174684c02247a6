// Stand-in for the Unity engine: Camera as a plain pinhole projection onto the Screen (nothing is
// drawn). Camera.main is the first enabled camera on an active object tagged "MainCamera".
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Camera : Behaviour
    {
        [SerializeField] float m_FieldOfView = 60f;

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

        float TanHalf { get { return (float)Math.Tan(m_FieldOfView * 0.5f * Mathf.Deg2Rad); } }
        static float Aspect { get { return (float)Screen.width / Screen.height; } }

        /// <summary> A ray from the camera through the screen point (pixels, origin bottom left). </summary>
        public Ray ScreenPointToRay(Vector3 position)
        {
            float th = TanHalf;
            Vector3 local = new Vector3((position.x / Screen.width * 2f - 1f) * th * Aspect, (position.y / Screen.height * 2f - 1f) * th, 1f);
            Transform t = transform;
            return new Ray(t.position, t.rotation * local);
        }

        /// <summary> Screen pixels of a world point; z is its distance in front of the camera. </summary>
        public Vector3 WorldToScreenPoint(Vector3 position)
        {
            Transform t = transform;
            Vector3 l = Quaternion.Inverse(t.rotation) * (position - t.position);
            float th = TanHalf;
            float z = Math.Abs(l.z) < 1e-6f ? 1e-6f : l.z;
            return new Vector3((l.x / (z * th * Aspect) * 0.5f + 0.5f) * Screen.width, (l.y / (z * th) * 0.5f + 0.5f) * Screen.height, l.z);
        }
    }
}
