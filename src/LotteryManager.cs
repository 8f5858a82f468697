using System;
using System.Collections.Generic;
using GameLogicNew.ItemLogic;
using UnityEngine;

/// <summary>
/// The slot lottery: the items' table (Resources/CSV/LotteryItems.csv), the draw by the table's
/// weights, and the rewards at the player's lottery level.
/// </summary>
public class LotteryManager
{
    private static LotteryManager _pIns = null;

    public static LotteryManager m_pIns
    {
        get
        {
            if (_pIns == null)
            {
                _pIns = new LotteryManager();
            }
            return _pIns;
        }
    }

    private IDictionary<LotteryItemType, LotteryItem> itemMap = new Dictionary<LotteryItemType, LotteryItem>();

    private int totalWeight;

    public LotteryRunningData LRunningData { get; private set; }

    private LotteryManager()
    {
        foreach (LotteryItem item in CSVTools.LoadAndAnalyse<LotteryItem>("CSV/LotteryItems"))
        {
            itemMap.Add(item.Type, item);
            totalWeight += item.Weight;
        }
        LRunningData = new LotteryRunningData();
    }

    public LotteryItem GetLotteryItem(LotteryItemType _type)
    {
        return itemMap[_type];
    }

    /// <summary>
    /// Draws one item by the table's weights; None is a miss.
    /// </summary>
    public LotteryItemType Lottery1Item()
    {
        int roll = UnityEngine.Random.Range(0, totalWeight);
        foreach (LotteryItem item in itemMap.Values)
        {
            roll -= item.Weight;
            if (roll < 0)
            {
                return item.Type;
            }
        }
        return LotteryItemType.None;
    }

    /// <summary>
    /// Spends every spin left. Each win but Again is counted in the map, and each but Revive,
    /// which the caller grants once, is granted. Again gives a spin back; rank mode turns Revive
    /// into a miss.
    /// </summary>
    public void LotteryItemAll(IDictionary<LotteryItemType, int> _resultCountMap)
    {
        while (LRunningData.Use(1))
        {
            LotteryItemType type = Lottery1Item();
            if (type == LotteryItemType.None || type == LotteryItemType.Revive && Singleton<GameModeControl>.Instance.IsInRankMode())
            {
                continue;
            }
            if (type != LotteryItemType.Again)
            {
                _resultCountMap[type] = _resultCountMap.GetValueByKey(type) + 1;
            }
            if (type != LotteryItemType.Revive)
            {
                AcceptSlotReward(type);
            }
        }
    }

    /// <summary>
    /// Grants one win at the current lottery level: coins, gems or shields; the score and coin
    /// boosts (percent) saved for the next run; one more spin; or, for Revive, the run goes on
    /// and the lottery leaves the screen.
    /// </summary>
    public void AcceptSlotReward(LotteryItemType _type)
    {
        int value = (int)itemMap[_type].LevelEVMap.GetValueByKey(LRunningData.LotteryLevel, 1f);
        switch (_type)
        {
            case LotteryItemType.ScoreAdd:
            case LotteryItemType.CoinAdd:
                LocalInfoLogic.m_pIns.SetInt("Lottery" + _type, value);
                break;
            case LotteryItemType.Revive:
                UILogic.m_pIns.ExPanel();
                break;
            case LotteryItemType.Again:
                LRunningData.LotteryCount++;
                break;
            case LotteryItemType.Gold:
                GameRunningData.m_pIns.UpdateGold(value);
                break;
            case LotteryItemType.Gem:
                GameRunningData.m_pIns.UpdateGem(value);
                break;
            case LotteryItemType.Shield:
                ItemClassManager.m_pIns.GetItem(ItemType.IPShield, value, true);
                break;
        }
    }
}

/// <summary>
/// The player's spins left and lottery level, saved at each change.
/// </summary>
public class LotteryRunningData
{
    private int lotteryCount;

    public event Action<int> OnLotteryCountChangeEvent;

    public int LotteryLevel { get; private set; }

    public LotteryRunningData()
    {
        lotteryCount = LocalInfoLogic.m_pIns.GetInt("LotteryCount", 3);
        LotteryLevel = LocalInfoLogic.m_pIns.GetInt("LotteryLevel", 1);
    }

    public int LotteryCount
    {
        get
        {
            return lotteryCount;
        }
        set
        {
            lotteryCount = value;
            LocalInfoLogic.m_pIns.SetInt("LotteryCount", value);
            if (OnLotteryCountChangeEvent != null)
            {
                OnLotteryCountChangeEvent(value);
            }
        }
    }

    /// <summary>
    /// Spends that many spins; false, with none spent, when fewer are left.
    /// </summary>
    public bool Use(int _num)
    {
        if (lotteryCount < _num)
        {
            return false;
        }
        LotteryCount -= _num;
        return true;
    }

    public void Upgrade()
    {
        LotteryLevel++;
        LocalInfoLogic.m_pIns.SetInt("LotteryLevel", LotteryLevel);
    }
}
