using System.Collections.Generic;
using System.Linq;
using UnityEngine;

/// <summary>
/// Shown when coins or candies (gems) are short: offers the pack to buy, a reward video and, for
/// coins, the gem exchange.
/// </summary>
public class NeedMoreCoinCandyTip : TipBase
{
    public UILabel PackLabel;

    public GameObject ExchangeRoot;

    public UILabel ExchangeLabel;

    private CURRENCY_TYPE curType;

    /// <summary>
    /// Picks the pack to buy, the smallest one of the currency that covers what is missing (or the
    /// largest), as PopPackageLogic.curBuyIndex. The exchange of _needGems gems for _coinNum coins
    /// shows for coins only.
    /// </summary>
    public void ShowNeedMoreCoinCandy(CURRENCY_TYPE _type, int _curCost, int _needGems, int _coinNum)
    {
        curType = _type;
        ChipType _chip = _type == CURRENCY_TYPE.GOLD ? ChipType.Coin : ChipType.Gem;
        int _lack = _curCost - GameRunningData.m_pIns.CurrencyInfoMap[_type].CurrencyValue;
        List<KeyValuePair<PayType, KeyValuePair<ChipType, int>>> _packs = PayManager.m_pIns.ShopItemMap
            .Where(_pair => _pair.Value.Key == _chip).OrderBy(_pair => _pair.Value.Value).ToList();
        KeyValuePair<PayType, KeyValuePair<ChipType, int>> _pack = _packs.FirstOrDefault(_pair => _pair.Value.Value >= _lack, _packs.Last());
        Pop.curBuyIndex = _pack.Key;
        ContentLabel.SetText("需要 " + _type + " " + _curCost);
        PackLabel.SetText(_type + " +" + _pack.Value.Value);
        ExchangeRoot.SetActive(_type == CURRENCY_TYPE.GOLD);
        ExchangeLabel.gameObject.SetActive(_type == CURRENCY_TYPE.GOLD);
        ExchangeLabel.SetText(CURRENCY_TYPE.GEM + " " + _needGems + " → " + CURRENCY_TYPE.GOLD + " " + _coinNum);
        Show(true);
    }

    public void Invoke_Buy()
    {
        Pop.Invoke_GetMoreCoinCandyYES();
    }

    public void Invoke_Exchange()
    {
        Pop.Invoke_GemExCoin();
    }

    public void Invoke_Video()
    {
        Pop.Invoke_GetMoreCoinCandyAdv(curType == CURRENCY_TYPE.GOLD ? IncentiveVideoAdvId.AdvGold1000 : IncentiveVideoAdvId.AdvGem5);
    }

    public override void Invoke_Close()
    {
        Pop.Invoke_GetMoreCoinCandyNO();
    }
}
