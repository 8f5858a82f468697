using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Counts seconds of game time once started: each frame that it is not paused, OnProgressChange
/// gets the part gone (0 to 1); at the end the call-back runs, and a LOOP timer counts again.
/// </summary>
public class ProgressTimer
{
    public Action<float> OnProgressChange;

    private DRIVE_TYPE driveType;
    private float total;
    private float passed;
    private Action callBack;
    private bool counting;
    private bool paused;

    public ProgressTimer(DRIVE_TYPE _driveType, float _time, Action _callBack)
    {
        Reset(_driveType, _time, _callBack);
    }

    /// <summary>
    /// Stops the count and sets it up anew.
    /// </summary>
    public void Reset(DRIVE_TYPE _driveType, float _time, Action _callBack)
    {
        driveType = _driveType;
        total = _time;
        callBack = _callBack;
        passed = 0f;
        counting = false;
        paused = false;
    }

    public void StartCount()
    {
        counting = true;
        Driver.Drive(this);
    }

    public void PauseCount(bool _pause)
    {
        paused = _pause;
    }

    /// <summary>
    /// One frame; false once the count is over.
    /// </summary>
    private bool tick(float _deltaTime)
    {
        if (!counting || paused)
            return counting;
        passed = Math.Min(passed + _deltaTime, total);
        if (OnProgressChange != null)
            OnProgressChange(total > 0f ? passed / total : 1f);
        if (passed >= total)
        {
            passed = 0f;
            counting = driveType == DRIVE_TYPE.LOOP;
            if (callBack != null)
                callBack();
        }
        return counting;
    }

    /// <summary>
    /// The frame loop's hold on the timers being counted, on an object of its own.
    /// </summary>
    private class Driver : MonoBehaviour
    {
        private static Driver m_pIns;

        private readonly List<ProgressTimer> timerLst = new List<ProgressTimer>();

        public static void Drive(ProgressTimer _timer)
        {
            if (m_pIns == null)
                m_pIns = new GameObject("ProgressTimer").AddComponent<Driver>();
            if (!m_pIns.timerLst.Contains(_timer))
                m_pIns.timerLst.Add(_timer);
        }

        void Update()
        {
            foreach (ProgressTimer timer in timerLst.ToArray())
            {
                if (!timer.tick(Time.deltaTime))
                    timerLst.Remove(timer);
            }
        }
    }
}

/// <summary>
/// An item's effect in a run. It lasts its condition: seconds of game time, plus what
/// AddCondition brings. Its bar on the power-up progress panel shows the part left and comes off
/// at the end.
/// </summary>
public class ProgressCntrol
{
    private readonly int itemType;
    private readonly float condition;
    private readonly ProgressItem bar;
    private float passed;
    private bool end;

    public ProgressCntrol(int _itemType, float _condition)
    {
        itemType = _itemType;
        condition = _condition;
        bar = ProgressManager.m_pIns.AttachChild(_itemType);
    }

    /// <summary>
    /// One frame of the effect, plus _deltaCondition.
    /// </summary>
    public void Update(float _deltaCondition)
    {
        AddCondition(Time.deltaTime + _deltaCondition);
    }

    public void AddCondition(float _deltaCondition)
    {
        if (end)
            return;
        passed += _deltaCondition;
        if (bar != null)
            bar.SetValue(Math.Min(passed / condition, 1f));
        if (IsFinish())
            Finish();
    }

    /// <summary>
    /// Whether the condition is met.
    /// </summary>
    public bool IsFinish()
    {
        return passed >= condition;
    }

    /// <summary>
    /// Ends the effect, met or not: its bar comes off.
    /// </summary>
    public void Finish()
    {
        if (end)
            return;
        end = true;
        if (bar != null)
            ProgressManager.m_pIns.DetachChild(itemType);
    }

    public bool IsEnd()
    {
        return end;
    }
}
