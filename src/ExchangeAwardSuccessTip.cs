/*
 * Lists what a lantern shop exchange brought, as the text AwardText makes from the award map. Init
 * must run first, because closing goes through the panel it keeps.
 */
using System.Collections.Generic;

/// <summary>
/// Lists what a lantern shop exchange brought.
/// </summary>
public class ExchangeAwardSuccessTip : TipBase
{
    private LanternShopPanelLogic shopPanel;

    public void Init(LanternShopPanelLogic _shopPanel)
    {
        shopPanel = _shopPanel;
    }

    public void Bind(IDictionary<ChipType, int> _awardMap)
    {
        ContentLabel.SetText(AwardText(_awardMap));
        Show(true);
    }

    public void Close()
    {
        Show(false);
    }

    /// <summary>
    /// The close button does not call Show(false) here; it hands closing to the shop panel's
    /// handler.
    /// </summary>
    public override void Invoke_Close()
    {
        shopPanel.Invoke_CloseExPanel();
    }
}
