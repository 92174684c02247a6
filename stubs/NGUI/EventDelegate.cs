// Stand-in for NGUI's EventDelegate: a call that a button, toggle, slider or tween runs
// (a C# callback, or a public parameterless method named on a target behaviour, as a scene wires it).
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;

public class EventDelegate
{
    public delegate void Callback();

    private Callback mCallback;
    private MonoBehaviour mTarget;
    private string mMethodName;

    public EventDelegate(Callback call)
    {
        mCallback = call;
    }

    public EventDelegate(MonoBehaviour target, string methodName)
    {
        mTarget = target;
        mMethodName = methodName;
    }

    /// <summary>Runs the call. A destroyed target does nothing.</summary>
    public bool Execute()
    {
        if (mCallback != null)
        {
            mCallback();
            return true;
        }
        if (!mTarget || string.IsNullOrEmpty(mMethodName)) return false;
        MethodInfo method = mTarget.GetType().GetMethod(mMethodName, BindingFlags.Instance | BindingFlags.Public, null, System.Type.EmptyTypes, null);
        if (method == null)
        {
            Debug.LogError("EventDelegate: " + mTarget.GetType().Name + " has no method " + mMethodName + "()");
            return false;
        }
        method.Invoke(mTarget, null);
        return true;
    }

    /// <summary>Runs every entry; the list may change while it runs, so a copy is walked.</summary>
    public static void Execute(List<EventDelegate> list)
    {
        if (list == null) return;
        foreach (EventDelegate del in list.ToArray())
        {
            if (del != null) del.Execute();
        }
    }

    /// <summary>Appends the callback; adding the same one twice makes it run twice.</summary>
    public static EventDelegate Add(List<EventDelegate> list, Callback callback)
    {
        EventDelegate del = new EventDelegate(callback);
        list.Add(del);
        return del;
    }

    /// <summary>Removes every entry made from this callback.</summary>
    public static bool Remove(List<EventDelegate> list, Callback callback)
    {
        return list.RemoveAll(del => del != null && del.mCallback != null && del.mCallback.Equals(callback)) > 0;
    }
}
