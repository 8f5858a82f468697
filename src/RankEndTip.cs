/// <summary>
/// Shown when a rank season has ended.
/// </summary>
public class RankEndTip : TipBase
{
}
