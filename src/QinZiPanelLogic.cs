using UnityEngine;

/// <summary>
/// The parent–child mode's panel; it shows the reward the wheel drew.
/// </summary>
public class QinZiPanelLogic : MonoBehaviour
{
    public static QinZiPanelLogic m_pIns;

    public UILabel LottoryResultLab;

    void Awake()
    {
        m_pIns = this;
    }

    public void ShowLottoryResult(string _result)
    {
        LottoryResultLab.SetText(_result);
    }
}
