// Stand-in for the Unity engine: the player loop. The host calls EngineLoop.Step() once a frame;
// it calls the scripts' messages in Unity's order (Awake and OnEnable when a component becomes
// active, Start before the first Update, FixedUpdate, Update, coroutines and Invokes, animation,
// LateUpdate, end-of-frame coroutines, then the queued Destroys and scene loads). Messages are
// found by name through reflection, public or private; an exception inside one is logged through
// Debug.LogException and the loop goes on.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    public static class EngineLoop
    {
        /// <summary> Set by Application.Quit; the host ends its loop when it sees it. </summary>
        public static bool quitRequested;

        internal static readonly List<MonoBehaviour> s_Behaviours = new List<MonoBehaviour>();
        internal static readonly List<Coroutine> s_Coroutines = new List<Coroutine>();
        internal static readonly List<InvokeEntry> s_Invokes = new List<InvokeEntry>();
        internal static readonly List<Behaviour> s_Ticked = new List<Behaviour>();
        static readonly List<MonoBehaviour> s_StartQueue = new List<MonoBehaviour>();
        static readonly List<KeyValuePair<Object, double>> s_DestroyQueue = new List<KeyValuePair<Object, double>>();
        internal static int s_DeferDepth;
        internal static bool s_InFrame;
        internal static bool s_InFixed;
        static bool s_BehavioursDirty;

        internal sealed class InvokeEntry
        {
            internal readonly MonoBehaviour owner;
            internal readonly string method;
            internal double due;
            internal readonly float repeat;
            internal bool cancelled;

            internal InvokeEntry(MonoBehaviour owner, string method, float time, float repeat)
            {
                this.owner = owner;
                this.method = method;
                this.due = Time.s_Time + time;
                this.repeat = repeat;
            }
        }

        public static void Run(int frames)
        {
            for (int i = 0; i < frames && !quitRequested; i++) Step();
        }

        /// <summary> One frame of 1/60 s (scaled by Time.timeScale). </summary>
        public static void Step()
        {
            s_InFrame = true;
            try
            {
                Time.BeginFrame();
                SceneManager.UpdateAsyncLoads();
                RunStarts();

                // Physics steps of Time.fixedDeltaTime fit into the frame's scaled time.
                while (Time.s_FixedTime + Time.fixedDeltaTime <= Time.s_Time + 1e-9)
                {
                    Time.s_FixedTime += Time.fixedDeltaTime;
                    s_InFixed = true;
                    foreach (MonoBehaviour mb in Snapshot())
                        if (Ready(mb)) { Bind(mb); if (mb.m_FixedUpdateFn != null) Call(mb, mb.m_FixedUpdateFn); }
                    Physics.Step();
                    s_InFixed = false;
                }

                foreach (MonoBehaviour mb in Snapshot())
                    if (Ready(mb)) { Bind(mb); if (mb.m_UpdateFn != null) Call(mb, mb.m_UpdateFn); }

                RunCoroutines(false);
                RunInvokes();

                foreach (Behaviour b in s_Ticked.ToArray())
                    if (b.m_Live && !b.m_Destroyed) ((ITicked)b).Tick();

                foreach (MonoBehaviour mb in Snapshot())
                    if (Ready(mb)) { Bind(mb); if (mb.m_LateUpdateFn != null) Call(mb, mb.m_LateUpdateFn); }

                RunCoroutines(true);
                RunDestroys();
                SceneManager.RunPendingLoads();
            }
            finally
            {
                s_InFixed = false;
                s_InFrame = false;
                Input.EndFrame();
            }
        }

        static MonoBehaviour[] Snapshot()
        {
            if (s_BehavioursDirty)
            {
                s_Behaviours.RemoveAll(b => b.m_Destroyed);
                s_BehavioursDirty = false;
            }
            return s_Behaviours.ToArray();
        }

        static bool Ready(MonoBehaviour mb) { return mb.m_Live && mb.m_Started && !mb.m_Destroyed; }

        static void Bind(MonoBehaviour mb)
        {
            if (mb.m_FnsBound) return;
            mb.m_FnsBound = true;
            mb.m_UpdateFn = BindAction(mb, "Update");
            mb.m_LateUpdateFn = BindAction(mb, "LateUpdate");
            mb.m_FixedUpdateFn = BindAction(mb, "FixedUpdate");
        }

        static Action BindAction(MonoBehaviour mb, string name)
        {
            MethodInfo mi = FindMethod(mb.GetType(), name, 0);
            // In this stub an Update, LateUpdate or FixedUpdate that returns a value or takes
            // parameters is skipped without a message, unlike Unity, which logs a script error for
            // it.
            if (mi == null || mi.ReturnType != typeof(void) || mi.GetParameters().Length != 0) return null;
            return (Action)Delegate.CreateDelegate(typeof(Action), mb, mi);
        }

        static void Call(MonoBehaviour mb, Action fn)
        {
            try { fn(); }
            catch (Exception e) { Debug.LogException(e, mb); }
        }

        // ---- message lookup ----

        static readonly Dictionary<KeyValuePair<Type, string>, MethodInfo[]> s_Methods = new Dictionary<KeyValuePair<Type, string>, MethodInfo[]>();

        static MethodInfo[] Methods(Type type, string name)
        {
            MethodInfo[] found;
            KeyValuePair<Type, string> key = new KeyValuePair<Type, string>(type, name);
            if (s_Methods.TryGetValue(key, out found)) return found;
            List<MethodInfo> list = new List<MethodInfo>();
            for (Type t = type; t != null && t != typeof(object); t = t.BaseType)
                foreach (MethodInfo mi in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    if (mi.Name == name && !mi.IsGenericMethodDefinition && mi.GetParameters().Length <= 1) list.Add(mi);
            found = list.ToArray();
            s_Methods[key] = found;
            return found;
        }

        /// <summary> The most derived method of that name taking that many parameters (or the other count if none). </summary>
        static MethodInfo FindMethod(Type type, string name, int argCount)
        {
            MethodInfo[] ms = Methods(type, name);
            foreach (MethodInfo mi in ms) if (mi.GetParameters().Length == argCount) return mi;
            return ms.Length > 0 ? ms[0] : null;
        }

        internal static bool HasMethod(Type type, string name) { return Methods(type, name).Length > 0; }

        /// <summary>
        /// Calls the named method on the object if it has one (with the argument if the method takes
        /// one). Returns whether a method was found. A returned IEnumerator from Start runs as a coroutine.
        /// </summary>
        internal static bool CallMessage(Object target, string name, object arg, bool hasArg)
        {
            MethodInfo mi = FindMethod(target.GetType(), name, hasArg ? 1 : 0);
            if (mi == null) return false;
            object result = null;
            try
            {
                ParameterInfo[] ps = mi.GetParameters();
                result = mi.Invoke(target, ps.Length == 1 ? new object[] { arg } : null);
            }
            catch (TargetInvocationException e) { Debug.LogException(e.InnerException ?? e, target); }
            catch (ArgumentException e) { Debug.LogException(e, target); }
            // Here any message that returns an IEnumerator becomes a coroutine, Awake and OnEnable
            // included, unlike Unity, which reports an error for an Awake written as a coroutine.
            IEnumerator routine = result as IEnumerator;
            MonoBehaviour mb = target as MonoBehaviour;
            if (routine != null && mb != null && !mb.m_Destroyed) mb.StartCoroutine(routine);
            return true;
        }

        // ---- activation ----

        /// <summary> Brings every component of the object and its children up to date with its active state. </summary>
        internal static void Refresh(GameObject go)
        {
            if (s_DeferDepth > 0 || go.m_Destroyed) return;
            foreach (Transform t in go.m_Transform.Subtree())
                foreach (Component c in t.m_GameObject.m_Components.ToArray())
                {
                    Behaviour b = c as Behaviour;
                    if (b != null) RefreshBehaviour(b);
                }
        }

        /// <summary> Refreshes every live object after a scene build or a clone. </summary>
        internal static void RefreshAll()
        {
            foreach (GameObject go in Registry.s_GameObjects.ToArray())
                if (go.m_Transform.m_Parent == null) Refresh(go);
        }

        internal static void OnComponentAdded(Component c)
        {
            MonoBehaviour mb = c as MonoBehaviour;
            if (mb != null) s_Behaviours.Add(mb);
            Behaviour b = c as Behaviour;
            if (c is ITicked) s_Ticked.Add(b);
            if (b != null) RefreshBehaviour(b);
        }

        internal static void RefreshBehaviour(Behaviour b)
        {
            if (s_DeferDepth > 0 || b.m_Destroyed || b.m_GameObject == null) return;
            bool activeGo = b.m_GameObject.activeInHierarchy;
            MonoBehaviour mb = b as MonoBehaviour;
            if (activeGo && mb != null && !mb.m_Awoken)
            {
                mb.m_Awoken = true;
                CallMessage(mb, "Awake", null, false);
                if (mb.m_Destroyed) return;
                activeGo = b.m_GameObject.activeInHierarchy;
            }
            bool live = activeGo && b.m_Enabled;
            if (live && !b.m_Live)
            {
                b.m_Live = true;
                b.OnEngineEnable();
                if (mb != null)
                {
                    CallMessage(mb, "OnEnable", null, false);
                    if (!mb.m_Started && !mb.m_StartQueued)
                    {
                        mb.m_StartQueued = true;
                        s_StartQueue.Add(mb);
                    }
                }
            }
            else if (!live && b.m_Live)
            {
                b.m_Live = false;
                b.OnEngineDisable();
                if (mb != null) CallMessage(mb, "OnDisable", null, false);
            }
            // Deactivating the object (not disabling the script) ends its coroutines.
            if (mb != null && !b.m_GameObject.activeInHierarchy) mb.StopAllCoroutines();
        }

        static void RunStarts()
        {
            for (int round = 0; round < 8 && s_StartQueue.Count > 0; round++)
            {
                MonoBehaviour[] batch = s_StartQueue.ToArray();
                s_StartQueue.Clear();
                foreach (MonoBehaviour mb in batch)
                {
                    mb.m_StartQueued = false;
                    if (mb.m_Destroyed || mb.m_Started || !mb.m_Live) continue;
                    mb.m_Started = true;
                    CallMessage(mb, "Start", null, false);
                }
            }
        }

        // ---- coroutines and invokes ----

        /// <summary> Resumes the coroutine until its next wait (or its end). </summary>
        internal static void Advance(Coroutine c)
        {
            while (!c.m_Done)
            {
                IEnumerator top = c.m_Stack.Peek();
                bool moved;
                try { moved = top.MoveNext(); }
                catch (Exception e)
                {
                    Debug.LogException(e, c.m_Owner);
                    c.m_Done = true;
                    return;
                }
                if (c.m_Done) return;
                if (!moved)
                {
                    c.m_Stack.Pop();
                    if (c.m_Stack.Count == 0) { c.m_Done = true; return; }
                    continue;
                }
                object y = top.Current;
                IEnumerator nested = y as IEnumerator;
                if (nested != null) { c.m_Stack.Push(nested); continue; }
                c.m_Wait = y;
                c.m_YieldFrame = Time.frameCount;
                c.m_YieldAtEndOfFrame = s_AtEndOfFrame;
                WaitForSeconds wfs = y as WaitForSeconds;
                if (wfs != null) c.m_WaitUntil = Time.s_Time + wfs.m_Seconds;
                return;
            }
        }

        static bool s_AtEndOfFrame;

        static void RunCoroutines(bool endOfFrame)
        {
            s_AtEndOfFrame = endOfFrame;
            try
            {
                foreach (Coroutine c in s_Coroutines.ToArray())
                {
                    if (c.m_Done) continue;
                    if (c.m_Owner.m_Destroyed) { c.m_Done = true; continue; }
                    object w = c.m_Wait;
                    bool ready;
                    if (w is WaitForEndOfFrame) ready = endOfFrame && !(c.m_YieldFrame == Time.frameCount && c.m_YieldAtEndOfFrame);
                    else if (endOfFrame) ready = false;
                    else if (c.m_YieldFrame == Time.frameCount) ready = false;
                    else if (w is WaitForSeconds) ready = Time.s_Time >= c.m_WaitUntil - 1e-6;
                    else if (w is Coroutine) ready = ((Coroutine)w).m_Done;
                    else if (w is AsyncOperation) ready = ((AsyncOperation)w).isDone;
                    else ready = true;
                    if (ready) Advance(c);
                }
            }
            finally { s_AtEndOfFrame = false; }
            s_Coroutines.RemoveAll(c => c.m_Done);
        }

        static void RunInvokes()
        {
            foreach (InvokeEntry e in s_Invokes.ToArray())
            {
                if (e.cancelled || e.owner.m_Destroyed) { e.cancelled = true; continue; }
                if (Time.s_Time + 1e-6 < e.due) continue;
                if (e.repeat > 0f) e.due += e.repeat; else e.cancelled = true;
                if (!CallMessage(e.owner, e.method, null, false))
                    Debug.LogError("Trying to Invoke method: " + e.owner.GetType().Name + "." + e.method + " couldn't be called.");
            }
            s_Invokes.RemoveAll(e => e.cancelled);
        }

        // ---- destroy ----

        internal static void QueueDestroy(Object obj, float delay)
        {
            s_DestroyQueue.Add(new KeyValuePair<Object, double>(obj, Time.s_Time + delay));
        }

        static void RunDestroys()
        {
            List<Object> due = new List<Object>();
            for (int i = 0; i < s_DestroyQueue.Count; i++)
            {
                if (s_DestroyQueue[i].Value <= Time.s_Time + 1e-6)
                {
                    due.Add(s_DestroyQueue[i].Key);
                    s_DestroyQueue.RemoveAt(i);
                    i--;
                }
            }
            foreach (Object o in due) if (!o.m_Destroyed) DestroyNow(o);
        }

        internal static void DestroyNow(Object obj)
        {
            if (obj.m_Destroyed) return;
            GameObject go = obj as GameObject;
            if (go != null) { DestroyGameObject(go); return; }
            if (obj is Transform)
            {
                Debug.LogError("Destroying the transform component is not permitted. Destroy the GameObject instead.");
                return;
            }
            Component c = obj as Component;
            if (c != null)
            {
                ShutDown(c, true);
                if (c.m_GameObject != null) c.m_GameObject.m_Components.Remove(c);
                return;
            }
            obj.m_Destroyed = true;
        }

        static void DestroyGameObject(GameObject go)
        {
            List<Transform> all = new List<Transform>(go.m_Transform.Subtree());
            // OnDisable for the whole hierarchy first, then OnDestroy.
            foreach (Transform t in all)
                foreach (Component c in t.m_GameObject.m_Components.ToArray())
                    ShutDown(c, false);
            foreach (Transform t in all)
                foreach (Component c in t.m_GameObject.m_Components.ToArray())
                    ShutDown(c, true);
            if (go.m_Transform.m_Parent != null) go.m_Transform.m_Parent.m_Children.Remove(go.m_Transform);
            foreach (Transform t in all)
            {
                t.m_GameObject.m_Destroyed = true;
                Registry.Remove(t.m_GameObject);
            }
        }

        /// <summary> Stage one: OnDisable; stage two (destroy): OnDestroy and the object marked dead. </summary>
        static void ShutDown(Component c, bool destroy)
        {
            if (c.m_Destroyed) return;
            Behaviour b = c as Behaviour;
            MonoBehaviour mb = c as MonoBehaviour;
            if (b != null && b.m_Live)
            {
                b.m_Live = false;
                b.OnEngineDisable();
                if (mb != null) CallMessage(mb, "OnDisable", null, false);
            }
            if (!destroy) return;
            if (mb != null)
            {
                mb.StopAllCoroutines();
                mb.CancelInvoke();
                if (mb.m_Awoken) CallMessage(mb, "OnDestroy", null, false);
                s_BehavioursDirty = true;
            }
            c.OnEngineDestroy();
            c.m_Destroyed = true;
            if (b != null) s_Ticked.Remove(b);
        }

        /// <summary> Destroys every object of the given scenes (a single scene load). </summary>
        internal static void DestroyScene(Predicate<int> sceneMatches)
        {
            foreach (GameObject go in Registry.s_GameObjects.ToArray())
                if (!go.m_Destroyed && go.m_Transform.m_Parent == null && sceneMatches(go.m_Scene))
                    DestroyGameObject(go);
        }

        /// <summary> Sends a message to every live script (OnLevelWasLoaded). </summary>
        internal static void Broadcast(string message, object arg)
        {
            foreach (MonoBehaviour mb in Snapshot())
                if (mb.m_Live && !mb.m_Destroyed) CallMessage(mb, message, arg, true);
        }
    }

    /// <summary> An engine component updated once a frame after Update (agents, animators, audio). </summary>
    internal interface ITicked
    {
        void Tick();
    }
}
