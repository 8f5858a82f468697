using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Makes and runs the daily boxes' timers: each checks its box every few seconds and moves it out
/// of TIMING once its next claim has come.
/// </summary>
public class BoxTimerFactory : MonoBehaviour
{
    private class BoxTimer
    {
        public DailyBoxBase Box;
        public float Seconds;
        public float NextCheck;
    }

    private List<BoxTimer> timerLst = new List<BoxTimer>();

    public void ResetTimer(DailyBoxBase _box, int _seconds)
    {
        timerLst.RemoveAll(t => t.Box == _box);
        BoxTimer timer = new BoxTimer { Box = _box, Seconds = _seconds };
        timerLst.Add(timer);
        check(timer);
    }

    void Update()
    {
        foreach (BoxTimer timer in timerLst)
        {
            if (Time.time >= timer.NextCheck)
                check(timer);
        }
    }

    private void check(BoxTimer _timer)
    {
        _timer.NextCheck = Time.time + _timer.Seconds;
        if (_timer.Box.CurBoxState == DAILY_BOX_STATE.TIMING && DateTime.Now >= _timer.Box.LastClickTime.AddMinutes(_timer.Box.MinutesInterval))
            _timer.Box.CurBoxState = DAILY_BOX_STATE.READY;
    }
}
