using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Lists a gift's awards, on the redeem-success tip.
/// </summary>
public class GiftAwardLogic : MonoBehaviour
{
    public UILabel TitleLabel;

    public UILabel AwardLabel;

    public void Bind(IDictionary<ChipType, int> _awardMap)
    {
        AwardLabel.SetText(TipBase.AwardText(_awardMap));
    }

    /// <summary>
    /// _isRedeem: the awards came with a redeemed code rather than another gift.
    /// </summary>
    public void InitShow(bool _isRedeem)
    {
        TitleLabel.SetText(_isRedeem ? "兑换成功" : "恭喜获得");
    }
}
