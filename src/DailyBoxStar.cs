/*
 * Restores a star box's last-claim time from local storage on Init, saves it after each
 * AcceptOnce, and derives the end time from it.
 */
using UnityEngine;
using System;
using System.Globalization;

public class DailyBoxStar : DailyBoxBase
{
    public DailyBoxStar() : base(BOX_TYPE.STAR)
    {
    }

    public override void Init(DateTime _curTime, TreatureBox _treasureBox, BoxTimerFactory _boxTimerFactory)
    {
        base.Init(_curTime, _treasureBox, _boxTimerFactory);

        //初始化上次点击时间
        if (!LocalInfoLogic.m_pIns.HasKey("StarBox_LastTime"))
        {
            // The first run seeds a time one interval before now.
            LocalInfoLogic.m_pIns.SetString("StarBox_LastTime", _curTime.AddMinutes(-this.MinutesInterval).ToString(CultureInfo.InvariantCulture));
        }
        this.LastClickTime = DateTime.Parse(LocalInfoLogic.m_pIns.GetString("StarBox_LastTime", DateTime.Now.ToString(CultureInfo.InvariantCulture)), CultureInfo.InvariantCulture);
        // For example, an interval of 60 and a cache of 3 give an end three hours after the last
        // claim.
        this.EndTime = LastClickTime.AddMinutes(this.MinutesInterval * this.CacheNum);

        //重置定时器
        this.CurBoxState = DAILY_BOX_STATE.TIMING;
        this.boxTimerReset(1);
    }

    public override void AcceptOnce(DateTime _curTime)
    {
        base.AcceptOnce(_curTime);

        //记录上次领取时间
        LocalInfoLogic.m_pIns.SetString("StarBox_LastTime", this.LastClickTime.ToString(CultureInfo.InvariantCulture));
        // Uses whatever LastClickTime the base call left.
        this.EndTime = LastClickTime.AddMinutes(this.MinutesInterval * this.CacheNum);
    }

    //判断是否可以领星星
    public bool CouldGetStar()
    {
        // Any state other than timing allows stars.
        return this.CurBoxState != DAILY_BOX_STATE.TIMING;
    }
}
