/// <summary>
/// Tells of the VIP's extra gold award.
/// </summary>
public class VipGoldEXAwardTip : TipBase
{
}
