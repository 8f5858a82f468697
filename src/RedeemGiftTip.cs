/// <summary>
/// The input for a gift code (CDK).
/// </summary>
public class RedeemGiftTip : TipBase
{
    public UIInput CDK;

    public override void Invoke_Close()
    {
        Pop.Invoke_CloseRedeemPanel();
    }
}
