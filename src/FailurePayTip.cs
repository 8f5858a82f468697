/// <summary>
/// Shown when a purchase fails.
/// </summary>
public class FailurePayTip : TipBase
{
    protected override string Text
    {
        get { return "购买失败，请稍后重试"; }
    }
}
