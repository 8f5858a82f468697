/// <summary>
/// Shown when a gift code is redeemed; its GiftAwardLogic lists the awards.
/// </summary>
public class RedeemGiftSuccessTip : TipBase
{
}
