using UnityEngine;

/// <summary>
/// The question panel. An answer round starts after a video or after more chances are bought.
/// </summary>
public class QuestionPanelLogic : MonoBehaviour
{
    public static QuestionPanelLogic m_pIns;

    public UILabel StateLab;

    /// <summary>
    /// Set while more answer chances are being bought; a successful purchase answers through
    /// Invoke_MoreAnswerChanceYes.
    /// </summary>
    public bool BuyQuesChance;

    /// <summary>
    /// The rounds started, kept over restarts.
    /// </summary>
    public int AnswerTimes
    {
        get { return LocalInfoLogic.m_pIns.GetInt("QuestionAnswerTimes", 0); }
    }

    void Awake()
    {
        m_pIns = this;
    }

    /// <summary>
    /// Yes to one more chance: the next round starts.
    /// </summary>
    public void Invoke_MoreAnswerChanceYes()
    {
        SoundController.m_pIns.PlaySoundByName("Button", false);
        StartAnswer();
    }

    public void StartAnswer()
    {
        LocalInfoLogic.m_pIns.SetInt("QuestionAnswerTimes", AnswerTimes + 1);
        CollectInfoManager.QuestionClick();
        gameObject.SetActive(true);
        StateLab.text = "Question " + AnswerTimes;
    }
}
