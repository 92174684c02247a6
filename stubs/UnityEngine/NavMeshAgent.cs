// Stand-in for the Unity engine: UnityEngine.AI. There is no navigation mesh: an agent moves
// straight toward its destination at its speed each frame (after Update), stopping at its
// stopping distance, and turns toward where it goes at its angular speed. With updatePosition
// off only nextPosition advances, as in Unity. Enabling an agent places it at its transform.
using System;

namespace UnityEngine.AI
{
    public enum NavMeshPathStatus { PathComplete = 0, PathPartial = 1, PathInvalid = 2 }

    public sealed class NavMeshPath
    {
        Vector3[] m_Corners = new Vector3[0];
        NavMeshPathStatus m_Status = NavMeshPathStatus.PathInvalid;

        public Vector3[] corners { get { return m_Corners; } }
        public NavMeshPathStatus status { get { return m_Status; } }
    }

    public struct OffMeshLinkData
    {
        public Vector3 endPos { get; internal set; }
    }

    public class NavMeshAgent : Behaviour, ITicked
    {
        [SerializeField] float m_Speed = 3.5f;
        [SerializeField] float m_AngularSpeed = 120f;
        [SerializeField] float m_StoppingDistance;
        [SerializeField] bool m_AutoTraverseOffMeshLink = true;
        [SerializeField] bool m_UpdatePosition = true;
        [SerializeField] bool m_UpdateRotation = true;
        [NonSerialized] Vector3 m_Position;
        [NonSerialized] Vector3 m_Destination;
        [NonSerialized] Vector3 m_Velocity;
        [NonSerialized] bool m_HasPath;
        [NonSerialized] bool m_IsStopped;

        public float speed { get { return m_Speed; } set { m_Speed = value; } }
        public float angularSpeed { get { return m_AngularSpeed; } set { m_AngularSpeed = value; } }
        public float stoppingDistance { get { return m_StoppingDistance; } set { m_StoppingDistance = value; } }
        public bool autoTraverseOffMeshLink { get { return m_AutoTraverseOffMeshLink; } set { m_AutoTraverseOffMeshLink = value; } }
        public bool updatePosition { get { return m_UpdatePosition; } set { m_UpdatePosition = value; } }
        public bool updateRotation { get { return m_UpdateRotation; } set { m_UpdateRotation = value; } }
        /// <summary>
        /// Always false in this stub, since it has no off-mesh links. In Unity this is true while
        /// the agent is on a link, and currentOffMeshLinkData then gives that link's end rather
        /// than the agent's own position.
        /// </summary>
        public bool isOnOffMeshLink { get { return false; } }
        public OffMeshLinkData currentOffMeshLinkData { get { return new OffMeshLinkData { endPos = m_Position }; } }
        public Vector3 velocity { get { return m_Velocity; } set { m_Velocity = value; } }

        /// <summary> The agent's own simulated position. </summary>
        public Vector3 nextPosition
        {
            get { return m_Position; }
            set { m_Position = value; if (m_UpdatePosition) transform.position = value; }
        }

        public Vector3 destination
        {
            get { return m_HasPath ? m_Destination : m_Position; }
            set { SetDestination(value); }
        }

        public bool SetDestination(Vector3 target)
        {
            if (!m_Live)
            {
                Debug.LogError("\"SetDestination\" can only be called on an active agent that has been placed on a NavMesh.");
                return false;
            }
            m_Destination = target;
            m_HasPath = true;
            return true;
        }

        [Obsolete("Set isStopped to true instead.")]
        public void Stop() { m_IsStopped = true; }

        internal override void OnEngineEnable()
        {
            m_Position = transform.position;
            m_Velocity = Vector3.zero;
            m_HasPath = false;
            m_IsStopped = false;
        }

        void ITicked.Tick()
        {
            float dt = Time.deltaTime;
            if (m_UpdatePosition) m_Position = transform.position;
            m_Velocity = Vector3.zero;
            if (!m_HasPath || m_IsStopped || dt <= 0f) return;
            Vector3 d = m_Destination - m_Position;
            float dist = d.magnitude;
            float step = Math.Min(m_Speed * dt, dist - m_StoppingDistance);
            if (step <= 0f) return;
            Vector3 dir = d / dist;
            m_Position += dir * step;
            // Unlike Unity, where the agent speeds up and slows down by its acceleration, this
            // stub has no acceleration. Velocity jumps straight to the step's rate: speed 3.5 with
            // 0.02 s frames gives a 0.07 step and a velocity of 3.5 per second from the first
            // frame. It falls back to zero on the frame the agent arrives.
            m_Velocity = dir * (step / dt);
            if (m_UpdatePosition) transform.position = m_Position;
            Vector3 flat = new Vector3(dir.x, 0f, dir.z);
            if (m_UpdateRotation && flat.sqrMagnitude > 1e-8f)
                transform.rotation = Quaternion.RotateTowards(transform.rotation, Quaternion.LookRotation(flat), m_AngularSpeed * dt);
        }
    }
}
