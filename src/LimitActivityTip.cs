/// <summary>
/// The time-limited activity's introduction: how many weekly and flash awards it holds.
/// </summary>
public class LimitActivityTip : TipBase
{
    public UILabel FlashLabel;

    public void OpenLimitActivityTip(ActivityLogic _activity)
    {
        ContentLabel.SetText("每周奖励 " + _activity.WeeklyInfoLst.Count);
        FlashLabel.SetText("限时奖励 " + _activity.FlashAwardInfoLst.Count);
        Show(true);
    }
}
