/// <summary>
/// A level box's check tip: start its unlock timer, or open it at once for gems. When another box
/// is already timing, starting buys the next VIP level, after which the box starts by itself;
/// with too few gems the need-more tip shows, and the box opens once gems are bought.
/// </summary>
public class CheckLevelBoxTip : TipBase
{
    private BoxPanelLogic boxPanel;

    private LevelBoxColumnView curColumn;

    public void Init(BoxPanelLogic _boxPanel)
    {
        boxPanel = _boxPanel;
    }

    public void Show(LevelBoxColumnView _column)
    {
        curColumn = _column;
        ContentLabel.SetText("宝箱 " + _column.CurIndex);
        Show(true);
    }

    public void Invoke_StartTimingBtn()
    {
        Show(false);
        if (!curColumn.StartTiming())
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
        if (!useGems(curColumn.OpenGems))
        {
            Pop.ToOpenLevelBox = true;
            return;
        }
        curColumn.OpenBox();
        boxPanel.InitShow();
    }
}
