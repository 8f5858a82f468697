/*
 * Tracks server time after a single sync. It stores the server time and the local clock at that
 * moment, and Tick adds the local time passed since then. A date change shows up either in a new
 * sync or while Tick is running. It is written to local storage as LastServerTime and raised
 * through static events; one of those events resets the PK lottery's daily allowance. TickEnable
 * follows whether the last sync worked, and it raises OnConnectNetEvent every time it is set.
 */
using System;
using System.Globalization;
using UnityEngine;

public class ServerTimeManager
{
    public static event Action<DateTime> OnDateChange4RefreshEvent;
    private bool tickEnable;
    private bool isInit = false;
    private DateTime serverTimeWhenStart;
    private DateTime curLocalTimeWhenSuccess;
    /// <summary>
    /// Starts far in the past until the first sync. The first assignment to CurTime raises no date
    /// events, so this placeholder never counts as a date change.
    /// </summary>
    private DateTime curTime = DateTime.Now.AddYears(-1000);

    private ServerTimeManager()
    {
        // OnDateChange4RefreshEvent is static but subscribed here, so every date change, from
        // either source, resets the allowed PK draws.
        OnDateChange4RefreshEvent += refreshAllowedLotteryCount;
        ServerTime.OnGetServerTimeSuccess += OnGetServerTimeSuccessHandler;
        ServerTime.OnGetServerTimeFailed += OnGetServerTimeFailedHandler;
    }

    private void refreshAllowedLotteryCount(DateTime _newDate)
    {
        Singleton<PKLotteryManager>.Instance.RefreshAllowedLC();
    }



    private void OnGetServerTimeSuccessHandler(string[] _strs)
    {
        DateTime newTime = new DateTime();
        newTime = DateTime.Parse(_strs[0], CultureInfo.InvariantCulture);
        // Set before the start pair below, so that CurTime and serverTimeWhenStart begin from the
        // same instant.
        CurTime = newTime;
        serverTimeWhenStart = newTime;
        curLocalTimeWhenSuccess = DateTime.Now;
        LocalInfoLogic.m_pIns.SetString("curLoginTime", newTime.ToString());
        TimeLimitActivityColdDown.instance.RefreshFaceIconGetNum();
        // Turning ticking on here also makes IsNewDate able to return true.
        TickEnable = true;

        if (IsNewDate() && OnDateChange4RefreshEvent != null)
        {
            OnDateChange4RefreshEvent(curTime);
        }
        // Saved only after the new-date check, so that check compares against the date saved
        // before (the previous sync's, or a date change's).
        LocalInfoLogic.m_pIns.SetString("LastServerTime", newTime.ToString(CultureInfo.InvariantCulture));
    }

    private void OnGetServerTimeFailedHandler(string[] _strs)
    {
        TickEnable = false;
    }

    public bool TickEnable
    {
        get { return tickEnable; }
        // OnConnectNetEvent fires on every assignment, even when the value does not change, and it
        // fires before the field is updated.
        set
        {
            if (null != OnConnectNetEvent)
            {
                OnConnectNetEvent(value);
            }
            tickEnable = value;
        }
    }
    public event Action<bool> OnConnectNetEvent;

    /// <summary>
    /// An empty saved string gives null, and IsNewDate then returns false.
    /// </summary>
    private DateTime? lastServerTime
    {
        get
        {
            string stime = LocalInfoLogic.m_pIns.GetString("LastServerTime", "1/1/2016 12:00:00");
            if (stime.Equals(string.Empty))
                return null;
            else
                return DateTime.Parse(stime, CultureInfo.InvariantCulture);
        }
    }

    public bool IsNewDate()
    {
        // Compares only calendar dates. While ticking is off it always returns false.
        return TickEnable && (lastServerTime != null && lastServerTime.Value.Date != CurTime.Date);
    }

    public DateTime CurTime
    {
        get
        {
            return curTime;
        }
        private set
        {
            // The first assignment only marks the value as set. Date events fire only on later
            // assignments whose date differs from the current one.
            if (!isInit)
            {
                isInit = true;
            }
            else if (curTime.Date != value.Date)
            {
                // Recorded as the last server date, so a sync later on the same day is not a new
                // date again.
                LocalInfoLogic.m_pIns.SetString("LastServerTime", value.ToString(CultureInfo.InvariantCulture));
                if (OnDateChangeEvent != null)
                {
                    OnDateChangeEvent(value);
                }
                if (OnDateChange4RefreshEvent != null)
                {
                    OnDateChange4RefreshEvent(value);
                }
            }

            curTime = value;
        }
    }
    public static event Action<DateTime> OnDateChangeEvent;

    public void Tick()
    {
        if (!TickEnable)
            return;

        // Server time at sync plus the local time passed since. If the sync returned 10:00 when
        // the local clock read 09:58 and the local clock now reads 10:03, CurTime becomes 10:05.
        CurTime = serverTimeWhenStart.Add(DateTime.Now.Subtract(curLocalTimeWhenSuccess));
    }
}
