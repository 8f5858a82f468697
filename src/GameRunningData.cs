using System.Collections.Generic;
using GameLogicNew.RoleLogicNew;
using UnityEngine;

/// <summary>
/// The player's running data: the current hero, the heroes' states and the currencies. Every
/// change is saved.
/// </summary>
public class GameRunningData
{
    private static GameRunningData _pIns = null;

    public static GameRunningData m_pIns
    {
        get
        {
            if (_pIns == null)
            {
                _pIns = new GameRunningData();
            }
            return _pIns;
        }
    }

    public class HeroInfo
    {
        public RoleRunningInfoBase RoleRunningInfoObj;
    }

    private int curHeroType;

    public IDictionary<CURRENCY_TYPE, CurrencyTypeValuePair> CurrencyInfoMap { get; private set; }

    public IDictionary<int, HeroInfo> LoadedHeroInfoMap { get; private set; }

    private GameRunningData()
    {
        curHeroType = LocalInfoLogic.m_pIns.GetInt("CurHeroType", HeroType.BHSon);
        CurrencyInfoMap = new Dictionary<CURRENCY_TYPE, CurrencyTypeValuePair>();
        loadCurrency(CURRENCY_TYPE.GOLD, 1000);
        loadCurrency(CURRENCY_TYPE.GEM, 10);
        LoadedHeroInfoMap = new Dictionary<int, HeroInfo>();
        foreach (int hero in new int[] { HeroType.BHSon, HeroType.BHFather, HeroType.BHMother, HeroType.Panada, HeroType.IronFaceMan })
        {
            HeroInfo info = new HeroInfo();
            info.RoleRunningInfoObj = new RoleRunningInfoBase(hero, hero == HeroType.BHSon ? HERO_STATE.ACTIVE : HERO_STATE.UNLOCK);
            LoadedHeroInfoMap.Add(hero, info);
        }
    }

    private void loadCurrency(CURRENCY_TYPE _type, int _defaultValue)
    {
        CurrencyTypeValuePair pair = new CurrencyTypeValuePair(_type, LocalInfoLogic.m_pIns.GetInt("Currency_" + _type, _defaultValue));
        pair.OnCurrencyNumChange += (_num) => LocalInfoLogic.m_pIns.SetInt("Currency_" + _type, _num);
        CurrencyInfoMap.Add(_type, pair);
    }

    /// <summary>
    /// The hero the player runs with.
    /// </summary>
    public int CurHeroType
    {
        get
        {
            return curHeroType;
        }
        set
        {
            curHeroType = value;
            LocalInfoLogic.m_pIns.SetInt("CurHeroType", value);
        }
    }

    /// <summary>
    /// Screens taller than 16:9 need the long-screen layout.
    /// </summary>
    public bool NeedFitLongScreen
    {
        get
        {
            return (float)Screen.height / Screen.width > 16f / 9f + 0.01f;
        }
    }

    public void UpdateGold(int _delta)
    {
        CurrencyInfoMap[CURRENCY_TYPE.GOLD].AddCurrency(_delta);
    }

    public void UpdateGem(int _delta)
    {
        CurrencyInfoMap[CURRENCY_TYPE.GEM].AddCurrency(_delta);
    }

    /// <summary>
    /// True when every property of the hero is at the top level.
    /// </summary>
    public bool RoleLevelMax(int _heroType)
    {
        foreach (int level in RolePropertyManager.m_pIns.GetHeroPropertyLevelMap(_heroType).Values)
        {
            if (level < RolePropertyManager.MaxPropertyLevel)
            {
                return false;
            }
        }
        return true;
    }
}
