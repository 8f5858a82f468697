using System;
using UnityEngine;

/// <summary>
/// A daily box on screen: shows "Ready" or the time left to its next claim; a click claims it
/// when ready.
/// </summary>
public class TreatureBox : MonoBehaviour
{
    public UILabel TimeLabel;

    [HideInInspector]
    public DailyBoxBase Box;

    void Update()
    {
        TimeSpan left = Box.LastClickTime.AddMinutes(Box.MinutesInterval) - DateTime.Now;
        TimeLabel.text = Box.CurBoxState != DAILY_BOX_STATE.TIMING ? "Ready" : (left > TimeSpan.Zero ? left : TimeSpan.Zero).ToString(@"hh\:mm\:ss");
    }

    public void Invoke_Open()
    {
        if (Box.CurBoxState != DAILY_BOX_STATE.TIMING)
            Box.AcceptOnce(DateTime.Now);
    }
}
