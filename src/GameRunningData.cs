using System.Collections.Generic;
using GameLogicNew.ItemLogic;
using GameLogicNew.RoleLogicNew;
using UnityEngine;

/// <summary>
/// The player's running data: the current hero, the heroes' states, the currencies and the
/// collected lanterns. Every change is saved.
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

    /// <summary>
    /// What the player collects in runs, such as lanterns; each count saved as "Collection_&lt;type&gt;".
    /// </summary>
    public class Collection
    {
        public class CollectionItem
        {
            private readonly StudyItemType type;

            public CollectionItem(StudyItemType _type)
            {
                type = _type;
            }

            public int ItemCount
            {
                get { return LocalInfoLogic.m_pIns.GetInt("Collection_" + type, 0); }
                set { LocalInfoLogic.m_pIns.SetInt("Collection_" + type, value); }
            }
        }

        public IDictionary<StudyItemType, CollectionItem> PersistantCollectionMap { get; } = new Dictionary<StudyItemType, CollectionItem>
        {
            { StudyItemType.LANTERN, new CollectionItem(StudyItemType.LANTERN) }
        };
    }

    public Collection CollectionManager { get; } = new Collection();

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

    /// <summary>
    /// The next run is in level mode; the level it plays is LevelRoadConfigManager's.
    /// </summary>
    public void InitLevelInfo(int _levelId)
    {
        GameModeControl mode = Singleton<GameModeControl>.Instance;
        mode.LastGameMode = mode.CurGameMode;
        mode.CurGameMode = GAME_MODE.LEVEL_MODE;
    }

    /// <summary>
    /// The PK tickets held, by type; kept up to date once RegistPKLottery has run.
    /// </summary>
    public IDictionary<TICKET_TYPE, int> PKLotteryNumMap { get; } = new Dictionary<TICKET_TYPE, int>();

    /// <summary>
    /// Reads the PK tickets held and follows their changes from now on.
    /// </summary>
    public void RegistPKLottery()
    {
        PKLotteryManager.OnPKAllChangeEvent -= onPKAllChange;
        PKLotteryManager.OnPKAllChangeEvent += onPKAllChange;
        foreach (TICKET_TYPE type in System.Enum.GetValues(typeof(TICKET_TYPE)))
        {
            PKLotteryNumMap[type] = Singleton<PKLotteryManager>.Instance.GetPKLotteryNumber(type);
        }
    }

    private void onPKAllChange(TICKET_TYPE _type, int _num)
    {
        PKLotteryNumMap[_type] = _num;
    }

    /// <summary>
    /// The hero becomes owned and is the one the player runs with: his model, in his saved suit,
    /// is the running one.
    /// </summary>
    public void ActiveHero(int _heroType)
    {
        RoleRunningInfoBase info = LoadedHeroInfoMap[_heroType].RoleRunningInfoObj;
        if (info.HeroState != HERO_STATE.ACTIVE)
        {
            info.ChangeState(HERO_STATE.ACTIVE);
        }
        CurHeroType = _heroType;
        ModelLogic model = RoleRunLogic.m_pIns.ModelLogicObj;
        model.InitRoleModel(_heroType.ToString());
        model.CurrentModel.GetComponent<HeroSuitManager>().ChangeSuit(Singleton<SuitManager>.Instance.GetHeroSuitInfo(_heroType).DressedSuit);
        model.SetHeroRender();
    }

    public void UnlockAllHero()
    {
        foreach (HeroInfo hero in LoadedHeroInfoMap.Values)
        {
            hero.RoleRunningInfoObj.ChangeState(HERO_STATE.ACTIVE);
        }
    }

    /// <summary>
    /// The one-click upgrade: every property of every hero to the top level.
    /// </summary>
    public void UpgradeAllByOneClickSuccess()
    {
        foreach (HeroInfo hero in LoadedHeroInfoMap.Values)
        {
            foreach (RolePropertyType property in new List<RolePropertyType>(hero.RoleRunningInfoObj.PropertyLevelMap.Keys))
            {
                hero.RoleRunningInfoObj.SetPropertyLevel(property, RolePropertyManager.MaxPropertyLevel);
            }
        }
    }

    /// <summary>
    /// The item type of each item chip.
    /// </summary>
    private static readonly IDictionary<ChipType, int> chipItemMap = new Dictionary<ChipType, int>
    {
        { ChipType.IBDash, ItemType.IBDash }, { ChipType.IBMoreHP, ItemType.IBMoreHP }, { ChipType.IBPlane, ItemType.IBPlane },
        { ChipType.IPDash, ItemType.IPDash }, { ChipType.IPShield, ItemType.IPShield }, { ChipType.IPHealHP, ItemType.IPHealHP }
    };

    public void AcceptReward(KeyValuePair<ChipType, int> _reward)
    {
        AcceptReward(_reward.Key, _reward.Value);
    }

    /// <summary>
    /// Grants a reward: coins and gems, Au PK tickets, lanterns, begin, level-begin and in-run items,
    /// or a suit for its cloth; other chips are counted under "Chip_&lt;type&gt;".
    /// </summary>
    public void AcceptReward(ChipType _type, int _num = 1)
    {
        switch (_type)
        {
            case ChipType.Coin: UpdateGold(_num); return;
            case ChipType.Gem: UpdateGem(_num); return;
            case ChipType.Au: Singleton<PKLotteryManager>.Instance.GetAndSave(TICKET_TYPE.Au, _num); return;
            case ChipType.Lantern: CollectionManager.PersistantCollectionMap[StudyItemType.LANTERN].ItemCount += _num; return;
            case ChipType.IBExCoin: LevelIBItemManager.Instance.GetItem(LEVEL_IB_ITEM.EX_COIN, _num, false); return;
            case ChipType.IBExHP: LevelIBItemManager.Instance.GetItem(LEVEL_IB_ITEM.EX_HP, _num, false); return;
            case ChipType.IBExScore: LevelIBItemManager.Instance.GetItem(LEVEL_IB_ITEM.EX_SCORE, _num, false); return;
        }
        Cloth cloth = Singleton<ClothInfo>.Instance.GetClothInfo(_type);
        if (chipItemMap.ContainsKey(_type))
        {
            ItemClassManager.m_pIns.GetItem(chipItemMap[_type], _num, false);
        }
        else if (cloth != null)
        {
            Singleton<SuitManager>.Instance.UnlockOneSuit(cloth.Hero, cloth.Suit);
            // The running hero's model wears his suit at once, as a bought one.
            if (cloth.Hero == CurHeroType)
            {
                ActiveHero(cloth.Hero);
            }
        }
        else
        {
            LocalInfoLogic.m_pIns.SetInt("Chip_" + _type, LocalInfoLogic.m_pIns.GetInt("Chip_" + _type, 0) + _num);
        }
    }
}
