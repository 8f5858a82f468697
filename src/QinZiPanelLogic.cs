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

    /// <summary>
    /// Enters the parent–child mode: the item-begin panel, where its runs start, comes in.
    /// </summary>
    public void Invoke_EnterQinZi()
    {
        GameModeControl mode = Singleton<GameModeControl>.Instance;
        mode.LastGameMode = mode.CurGameMode;
        mode.CurGameMode = GAME_MODE.QINZI_MODE;
        UILogic.m_pIns.BringIn(PANEL_NAME.ITEMBEGIN_PANEL);
    }
}

/// <summary>
/// The parent–child mode's rounds: the child and a parent take turns, the child first, each running
/// one round for the same goal.
/// </summary>
public class QinZiLogic
{
    private static QinZiLogic _pIns = null;

    public static QinZiLogic m_pIns
    {
        get
        {
            if (_pIns == null)
            {
                _pIns = new QinZiLogic();
            }
            return _pIns;
        }
    }

    private int round;

    /// <summary>
    /// Whether the child runs the round under way.
    /// </summary>
    public bool IsChildPlay { get; private set; }

    /// <summary>
    /// Begins the next round when the run is in the parent–child mode, saying who runs.
    /// </summary>
    public void QinZiGameStart()
    {
        if (!Singleton<GameModeControl>.Instance.IsInQinZiMode())
        {
            return;
        }
        IsChildPlay = round++ % 2 == 0;
        Debug.Log(QinZiConfig.WitchPlayDesMap[IsChildPlay].Desc1);
    }
}
