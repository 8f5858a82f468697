/// <summary>
/// Shown when the VIP level goes up, with the new badge. Closing it grants the day's VIP award.
/// </summary>
public class VipUpgradeSuccessTip : TipBase
{
    public UISprite VipIcon;

    protected override string Text
    {
        get { return "VIP升级成功"; }
    }

    public void ShowVipUpgradeSuccess(string _tag)
    {
        VipIcon.spriteName = _tag;
        Show(true);
    }

    public override void Invoke_Close()
    {
        Pop.Invoke_CloseVipUpVipLevelSuccessPanel();
    }
}
