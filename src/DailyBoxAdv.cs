using System;
using UnityEngine;

/// <summary>
/// The daily box opened by a video: its gold once a day.
/// </summary>
public class DailyBoxAdv : MonoBehaviour
{
    public static DailyBoxAdv instance;

    public UILabel AwardLab;

    public int AwardGold = 500;

    void Awake()
    {
        instance = this;
    }

    /// <summary>
    /// The video's reward: the box's gold, when it is not opened today yet.
    /// </summary>
    public void GetAwad()
    {
        string today = DateTime.Now.ToString("yyyy-MM-dd");
        if (LocalInfoLogic.m_pIns.GetString("DailyBoxAdvDay", string.Empty) == today)
        {
            AwardLab.text = "Opened today";
            return;
        }
        LocalInfoLogic.m_pIns.SetString("DailyBoxAdvDay", today);
        GameRunningData.m_pIns.UpdateGold(AwardGold);
        AwardLab.text = "+" + AwardGold + " gold";
    }
}
