/// <summary>
/// The month package's daily claim: the day reached and what the remaining days still hold.
/// Closing it claims today's reward.
/// </summary>
public class MonthPackageTodayTip : TipBase
{
    public UILabel DaysLabel;

    public UILabel CandysLabel;

    public UILabel CoinsLabel;

    public void ConfigCurMonthPackage(int _hadGetDays, int _remainderDays, int _remainderCandys, int _remainderCoins)
    {
        ContentLabel.SetText("第" + _hadGetDays + "天");
        DaysLabel.SetText("剩余" + _remainderDays + "天");
        CandysLabel.SetText(_remainderCandys);
        CoinsLabel.SetText(_remainderCoins);
    }

    public override void Invoke_Close()
    {
        Pop.Invoke_CloseMonthPackageToday();
    }
}
