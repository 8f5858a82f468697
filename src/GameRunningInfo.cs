using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Facts about this run of the game: the build, the gem-to-coin exchange table, the first-gem
/// gift, the suits worn in a PK run.
/// </summary>
public class GameRunningInfo
{
    private GameRunningInfo()
    {
        GemsMap = new Dictionary<int, CurrencyTypeValuePair[]>();
        int[][] exchanges = { new[] { 30, 10000 }, new[] { 60, 25000 }, new[] { 120, 55000 }, new[] { 200, 98000 } };
        for (int i = 0; i < exchanges.Length; i++)
        {
            GemsMap.Add(i, new[] { new CurrencyTypeValuePair(CURRENCY_TYPE.GEM, exchanges[i][0]), new CurrencyTypeValuePair(CURRENCY_TYPE.GOLD, exchanges[i][1]) });
        }
    }

    /// <summary>
    /// The gem-to-coin exchanges by the index PopPackageLogic.GetNeedGems gives: [0] the gems paid,
    /// [1] the coins got.
    /// </summary>
    public IDictionary<int, CurrencyTypeValuePair[]> GemsMap { get; private set; }

    /// <summary>
    /// A build with no native layer under it, so the device calls are skipped.
    /// </summary>
    public bool IsUnityVersion
    {
        get { return Singleton<AndroidManager>.Instance.CurAndroidObj.Content == null; }
    }

    /// <summary>
    /// Whether the first-gem gift (the son's third suit) has been given.
    /// </summary>
    public bool Is6RMBGemBought
    {
        get { return LocalInfoLogic.m_pIns.GetInt("Is6RMBGemBought", 0) == 1; }
        set { LocalInfoLogic.m_pIns.SetInt("Is6RMBGemBought", value ? 1 : 0); }
    }

    /// <summary>
    /// A gem pack that carries the gift, while the gift has not been given.
    /// </summary>
    public bool ShouldPigGift(PayType _payType)
    {
        return !Is6RMBGemBought && PayThreeNet.ShouldPigGift(_payType);
    }

    /// <summary>
    /// The rival runs in a suit other than the player's, so the two are told apart.
    /// </summary>
    public void InitPKClothIndex(HeroSuitManager _rival, HeroSuitManager _player)
    {
        List<CLOTH_INDEX_TYPE> suits = new List<CLOTH_INDEX_TYPE> { CLOTH_INDEX_TYPE.FIRST, CLOTH_INDEX_TYPE.SECOND, CLOTH_INDEX_TYPE.THIRD, CLOTH_INDEX_TYPE.FOURTH, CLOTH_INDEX_TYPE.FIFTH };
        suits.Remove(_player.CurSuit);
        _rival.ChangeSuit(suits[Random.Range(0, suits.Count)]);
    }
}
