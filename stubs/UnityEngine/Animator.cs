// Stand-in for the Unity engine: Animator without animation clips. It keeps its parameters; a
// trigger (or Play) plays a state named after it for one second of animator time, calling the
// StateMachineBehaviours the host attached (OnStateEnter, then OnStateUpdate each frame with
// normalizedTime going 0..1, then OnStateExit), and sends OnAnimatorMove and OnAnimatorIK to the
// scripts on its object each frame, after Update. The host may give a state animation events
// (functions sent to the object's scripts at a normalized time) and give the controller a
// default state that plays when the animator starts, and mark the states no trigger leaves.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public enum HumanBodyBones
    {
        Hips = 0, LeftUpperLeg = 1, RightUpperLeg = 2, LeftLowerLeg = 3, RightLowerLeg = 4, LeftFoot = 5, RightFoot = 6,
        Spine = 7, Chest = 8, Neck = 9, Head = 10, LeftShoulder = 11, RightShoulder = 12,
        LeftUpperArm = 13, RightUpperArm = 14, LeftLowerArm = 15, RightLowerArm = 16, LeftHand = 17, RightHand = 18,
    }

    public struct AnimatorStateInfo
    {
        internal string m_Name;
        internal float m_NormalizedTime;

        public bool IsName(string name) { return m_Name == name || "Base Layer." + m_Name == name; }
        public float normalizedTime { get { return m_NormalizedTime; } }
        public float length { get { return Animator.StateSeconds; } }
    }

    public abstract class StateMachineBehaviour : ScriptableObject
    {
        public virtual void OnStateEnter(Animator animator, AnimatorStateInfo stateInfo, int layerIndex) { }
        public virtual void OnStateUpdate(Animator animator, AnimatorStateInfo stateInfo, int layerIndex) { }
        public virtual void OnStateExit(Animator animator, AnimatorStateInfo stateInfo, int layerIndex) { }
    }

    public class Animator : Behaviour, ITicked
    {
        internal const float StateSeconds = 1f;

        [SerializeField] float m_Speed = 1f;
        [NonSerialized] readonly Dictionary<string, float> m_Floats = new Dictionary<string, float>();
        [NonSerialized] readonly Dictionary<string, bool> m_Bools = new Dictionary<string, bool>();
        [NonSerialized] readonly List<string> m_Triggers = new List<string>();
        [NonSerialized] readonly List<KeyValuePair<string, StateMachineBehaviour>> m_Behaviours = new List<KeyValuePair<string, StateMachineBehaviour>>();
        [NonSerialized] readonly List<KeyValuePair<string, KeyValuePair<float, string>>> m_Events = new List<KeyValuePair<string, KeyValuePair<float, string>>>();
        [NonSerialized] string m_EntryState;
        [NonSerialized] readonly List<string> m_FinalStates = new List<string>();
        [NonSerialized] float m_EventTime;
        [NonSerialized] string m_State = string.Empty;
        [NonSerialized] float m_StateTime;
        [NonSerialized] bool m_Playing;
        [NonSerialized] Vector3 m_LookAtPosition;
        [NonSerialized] float m_LookAtWeight;

        public float speed { get { return m_Speed; } set { m_Speed = value; } }

        /// <summary> Host: attaches a StateMachineBehaviour to the state of that name, or to every state when none is given. </summary>
        public void AddStateBehaviour(StateMachineBehaviour behaviour, string stateName = null)
        {
            m_Behaviours.Add(new KeyValuePair<string, StateMachineBehaviour>(stateName, behaviour));
        }

        /// <summary> Host: an animation event of the state's clip: at that normalized time the function is sent to the scripts on the animator's object. </summary>
        public void AddStateEvent(string stateName, float normalizedTime, string function)
        {
            m_Events.Add(new KeyValuePair<string, KeyValuePair<float, string>>(stateName, new KeyValuePair<float, string>(normalizedTime, function)));
        }

        /// <summary> Host: the controller's default state, played whenever the animator starts. </summary>
        public void SetEntryState(string stateName) { m_EntryState = stateName; }

        /// <summary> Host: a state with no transition out (a death): while it plays, a trigger is dropped. </summary>
        public void AddFinalState(string stateName) { m_FinalStates.Add(stateName); }

        internal void ShareController(Animator from)
        {
            m_Events.AddRange(from.m_Events);
            m_EntryState = from.m_EntryState;
            m_FinalStates.AddRange(from.m_FinalStates);
        }

        internal override void OnEngineEnable() { if (m_EntryState != null) Play(m_EntryState); }

        public void SetFloat(string name, float value) { m_Floats[name] = value; }
        public void SetBool(string name, bool value) { m_Bools[name] = value; }
        public bool GetBool(string name) { bool v; return m_Bools.TryGetValue(name, out v) && v; }
        public void SetTrigger(string name) { if (!m_Triggers.Contains(name) && !(m_Playing && m_FinalStates.Contains(m_State))) m_Triggers.Add(name); }

        /// <summary> Starts the named state now (its OnStateEnter comes on the next animator update). </summary>
        public void Play(string stateName) { Play(stateName, -1, 0f); }

        public void Play(string stateName, int layer, float normalizedTime = 0f)
        {
            m_Triggers.Clear();
            m_Triggers.Add(stateName);
        }

        /// <summary> Back to the default state with the parameters cleared, as a fresh controller. </summary>
        public void Rebind()
        {
            m_Floats.Clear();
            m_Bools.Clear();
            m_Triggers.Clear();
            m_State = string.Empty;
            m_StateTime = 0f;
            m_Playing = false;
        }

        public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layerIndex) { return Info(); }

        AnimatorStateInfo Info()
        {
            return new AnimatorStateInfo { m_Name = m_State, m_NormalizedTime = m_StateTime / StateSeconds };
        }

        /// <summary> A child transform named after the bone ("Hips", "LeftHand", ...). </summary>
        public Transform GetBoneTransform(HumanBodyBones humanBoneId)
        {
            string n = humanBoneId.ToString();
            foreach (Transform t in transform.Subtree())
                if (t.m_GameObject.m_Name == n) return t;
            return null;
        }

        public void SetLookAtPosition(Vector3 lookAtPosition) { m_LookAtPosition = lookAtPosition; }
        public void SetLookAtWeight(float weight) { m_LookAtWeight = weight; }
        public void SetLookAtWeight(float weight, float bodyWeight, float headWeight = 1f, float eyesWeight = 0f, float clampWeight = 0.5f) { m_LookAtWeight = weight; }

        void Call(int which)
        {
            AnimatorStateInfo info = Info();
            foreach (KeyValuePair<string, StateMachineBehaviour> kv in m_Behaviours.ToArray())
            {
                if (kv.Key != null && kv.Key != m_State) continue;
                try
                {
                    if (which == 0) kv.Value.OnStateEnter(this, info, 0);
                    else if (which == 1) kv.Value.OnStateUpdate(this, info, 0);
                    else kv.Value.OnStateExit(this, info, 0);
                }
                catch (Exception e) { Debug.LogException(e, this); }
            }
        }

        void ITicked.Tick()
        {
            if (m_Playing)
            {
                m_StateTime += Time.deltaTime * m_Speed;
                if (m_Triggers.Count == 0)
                {
                    float now = m_StateTime >= StateSeconds - 1e-4f ? 1f : m_StateTime / StateSeconds;
                    foreach (KeyValuePair<string, KeyValuePair<float, string>> e in m_Events.ToArray())
                        if (e.Key == m_State && e.Value.Key > m_EventTime && e.Value.Key <= now)
                            m_GameObject.SendMessage(e.Value.Value, SendMessageOptions.DontRequireReceiver);
                    m_EventTime = now;
                    Call(1);
                    if (m_StateTime >= StateSeconds - 1e-4f)
                    {
                        Call(2);
                        m_Playing = false;
                        m_State = string.Empty;
                        m_StateTime = 0f;
                    }
                }
            }
            if (m_Triggers.Count > 0 && m_Live)
            {
                if (m_Playing) Call(2);
                m_State = m_Triggers[0];
                m_Triggers.RemoveAt(0);
                m_StateTime = 0f;
                m_EventTime = 0f;
                m_Playing = true;
                Call(0);
                // An event at the state's first moment fires as the state starts.
                foreach (KeyValuePair<string, KeyValuePair<float, string>> e in m_Events.ToArray())
                    if (e.Key == m_State && e.Value.Key <= 0f)
                        m_GameObject.SendMessage(e.Value.Value, SendMessageOptions.DontRequireReceiver);
            }
            if (!m_Live || m_GameObject == null) return;
            foreach (Component c in m_GameObject.m_Components.ToArray())
            {
                MonoBehaviour mb = c as MonoBehaviour;
                if (mb == null || !mb.m_Live) continue;
                EngineLoop.CallMessage(mb, "OnAnimatorMove", null, false);
                EngineLoop.CallMessage(mb, "OnAnimatorIK", 0, true);
            }
        }
    }
}
