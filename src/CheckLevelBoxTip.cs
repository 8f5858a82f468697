using PG;

/// <summary>
/// A level box's check tip: its type, level, award and the gems that open it now. Start its
/// unlock timer, or open it at once for gems. When as many boxes are timing as the VIP level
/// allows, starting buys the next VIP level, after which the box starts by itself; with too few
/// gems the need-more tip shows, and the box opens once gems are bought.
/// </summary>
public class CheckLevelBoxTip : TipBase
{
    private BoxPanelLogic boxPanel;

    private LevelBoxColumnView curColumn;

    private BoxInfoManager.LevelBoxRunningInfo boxInfo
    {
        get { return Singleton<BoxInfoManager>.Instance.BoxRunningInfo; }
    }

    public void Init(BoxPanelLogic _boxPanel)
    {
        boxPanel = _boxPanel;
    }

    public void Show(LevelBoxColumnView _column)
    {
        curColumn = _column;
        BoxContentManager.LevelContent content = _column.Data.Content;
        ContentLabel.SetText(content.BoxType + " 第" + content.LevelId + "关  " + AwardText(content.Award) + "  " + CURRENCY_TYPE.GEM + " " + _column.Data.OpenGems);
        Show(true);
    }

    public void Invoke_StartTimingBtn()
    {
        Show(false);
        if (!boxInfo.StartTiming(curColumn.CurIndex))
        {
            PayManager.m_pIns.NeedAutoUnlockBox = true;
            Pop.Invoke_ButtomVipTipBuy();
            return;
        }
        boxPanel.InitShow();
    }

    public void Invoke_OpenImmediately()
    {
        Show(false);
        if (!useGems(curColumn.Data.OpenGems))
        {
            Pop.ToOpenLevelBox = true;
            return;
        }
        OpenBoxPanelLogic.m_pIns.Open(boxInfo.OpenBox(curColumn.CurIndex));
        boxPanel.InitShow();
    }
}
