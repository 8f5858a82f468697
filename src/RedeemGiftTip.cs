/// <summary>
/// The input for a gift code (CDK), with its confirm and close buttons.
/// </summary>
public class RedeemGiftTip : TipBase
{
    public UIInput CDK;

    protected override string Text
    {
        get { return "请输入兑换码"; }
    }

    public void Invoke_Confirm()
    {
        Pop.Invoke_RedeemGift();
    }

    public override void Invoke_Close()
    {
        Pop.Invoke_CloseRedeemPanel();
    }
}
