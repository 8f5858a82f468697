using UnityEngine;
using System;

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
            LocalInfoLogic.m_pIns.SetString("FreeBox_LastTime", _curTime.AddMinutes(-this.MinutesInterval).ToString());
        }       
        // The stored string is parsed back with the device culture's format, matching how ToString
        // wrote it.
        this.LastClickTime = DateTime.Parse(LocalInfoLogic.m_pIns.GetString("FreeBox_LastTime", DateTime.Now.ToString()));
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
        LocalInfoLogic.m_pIns.SetString("FreeBox_LastTime", this.LastClickTime.ToString());
        this.EndTime = LastClickTime.AddMinutes(this.MinutesInterval * this.CacheNum);

    }
}
