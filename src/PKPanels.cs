using UnityEngine;

/// <summary>
/// The PK entrance: the free entries a day that the VIP level gives, and the season's progress.
/// </summary>
public class PKEntrancePanelLogic : MonoBehaviour
{
    public static PKEntrancePanelLogic m_pIns;

    public UILabel FreeTimesLab;
    public UISprite PKProgress;
    public UILabel PKSeasonLab;

    void Awake()
    {
        m_pIns = this;
        VipUpgradeRefreshFreeTimes();
    }

    /// <summary>
    /// Shown, the panel shows the season's progress; under a pop-up whose close shows it (the iron
    /// face package, a hero unlocked), that close does.
    /// </summary>
    void OnEnable()
    {
        PopPackageLogic pop = PopPackageLogic.m_pIns;
        PKProgress.gameObject.SetActive(false);
        pop.IsShowPKIF = pop.AllPackageParObjLst.Exists(_tip => _tip.activeSelf && (_tip.GetComponent<IronFacePackageTip>() != null || _tip.GetComponent<UnlockSuccessTip>() != null));
        if (!pop.IsShowPKIF)
            ShowPKProgress();
    }

    /// <summary>
    /// The free PK entries a day of the current VIP level.
    /// </summary>
    public int FreeTimes
    {
        get { return Singleton<VipRunningData>.Instance.GetVipInfo().PKFreeTimes; }
    }

    public void VipUpgradeRefreshFreeTimes()
    {
        FreeTimesLab.SetText("免费次数: " + FreeTimes);
    }

    /// <summary>
    /// Enters a PK match: the item-begin panel, where the match starts, comes in.
    /// </summary>
    public void Invoke_EnterPK()
    {
        GameModeControl mode = Singleton<GameModeControl>.Instance;
        mode.LastGameMode = mode.CurGameMode;
        mode.CurGameMode = GAME_MODE.PK_MODE;
        UILogic.m_pIns.BringIn(PANEL_NAME.ITEMBEGIN_PANEL);
    }

    /// <summary>
    /// Sets the match up: its first turn on the first road model and theme, and the run's PK
    /// progress bar shown.
    /// </summary>
    public void PKSet()
    {
        PKRunningLogic.m_pIns.Init(new PKProgressInfo());
        if (PKProgressbar.m_pIns != null)
        {
            PKProgressbar.m_pIns.gameObject.SetActive(true);
        }
    }

    /// <summary>
    /// The season's time while it runs, else that PK is closed.
    /// </summary>
    public void ShowPKProgress()
    {
        PKActivityManager pk = Singleton<PKActivityManager>.Instance;
        PKSeasonLab.SetText(pk.IsActive() ? pk.CurSeasonInfo.BeginTime.ToString("MM-dd") + " ~ " + pk.CurSeasonInfo.EndTime.ToString("MM-dd") : "PK未开启");
        PKProgress.gameObject.SetActive(true);
    }
}

/// <summary>
/// The run's PK progress bar, on the run's panel; shown for PK runs only.
/// </summary>
public class PKProgressbar : MonoBehaviour
{
    public static PKProgressbar m_pIns;

    void Awake()
    {
        m_pIns = this;
    }

    /// <summary>
    /// A run that is not PK: the bar goes.
    /// </summary>
    public void NonePKInit()
    {
        gameObject.SetActive(false);
    }
}

/// <summary>
/// The PK ticket wheels: one ticket type at a time, with the tickets held and the spins left today.
/// </summary>
public class PKLotteryPanel : MonoBehaviour
{
    public static PKLotteryPanel m_pIns;

    public UILabel TicketTypeLab;
    public UILabel TicketNumLab;
    public UILabel RemainLab;
    public UILabel StateLab;

    private TICKET_TYPE curType;

    void Awake()
    {
        m_pIns = this;
    }

    /// <summary>
    /// Shown, the panel reads the counts afresh: the server's wheel config may have come since.
    /// </summary>
    void OnEnable()
    {
        switchLottery(curType);
    }

    public void Invoke_SwitchCuLottery()
    {
        switchLottery(TICKET_TYPE.Cu);
    }

    public void Invoke_SwitchAgLottery()
    {
        switchLottery(TICKET_TYPE.Ag);
    }

    public void Invoke_SwitchAuLottery()
    {
        switchLottery(TICKET_TYPE.Au);
    }

    /// <summary>
    /// Spins the wheel of the ticket shown: the server draws the prize, which is granted and shown,
    /// then a ticket and one of today's spins go, and the spin is recorded; without a ticket, or
    /// with today's spins used, the panel says so. A failed request spends nothing.
    /// </summary>
    public void Invoke_Lottery()
    {
        int answer = Singleton<PKLotteryManager>.Instance.CanPKLotteryOnce(curType);
        if (answer != 1)
        {
            StateLab.SetText(answer == -1 ? "没有奖券" : "今日次数已用完");
            return;
        }
        TICKET_TYPE type = curType;
        Singleton<ServerLogic>.Instance.PKSlot(type, (_reply) =>
        {
            PopPackageLogic.m_pIns.AcceptAndPopGiftAward(LitJson.JsonMapper.ToObject(_reply.Split('|')[1])["award"].ToString());
            Singleton<PKLotteryManager>.Instance.PKLotteryOnce(type);
            Singleton<CollectManager>.Instance.CollectInfo(type);
            PlayLotterySound();
            switchLottery(curType);
        }, (_err) => PopPackageLogic.m_pIns.ShowRequestFail("网络请求失败，请稍后重试！"));
    }

    private void switchLottery(TICKET_TYPE _type)
    {
        curType = _type;
        StateLab.SetText(string.Empty);
        TicketTypeLab.SetText(_type);
        TicketNumLab.SetText(Singleton<PKLotteryManager>.Instance.GetPKLotteryNumber(_type));
        RemainLab.SetText(Singleton<PKLotteryManager>.Instance.GetPKLotteryRemainNumber(_type));
    }

    public void PlayLotterySound()
    {
        SoundController.m_pIns.PlaySoundByName("PKLottery", false);
    }
}
