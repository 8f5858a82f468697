using UnityEngine;

/// <summary>
/// The pop-up of the add-up login award: the day and its award, taken once or, after a video,
/// twice.
/// </summary>
public class DailyLogPanel : MonoBehaviour
{
    public static DailyLogPanel m_pIns;

    public UILabel AwardLab;

    void Awake()
    {
        m_pIns = this;
    }

    public void Show(DailyLogLogic.DailyLogAward _award)
    {
        AwardLab.text = "Day " + (Singleton<DailyLogLogic>.Instance.LogDays + 1) + ": " + _award.Value + " " + _award.Currency;
        gameObject.SetActive(true);
    }

    public void Invoke_GetAward()
    {
        takeAward(1);
    }

    /// <summary>
    /// The reward of the video: today's award twice.
    /// </summary>
    public void DoubleTodayAward()
    {
        takeAward(2);
    }

    private void takeAward(int _times)
    {
        if (Singleton<DailyLogLogic>.Instance.AcceptTodayAward(_times))
        {
            SoundController.m_pIns.PlaySoundByName("GetProp", false);
        }
        gameObject.SetActive(false);
    }
}
