/// <summary>
/// Shown when the server refuses a gift code.
/// </summary>
public class RedeemGiftFailedTip : TipBase
{
    protected override string Text
    {
        get { return "兑换码无效或已使用"; }
    }
}
