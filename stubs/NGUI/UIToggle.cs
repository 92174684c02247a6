// Stand-in for NGUI's UIToggle: a check box or, with a group number, one option of a radio group.
using System.Collections.Generic;
using UnityEngine;

public class UIToggle : MonoBehaviour
{
    /// <summary>The toggle whose onChange is running.</summary>
    public static UIToggle current;

    /// <summary>0: a lone check box. Otherwise turning this on turns off the others of its group.</summary>
    public int group = 0;

    public List<EventDelegate> onChange = new List<EventDelegate>();

    [SerializeField] private bool mIsActive;

    /// <summary>A change runs onChange with current set to this toggle.</summary>
    public bool value
    {
        get { return mIsActive; }
        set
        {
            if (mIsActive == value) return;
            mIsActive = value;
            if (value && group != 0)
            {
                foreach (UIToggle other in Object.FindObjectsOfType<UIToggle>())
                {
                    if (other != this && other.group == group) other.value = false;
                }
            }
            UIToggle previous = current;
            current = this;
            EventDelegate.Execute(onChange);
            current = previous;
        }
    }

    /// <summary>A click flips a check box; a group option only turns on.</summary>
    internal void Clicked()
    {
        if (group != 0 && mIsActive) return;
        value = !mIsActive;
    }
}
