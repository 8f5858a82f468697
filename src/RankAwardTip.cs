/// <summary>
/// Shows the award of a rank season.
/// </summary>
public class RankAwardTip : TipBase
{
}
