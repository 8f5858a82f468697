/// <summary>
/// Shown while a purchase is being paid.
/// </summary>
public class PayingTip : TipBase
{
    protected override string Text
    {
        get { return "支付中..."; }
    }
}
