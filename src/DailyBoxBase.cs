using System;

/// <summary>
/// A daily box: one claim comes every MinutesInterval minutes after the last one, and up to
/// CacheNum claims wait to be taken. The box is TIMING while none waits; its timer, made by the
/// BoxTimerFactory, moves it out of that state.
/// </summary>
public abstract class DailyBoxBase
{
    private BoxTimerFactory timerFactory;

    protected DailyBoxBase(BOX_TYPE _boxType)
    {
        MinutesInterval = _boxType == BOX_TYPE.FREE ? 240 : 60;
        CacheNum = _boxType == BOX_TYPE.FREE ? 1 : 3;
    }

    public int MinutesInterval { get; private set; }

    public int CacheNum { get; private set; }

    public DAILY_BOX_STATE CurBoxState { get; set; }

    public DateTime LastClickTime { get; set; }

    /// <summary>
    /// When CacheNum claims are waiting.
    /// </summary>
    public DateTime EndTime { get; set; }

    public virtual void Init(DateTime _curTime, TreatureBox _treasureBox, BoxTimerFactory _boxTimerFactory)
    {
        _treasureBox.Box = this;
        timerFactory = _boxTimerFactory;
    }

    /// <summary>
    /// Takes one waiting claim: the last claim moves one interval on, or, when the box was full,
    /// to where CacheNum - 1 claims are left.
    /// </summary>
    public virtual void AcceptOnce(DateTime _curTime)
    {
        DateTime nextTime = LastClickTime.AddMinutes(MinutesInterval);
        DateTime fullTime = _curTime.AddMinutes(-MinutesInterval * (CacheNum - 1));
        LastClickTime = nextTime > fullTime ? nextTime : fullTime;
        CurBoxState = DAILY_BOX_STATE.TIMING;
        boxTimerReset(1);
    }

    /// <summary>
    /// Restarts the box's timer, which checks it now and then every _seconds seconds.
    /// </summary>
    protected void boxTimerReset(int _seconds)
    {
        timerFactory.ResetTimer(this, _seconds);
    }
}
