// Stand-in for the Unity engine: UnityEngine.Events (UnityAction and a UnityEvent that calls the
// listeners added at run time).
using System;
using System.Collections.Generic;

namespace UnityEngine.Events
{
    public delegate void UnityAction();

    [Serializable]
    public class UnityEvent
    {
        [NonSerialized] readonly List<UnityAction> m_Listeners = new List<UnityAction>();

        public void AddListener(UnityAction call) { m_Listeners.Add(call); }
        public void RemoveListener(UnityAction call) { m_Listeners.Remove(call); }
        public void RemoveAllListeners() { m_Listeners.Clear(); }

        public void Invoke()
        {
            foreach (UnityAction a in m_Listeners.ToArray()) a();
        }
    }
}
