/*
 * Gates an action on the seconds elapsed since a stored moment. Start loads that moment from
 * PlayerPrefs under keys prefixed with saveKey. Each Update reads the current time, puts the
 * elapsed seconds in chargeSec and compares them with rewardSec. The result swaps adsBtn and
 * originBtn, or in attendance mode calls the attendance manager. TimeSetNow restarts the wait by
 * storing the current time, and setting LastTimeSave makes the next Update write the stored fields
 * once.
 */
using System;
using UnityEngine;

public class TimerManager : MonoBehaviour
{
    public bool isForAttendance;
    public bool LastTimeSave;
    public string saveKey;

    [Header("[ LastData ]")]
    public int lastYear;
    public int lastMonth;
    public int lastDay;
    public int lastTime;
    public int lastMin;
    public int lastSec;

    public DateTime lastDate;

    [Header("[ NowData ]")]
    public int nowYear;
    public int nowMonth;
    public int nowDay;
    public int nowTime;
    public int nowMin;
    public int nowSec;

    public DateTime nowDate;

    /// <summary>
    /// Midnight on 1 January of the saved year; both dates are measured from it so their Days
    /// counts share one base.
    /// </summary>
    DateTime computeDate;

    [Header("[ Second ]")]
    public int rewardSec;
    public int chargeSec;

    public bool isCanOpen;

    public GameObject adsBtn;
    public GameObject originBtn;

    public AttendanceManager attendance;

    private void Start()
    {
        // The field's current value is the default, so with no saved key the inspector value
        // stays.
        lastYear = PlayerPrefs.GetInt(saveKey + "lastYear", lastYear);
        lastMonth = PlayerPrefs.GetInt(saveKey + "lastMonth", lastMonth);
        lastDay = PlayerPrefs.GetInt(saveKey + "lastDay", lastDay);
        lastTime = PlayerPrefs.GetInt(saveKey + "lastTime", lastTime);
        lastMin = PlayerPrefs.GetInt(saveKey + "lastMin", lastMin);
        lastSec = PlayerPrefs.GetInt(saveKey + "lastSec", lastSec);

        PlayerPrefs.Save();
    }

    private void Update()
    {
        nowYear = DateTime.Now.Year;
        nowMonth = DateTime.Now.Month;
        nowDay = DateTime.Now.Day;
        nowTime = DateTime.Now.Hour;
        nowMin = DateTime.Now.Minute;
        nowSec = DateTime.Now.Second;

        // A year below 2000, such as the 0 left when nothing is saved, counts as no stored moment:
        // it is stamped now, so chargeSec starts at 0.
        if (lastYear < 2000)
        {
            TimeSetNow();
        }

        nowDate = new DateTime(nowYear, nowMonth, nowDay, nowTime, nowMin, nowSec);
        // The saved parts must form a valid date, or the DateTime constructor throws.
        lastDate = new DateTime(lastYear, lastMonth, lastDay, lastTime, lastMin, lastSec);

        computeDate = new DateTime(lastYear, 1, 1, 0, 0, 0);

        TimeSpan subNow = nowDate - computeDate;
        TimeSpan subOld = lastDate - computeDate;

        // Each side converts its moment to a second count before subtracting. For example, a save
        // at 10:00:00 and a check at 10:00:30 on the same day gives 30. subNow.Days already spans a
        // year change, so both sides take the saved year's term.
        chargeSec = (nowSec + (nowMin * 60) + (nowTime * 3600) + (subNow.Days * 86400) + (lastYear * 31536000)) -
                     (lastSec + (lastMin * 60) + (lastTime * 3600) + (subOld.Days * 86400) + (lastYear * 31536000));


        isCanOpen = (chargeSec >= rewardSec);
        
        if (!isForAttendance)
        {
            adsBtn.SetActive(isCanOpen);
            originBtn.SetActive(!isCanOpen);
        }
        else
        {
            if (isCanOpen)
            {
                // This runs on every frame while the wait has passed, not once.
                attendance.dailyOpen();
            }
        }

        if (LastTimeSave)
        {
            PlayerPrefs.SetInt(saveKey + "lastYear", lastYear);
            PlayerPrefs.SetInt(saveKey + "lastMonth", lastMonth);
            PlayerPrefs.SetInt(saveKey + "lastDay", lastDay);
            PlayerPrefs.SetInt(saveKey + "lastTime", lastTime);
            PlayerPrefs.SetInt(saveKey + "lastMin", lastMin);
            PlayerPrefs.SetInt(saveKey + "lastSec", lastSec);
            PlayerPrefs.Save();

            // Cleared after writing, so each request saves once.
            LastTimeSave = false;
        }
    }

    /// <summary>
    /// Copies the now fields captured by the latest Update, so the next frame computes chargeSec as
    /// 0 and, for a positive rewardSec, isCanOpen turns false.
    /// </summary>
    public void TimeSetNow()
    {
        lastYear = nowYear;
        lastMonth = nowMonth;
        lastDay = nowDay;
        lastTime = nowTime;
        lastMin = nowMin;
        lastSec = nowSec;

        PlayerPrefs.SetInt(saveKey + "lastYear", lastYear);
        PlayerPrefs.SetInt(saveKey + "lastMonth", lastMonth);
        PlayerPrefs.SetInt(saveKey + "lastDay", lastDay);
        PlayerPrefs.SetInt(saveKey + "lastTime", lastTime);
        PlayerPrefs.SetInt(saveKey + "lastMin", lastMin);
        PlayerPrefs.SetInt(saveKey + "lastSec", lastSec);
        PlayerPrefs.Save();
    }
}
