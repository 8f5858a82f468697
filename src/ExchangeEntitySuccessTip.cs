/// <summary>
/// Shown when an entity (a real thing) is exchanged; it is sent through the mail, which the tip
/// can open.
/// </summary>
public class ExchangeEntitySuccessTip : TipBase
{
    private LanternShopPanelLogic shopPanel;

    public void InitCurPanel(LanternShopPanelLogic _shopPanel)
    {
        shopPanel = _shopPanel;
    }

    public void InitShow(ChipType _entityType)
    {
        ContentLabel.SetText(_entityType + " 兑换成功");
        Show(true);
    }

    public void Invoke_GotoMail()
    {
        Show(false);
        shopPanel.Invoke_GotoMail();
    }
}
