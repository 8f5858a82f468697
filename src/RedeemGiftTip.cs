/// <summary>
/// The input for a gift code (CDK).
/// </summary>
public class RedeemGiftTip : TipBase
{
    public UIInput CDK;

    protected override string Text
    {
        get { return "请输入兑换码"; }
    }

    public override void Invoke_Close()
    {
        Pop.Invoke_CloseRedeemPanel();
    }
}
