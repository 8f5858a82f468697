/// <summary>
/// Shown when a lantern shop exchange is refused: the reason given, or too few lanterns.
/// </summary>
public class ExchangeAwardFailTip : TipBase
{
    public void ShowExPanel(string _desc)
    {
        ContentLabel.SetText(string.IsNullOrEmpty(_desc) ? "灯笼不足，无法兑换" : _desc);
        Show(true);
    }

    public void Close()
    {
        Show(false);
    }
}
