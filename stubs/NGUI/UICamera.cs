// Stand-in for NGUI's UICamera, the UI's input dispatcher. Nothing is ray-cast here: the host names
// the object and calls Click, Press or Drag, which deliver the event the way NGUI would to that object.
using UnityEngine;

public class UICamera : MonoBehaviour
{
    public class MouseOrTouch
    {
        /// <summary>Screen position of the touch (taken from Input.mousePosition).</summary>
        public Vector2 pos;
    }

    /// <summary>The touch of the event being delivered.</summary>
    public static MouseOrTouch currentTouch = new MouseOrTouch();

    /// <summary>
    /// A click on go: its enabled UIButton runs onClick, its enabled UIToggle flips, its
    /// UIEventListener.onClick fires and "OnClick" is sent to it. False if go cannot be touched
    /// (inactive, or its collider is off).
    /// </summary>
    public static bool Click(GameObject go)
    {
        if (!Touchable(go)) return false;
        currentTouch = new MouseOrTouch { pos = Input.mousePosition };
        UIButton button = go.GetComponent<UIButton>();
        if (button != null && button.enabled) EventDelegate.Execute(button.onClick);
        UIToggle toggle = go.GetComponent<UIToggle>();
        if (toggle != null && toggle.enabled) toggle.Clicked();
        UIEventListener listener = go.GetComponent<UIEventListener>();
        if (listener != null && listener.onClick != null) listener.onClick(go);
        go.SendMessage("OnClick", SendMessageOptions.DontRequireReceiver);
        return true;
    }

    /// <summary>
    /// A press (pressed true) or release on go: UIEventListener.onPress fires and "OnPress" is sent
    /// with the state. A release reaches go even if it became untouchable while held.
    /// </summary>
    public static bool Press(GameObject go, bool pressed)
    {
        if (pressed ? !Touchable(go) : go == null) return false;
        currentTouch = new MouseOrTouch { pos = Input.mousePosition };
        UIEventListener listener = go.GetComponent<UIEventListener>();
        if (listener != null && listener.onPress != null) listener.onPress(go, pressed);
        go.SendMessage("OnPress", pressed, SendMessageOptions.DontRequireReceiver);
        return true;
    }

    /// <summary>
    /// A drag on go, between a press and a release, with the touch at Input.mousePosition: its
    /// start (UIEventListener.onDragStart), a move by delta (onDrag) or its end (onDragEnd).
    /// </summary>
    public static void Drag(GameObject go, Vector2 delta, bool start = false, bool end = false)
    {
        currentTouch = new MouseOrTouch { pos = Input.mousePosition };
        UIEventListener listener = go.GetComponent<UIEventListener>();
        if (listener == null) return;
        if (start && listener.onDragStart != null) listener.onDragStart(go);
        else if (end && listener.onDragEnd != null) listener.onDragEnd(go);
        else if (!start && !end && listener.onDrag != null) listener.onDrag(go, delta);
    }

    private static bool Touchable(GameObject go)
    {
        if (go == null || !go.activeInHierarchy) return false;
        Collider col = go.GetComponent<Collider>();
        return col == null || col.enabled;
    }
}
