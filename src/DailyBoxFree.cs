using UnityEngine;
using System;
using System.Globalization;

public class DailyBoxFree:DailyBoxBase
{
    public DailyBoxFree():base(BOX_TYPE.FREE)
    {
    }

    public override void Init(DateTime _curTime, TreatureBox _treasureBox, BoxTimerFactory _boxTimerFactory)
    {
        base.Init(_curTime, _treasureBox,  _boxTimerFactory);

        //初始化上次点击时间
        if (!LocalInfoLogic.m_pIns.HasKey("FreeBox_LastTime"))
        {
            // First run seeds the last claim one interval in the past, so the box is ready at
            // once.
            LocalInfoLogic.m_pIns.SetString("FreeBox_LastTime", _curTime.AddMinutes(-this.MinutesInterval).ToString(CultureInfo.InvariantCulture));
        }       
        // The stored string is written and parsed back in the invariant culture, so a change of the
        // device's region between sessions reads it the same.
        this.LastClickTime = DateTime.Parse(LocalInfoLogic.m_pIns.GetString("FreeBox_LastTime", DateTime.Now.ToString(CultureInfo.InvariantCulture)), CultureInfo.InvariantCulture);
        // Example: interval 60, CacheNum 3, last claim 12:00 gives EndTime 15:00.
        this.EndTime = LastClickTime.AddMinutes(this.MinutesInterval * this.CacheNum);

        //重置定时器
        this.CurBoxState = DAILY_BOX_STATE.TIMING;
        this.boxTimerReset(1);      
    }

    public override void AcceptOnce(DateTime _curTime)
    {
        base.AcceptOnce(_curTime);

        //记录上次领取时间
        LocalInfoLogic.m_pIns.SetString("FreeBox_LastTime", this.LastClickTime.ToString(CultureInfo.InvariantCulture));
        this.EndTime = LastClickTime.AddMinutes(this.MinutesInterval * this.CacheNum);

    }
}
