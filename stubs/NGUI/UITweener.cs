// Stand-in for NGUI's UITweener and TweenAlpha: a tween runs while enabled, advancing over its
// duration each Update (in unscaled time unless ignoreTimeScale is off).
using UnityEngine;

public abstract class UITweener : MonoBehaviour
{
    public enum Style
    {
        Once,
        Loop,
    }

    public Style style = Style.Once;
    public float duration = 1f;
    public bool ignoreTimeScale = true;

    private float mFactor;

    /// <summary>How far the tween is, 0 (from) to 1 (to).</summary>
    public float tweenFactor
    {
        get { return mFactor; }
    }

    /// <summary>Plays toward "to" from where the tween is.</summary>
    public void PlayForward()
    {
        enabled = true;
    }

    /// <summary>Back to "from", applied at once.</summary>
    public void ResetToBeginning()
    {
        mFactor = 0f;
        OnUpdate(mFactor);
    }

    protected void Update()
    {
        float delta = ignoreTimeScale ? Time.unscaledDeltaTime : Time.deltaTime;
        mFactor += duration > 0f ? delta / duration : 1f;
        if (style == Style.Loop)
        {
            if (mFactor > 1f) mFactor -= Mathf.Floor(mFactor);
            OnUpdate(mFactor);
            return;
        }
        // Once: at the end the tween turns itself off.
        mFactor = Mathf.Min(mFactor, 1f);
        OnUpdate(mFactor);
        if (mFactor >= 1f) enabled = false;
    }

    /// <summary>Applies the tween at factor 0..1.</summary>
    protected abstract void OnUpdate(float factor);
}

/// <summary>Fades the alpha of the widget on the same object from "from" to "to".</summary>
public class TweenAlpha : UITweener
{
    public float from = 1f;
    public float to = 1f;

    protected override void OnUpdate(float factor)
    {
        UIWidget widget = GetComponent<UIWidget>();
        if (widget != null) widget.alpha = Mathf.Lerp(from, to, factor);
    }
}
