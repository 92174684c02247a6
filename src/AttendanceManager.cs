/*
 * Runs a daily attendance board of DayObject slots. Start resets every day to uncleared once the
 * last day is cleared or the timer allows opening, then numbers each day and disables all
 * colliders, and dailyOpen makes one slot clickable.
 */
using UnityEngine;

public class AttendanceManager : MonoBehaviour
{
    public TimerManager timer;

    public DayObject[] dayObject;
    public DayObject lastDay;
    // Use this for initialization
    void Start ()
    {
        lastDay.ClearCheck();

        if (lastDay.isClear || timer.isCanOpen)
        {
            for (int i = 0; i < dayObject.Length; i++)
            {
                dayObject[i].Clear(false);
            }
        }

        for (int i = 0; i < dayObject.Length; i++)
        {
            dayObject[i].transform.GetChild(1).GetComponent<UILabel>().text = (i + 1) + "day";
            // This runs after the reset, so it turns off the colliders that Clear(false) has just
            // enabled.
            dayObject[i].GetComponent<BoxCollider>().enabled = false;
        }

        // Child 0 is shown only while Wave19.isWasAtOpen is false, and that flag is read before
        // Wave19.Open() is called.
        transform.GetChild(0).gameObject.SetActive(!Wave19.isWasAtOpen);
        Wave19.Open();
    }

    public void dailyOpen()
    {
        for (int i = 0; i < dayObject.Length; i++)
        {
            // Only the first uncleared day is opened per call, and Clear(false) turns its collider
            // back on.
            if(dayObject[i].isClear == false)
            {
                dayObject[i].ClearCheck();
                dayObject[i].Clear(false);
                break;
            }
        }
    }

    // Update is called once per frame
    void Update () {
    }
}
