/// <summary>
/// The month package offer, whose scale tween PopPackageLogic plays.
/// </summary>
public class DisMonthPackageTip : TipBase
{
    public TweenScale MonthTween;

    public TweenScale GetMonthTween()
    {
        return MonthTween;
    }

    public void Invoke_Buy()
    {
        Pop.Invoke_BuyMonthPackageBtn();
    }

    public override void Invoke_Close()
    {
        Show(false);
        Pop.Invoke_CloseDisMonth();
    }
}
