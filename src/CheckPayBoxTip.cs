using System.Collections.Generic;

/// <summary>
/// Offers a box for gems: gold boxes cost 30, jewel boxes 60. Bought, it opens on the open-box
/// panel, which can return to the panel before; with too few gems the need-more tip shows, and
/// the purchase runs again once gems are bought.
/// </summary>
public class CheckPayBoxTip : TipBase
{
    private static readonly IDictionary<BOX_TYPE, int> GemPriceMap = new Dictionary<BOX_TYPE, int>
    {
        { BOX_TYPE.GOLD, 30 },
        { BOX_TYPE.JEWEL, 60 }
    };

    public UILabel PriceLabel;

    private PayBox curBox;

    private int curPrice;

    /// <summary>
    /// _levelProgress is the level the box belongs to.
    /// </summary>
    public void Show(BOX_TYPE _type, int _levelProgress, PayBox _box)
    {
        curBox = _box;
        curPrice = GemPriceMap.GetValueByKey(_type);
        ContentLabel.SetText(_type + " 第" + _levelProgress + "关");
        PriceLabel.SetText(CURRENCY_TYPE.GEM + " " + curPrice);
        Show(true);
    }

    public void Invoke_PurchasePayBox()
    {
        if (!useGems(curPrice))
        {
            Pop.ToBuyPayBox = true;
            return;
        }
        Singleton<CollectManager>.Instance.CollectBox(curBox, new CurrencyTypeValuePair(CURRENCY_TYPE.GEM, curPrice));
        Show(false);
        PANEL_NAME _lastPanel = UILogic.m_pIns.CurPanelName;
        UILogic.m_pIns.BringIn(PANEL_NAME.OPENBOX_PANEL);
        UILogic.m_pIns.PushPanel(_lastPanel);
    }
}
