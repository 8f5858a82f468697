/// <summary>
/// Offers the next VIP level: its badge, the player's VIP level, and the buff the offer is about.
/// </summary>
public class VipTip : TipBase
{
    public UISprite VipIcon;

    public UILabel BuffLabel;

    /// <summary>
    /// _tag is the badge sprite of the level on offer.
    /// </summary>
    public void ShowCurVipTipInfo(VipBuffType _type, string _tag, int _level, Vip _vipInfo)
    {
        VipIcon.spriteName = _tag;
        ContentLabel.SetText("VIP" + _level);
        BuffLabel.SetText(_type);
        Show(true);
    }

    public void Invoke_Buy()
    {
        Pop.Invoke_ButtomVipTipBuy();
    }
}
