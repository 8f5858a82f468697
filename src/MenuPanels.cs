using UnityEngine;

/// <summary>
/// The registration panel: its title, a name to register with, and the panel a registration leads to.
/// </summary>
public class RegistPanel : MonoBehaviour
{
    public static RegistPanel m_pIns;

    public UILabel TitleLab;
    public UILabel UserNameLab;

    private PANEL_NAME targetPanel;

    void Awake()
    {
        m_pIns = this;
    }

    public void InitTitle(string _title, PANEL_NAME _targetPanel)
    {
        TitleLab.SetText(_title);
        targetPanel = _targetPanel;
    }

    /// <summary>
    /// A random name to register with.
    /// </summary>
    public void Invoke_RndUserName()
    {
        UserNameLab.SetText("玩家" + Random.Range(10000, 100000));
    }

    /// <summary>
    /// Registers under the name shown; once the account has it, the target panel comes in.
    /// </summary>
    public void Invoke_Regist()
    {
        Singleton<ServerLogic>.Instance.Regist(UserNameLab.text, "0", (_reply) => UILogic.m_pIns.BringIn(targetPanel),
            (_err) => PopPackageLogic.m_pIns.ShowRequestFail(_err));
    }
}

/// <summary>
/// The VIP panel: m_bIsVipInfoPanel while it shows the player's VIP level.
/// </summary>
public class VipSystemPanelLogic : MonoBehaviour
{
    public static VipSystemPanelLogic m_pIns;

    public bool m_bIsVipInfoPanel;

    public UILabel VipLevelLab;

    void Awake()
    {
        m_pIns = this;
    }

    void OnEnable()
    {
        m_bIsVipInfoPanel = true;
        VipLevelLab.SetText(Singleton<VipRunningData>.Instance.GetVipInfo().Name);
    }

    void OnDisable()
    {
        m_bIsVipInfoPanel = false;
    }
}

/// <summary>
/// The rank's detail panel: enter while the rank season runs, else it is not open.
/// </summary>
public class RankDetailPanel : MonoBehaviour
{
    public static RankDetailPanel m_pIns;

    public UISprite EnterBtn;
    public UISprite NotOpenTip;

    void Awake()
    {
        m_pIns = this;
    }

    /// <summary>
    /// Shown, the panel reads the season afresh: the rank reply and the server time may have come
    /// since.
    /// </summary>
    void OnEnable()
    {
        RefreshBtnShow();
    }

    public void RefreshBtnShow()
    {
        RankDetailPanel.showSeason(Singleton<ClientRankLogic>.Instance.CurSeasonInfo, EnterBtn, NotOpenTip);
    }

    internal static void showSeason(SeasonInfo _season, UISprite _enterBtn, UISprite _notOpenTip)
    {
        bool open = _season != null && Singleton<ServerTimeManager>.Instance.TickEnable && _season.IsActive(Singleton<ServerTimeManager>.Instance.CurTime);
        _enterBtn.gameObject.SetActive(open);
        _notOpenTip.gameObject.SetActive(!open);
    }
}

/// <summary>
/// The funny rank's detail panel, likewise for the funny rank season.
/// </summary>
public class FunnyRankDetailPanel : MonoBehaviour
{
    public static FunnyRankDetailPanel m_pIns;

    public UISprite EnterBtn;
    public UISprite NotOpenTip;

    void Awake()
    {
        m_pIns = this;
    }

    void OnEnable()
    {
        RefreshBtnShow();
    }

    public void RefreshBtnShow()
    {
        RankDetailPanel.showSeason(Singleton<FunnyRankLogic>.Instance.CurSeasonInfo, EnterBtn, NotOpenTip);
    }
}

/// <summary>
/// The run's pause panel: its continue is GameUIController._invoke_ResumeGame; its return leaves the run.
/// </summary>
public class PausePanelLogic : MonoBehaviour
{
    public static PausePanelLogic m_pIns;

    void Awake()
    {
        m_pIns = this;
    }

    /// <summary>
    /// The run goes off pause and is left as the run's panel leaves it.
    /// </summary>
    public void Invoke_Return()
    {
        GameUIController.m_pIns._invoke_ResumeGame();
        MainPanelLogic.m_pIns.Invoke_Return();
    }
}

/// <summary>
/// The mail panel: how many mails wait, as the last refresh fetched them, and the way back.
/// </summary>
public class MailPanelLogic : MonoBehaviour
{
    public static MailPanelLogic m_pIns;

    public UILabel MailCountLab;

    void Awake()
    {
        m_pIns = this;
    }

    public void ShowMailCount(int _count)
    {
        MailCountLab.SetText("邮件: " + _count);
    }

    /// <summary>
    /// Back to the panel the mails were entered from.
    /// </summary>
    public void Invoke_Return()
    {
        UILogic.m_pIns.BringLastPanelIn();
    }
}
