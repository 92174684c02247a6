// Stand-in for NGUI's UISlider: a value of 0..1; a change runs onChange.
using System.Collections.Generic;
using UnityEngine;

public class UISlider : MonoBehaviour
{
    public List<EventDelegate> onChange = new List<EventDelegate>();

    [SerializeField] private float mValue = 1f;

    public float value
    {
        get { return mValue; }
        set
        {
            float v = Mathf.Clamp01(value);
            if (mValue == v) return;
            mValue = v;
            EventDelegate.Execute(onChange);
        }
    }
}
