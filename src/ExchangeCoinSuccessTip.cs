/// <summary>
/// Shows the coins a gem exchange brought.
/// </summary>
public class ExchangeCoinSuccessTip : TipBase
{
    public UISprite Icon;

    /// <summary>
    /// _index is the exchange tier, which picks the icon.
    /// </summary>
    public void ExchangeSuccess(int _index, int _coins)
    {
        Icon.spriteName = CURRENCY_TYPE.GOLD + "_" + _index;
        ContentLabel.SetText(CURRENCY_TYPE.GOLD + " +" + _coins);
        Show(true);
    }

    public override void Invoke_Close()
    {
        Show(false);
        Pop.Invoke_CloseExchangeSuccessPanel();
    }
}
