using System.Collections.Generic;

/// <summary>
/// Lists the VIP award of the day.
/// </summary>
public class VipDailyGetAwardTip : TipBase
{
    public void ShowVipAward(IDictionary<ChipType, int> _awardMap)
    {
        ContentLabel.SetText(AwardText(_awardMap));
        Show(true);
    }

    public override void Invoke_Close()
    {
        Show(false);
        Pop.Invoke_CloseDailyGetAwardPanel();
    }
}
