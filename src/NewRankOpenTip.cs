/// <summary>
/// Shown when a new rank season opens.
/// </summary>
public class NewRankOpenTip : TipBase
{
}
