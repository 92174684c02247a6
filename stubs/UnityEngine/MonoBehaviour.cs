// Stand-in for the Unity engine: MonoBehaviour (the base of every game script) with coroutines,
// Invoke and print, and the yield instructions a coroutine can wait on.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public class MonoBehaviour : Behaviour
    {
        [NonSerialized] internal bool m_Awoken;
        [NonSerialized] internal bool m_Started;
        [NonSerialized] internal bool m_StartQueued;
        [NonSerialized] internal Action m_UpdateFn, m_LateUpdateFn, m_FixedUpdateFn;
        [NonSerialized] internal bool m_FnsBound;

        public static void print(object message) { Debug.Log(message); }

        // ---- coroutines ----

        /// <summary> Runs the routine up to its first yield now, then on from frame to frame. </summary>
        public Coroutine StartCoroutine(IEnumerator routine)
        {
            if (routine == null) throw new NullReferenceException("routine is null");
            if (m_GameObject == null || !m_GameObject.activeInHierarchy)
            {
                Debug.LogError("Coroutine couldn't be started because the game object '" + name + "' is inactive!");
                return null;
            }
            Coroutine c = new Coroutine(this, routine);
            EngineLoop.s_Coroutines.Add(c);
            EngineLoop.Advance(c);
            return c;
        }

        public void StopCoroutine(Coroutine routine)
        {
            if (routine != null && routine.m_Owner == this) routine.m_Done = true;
        }

        /// <summary> Stops the coroutine that was started with this very enumerator. </summary>
        public void StopCoroutine(IEnumerator routine)
        {
            foreach (Coroutine c in EngineLoop.s_Coroutines)
                if (c.m_Owner == this && c.m_Root == routine) c.m_Done = true;
        }

        /// <summary>
        /// In Unity this stops only the coroutines started by name (StartCoroutine(string)). Every
        /// coroutine here is started from an IEnumerator, so, as in Unity, it stops nothing.
        /// </summary>
        public void StopCoroutine(string methodName) { }

        public void StopAllCoroutines()
        {
            foreach (Coroutine c in EngineLoop.s_Coroutines)
                if (c.m_Owner == this) c.m_Done = true;
        }

        // ---- Invoke ----

        public void Invoke(string methodName, float time) { EngineLoop.s_Invokes.Add(new EngineLoop.InvokeEntry(this, methodName, time, -1f)); }

        public void CancelInvoke()
        {
            foreach (EngineLoop.InvokeEntry e in EngineLoop.s_Invokes) if (e.owner == this) e.cancelled = true;
        }

        public void CancelInvoke(string methodName)
        {
            foreach (EngineLoop.InvokeEntry e in EngineLoop.s_Invokes) if (e.owner == this && e.method == methodName) e.cancelled = true;
        }
    }

    public class YieldInstruction { }

    /// <summary> A running coroutine: a stack of enumerators (nested ones on top) and what it waits for. </summary>
    public sealed class Coroutine : YieldInstruction
    {
        internal readonly MonoBehaviour m_Owner;
        internal readonly IEnumerator m_Root;
        internal readonly Stack<IEnumerator> m_Stack = new Stack<IEnumerator>();
        internal object m_Wait;
        internal double m_WaitUntil;
        internal int m_YieldFrame;
        internal bool m_YieldAtEndOfFrame;
        internal bool m_Done;

        internal Coroutine(MonoBehaviour owner, IEnumerator routine)
        {
            m_Owner = owner;
            m_Root = routine;
            m_Stack.Push(routine);
        }
    }

    public sealed class WaitForSeconds : YieldInstruction
    {
        internal float m_Seconds;
        public WaitForSeconds(float seconds) { m_Seconds = seconds; }
    }

    public sealed class WaitForEndOfFrame : YieldInstruction { }

    public sealed class WaitForFixedUpdate : YieldInstruction { }

    public abstract class CustomYieldInstruction : IEnumerator
    {
        public abstract bool keepWaiting { get; }
        public object Current { get { return null; } }
        public bool MoveNext() { return keepWaiting; }
        public virtual void Reset() { }
    }

    public sealed class WaitForSecondsRealtime : CustomYieldInstruction
    {
        readonly float m_Until;
        public WaitForSecondsRealtime(float time) { m_Until = Time.unscaledTime + time; }
        public override bool keepWaiting { get { return Time.unscaledTime < m_Until; } }
    }

    public sealed class WaitUntil : CustomYieldInstruction
    {
        readonly Func<bool> m_Predicate;
        public WaitUntil(Func<bool> predicate) { m_Predicate = predicate; }
        public override bool keepWaiting { get { return !m_Predicate(); } }
    }

    public sealed class WaitWhile : CustomYieldInstruction
    {
        readonly Func<bool> m_Predicate;
        public WaitWhile(Func<bool> predicate) { m_Predicate = predicate; }
        public override bool keepWaiting { get { return m_Predicate(); } }
    }

    /// <summary> A scene load in progress (SceneManager.LoadSceneAsync). </summary>
    public class AsyncOperation : YieldInstruction
    {
        internal float m_Progress;
        internal bool m_IsDone;

        public bool isDone { get { return m_IsDone; } }
        public float progress { get { return m_Progress; } }
        public bool allowSceneActivation { get; set; } = true;

        internal void Finish()
        {
            m_Progress = 1f;
            m_IsDone = true;
        }
    }
}
