using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The limited-time activities, from the activity centre's list: those running this week and those
/// running now (the flash awards). They tick only while the server time is synced.
/// </summary>
public class ActivityLogic
{
    private static ActivityLogic _pIns = null;

    public static ActivityLogic m_pIns
    {
        get
        {
            if (_pIns == null)
            {
                _pIns = new ActivityLogic();
            }
            return _pIns;
        }
    }

    private ActivityLogic() { }

    public bool TickEnable
    {
        get { return Singleton<ServerTimeManager>.Instance.TickEnable; }
    }

    public DateTime CurServerTime
    {
        get { return Singleton<ServerTimeManager>.Instance.CurTime; }
    }

    public IList<SeasonInfo> WeeklyInfoLst
    {
        get
        {
            DateTime now = Singleton<ServerTimeManager>.Instance.CurTime;
            DateTime weekStart = now.Date.AddDays(-(((int)now.DayOfWeek + 6) % 7));
            return activities.FindAll((_a) => _a.BeginTime < weekStart.AddDays(7) && _a.EndTime > weekStart);
        }
    }

    public IList<SeasonInfo> FlashAwardInfoLst
    {
        get { return activities.FindAll((_a) => _a.IsActive(Singleton<ServerTimeManager>.Instance.CurTime)); }
    }

    private List<SeasonInfo> activities
    {
        get
        {
            IList<SeasonInfo> lst = Singleton<ActivityItemManager>.Instance.ActivityLst;
            return lst == null ? new List<SeasonInfo>() : new List<SeasonInfo>(lst);
        }
    }
}

/// <summary>
/// The summer package: bought once (saved).
/// </summary>
public class SummerTimeLimit
{
    private static SummerTimeLimit _pIns = null;

    public static SummerTimeLimit m_pIns
    {
        get
        {
            if (_pIns == null)
            {
                _pIns = new SummerTimeLimit();
            }
            return _pIns;
        }
    }

    public bool SummerPackageHasBuy
    {
        get { return LocalInfoLogic.m_pIns.GetInt("SummerPackageHasBuy", 0) == 1; }
        set { LocalInfoLogic.m_pIns.SetInt("SummerPackageHasBuy", value ? 1 : 0); }
    }
}

/// <summary>
/// The limited-time entries on screen: the Iron Face package button, and whether the limited
/// activity may be entered (while its activities run).
/// </summary>
public class TimeLimitView : MonoBehaviour
{
    public static TimeLimitView instance;

    public GameObject IconFacePackageBtn_Obj;

    void Awake()
    {
        instance = this;
    }

    public bool AllowEnter
    {
        get { return ActivityLogic.m_pIns.FlashAwardInfoLst.Count > 0; }
    }
}
