/// <summary>
/// Shown when a gift code cannot be sent.
/// </summary>
public class RedeemGiftNetFailedTip : TipBase
{
    protected override string Text
    {
        get { return "网络异常，请稍后重试"; }
    }
}
