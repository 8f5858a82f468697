/// <summary>
/// Shows the currency a purchase or a reward video brought: its icon and amount.
/// </summary>
public class SuccessPayTip : TipBase
{
    public UILabel TitleLabel;

    public UISprite Icon;

    /// <summary>
    /// _index is the pack's place in the shop row, which picks its icon.
    /// </summary>
    public void ShowSuccessBuy(CURRENCY_TYPE _type, int _number, int _index)
    {
        show("购买成功", _type, _number, _index);
    }

    public void ShowSuccessInVideoAdv(CURRENCY_TYPE _type, int _number, int _index)
    {
        show("视频奖励", _type, _number, _index);
    }

    private void show(string _title, CURRENCY_TYPE _type, int _number, int _index)
    {
        TitleLabel.SetText(_title);
        Icon.spriteName = _type + "_" + _index;
        ContentLabel.SetText(_type + " +" + _number);
        Show(true);
    }

    public override void Invoke_Close()
    {
        Pop.Invoke_CloseSuccessBuy();
    }
}
