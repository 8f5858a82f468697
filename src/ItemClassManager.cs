using System.Collections.Generic;
using GameLogicNew.ItemLogic;
using UnityEngine;

/// <summary>
/// An item's row of the item table (CSV/Item): its name, description, purchase price and icon.
/// </summary>
public class ItemInfo
{
    public int Type;
    public string Name;
    public string Desc;
    public string Price;
    public ATLAS_TYPE AtlasType;
    public string SpriteName;
}

/// <summary>
/// The player's stock of each item type, saved under "ItemNum_&lt;type&gt;", and each item's upgrade
/// level, saved under "ItemLevel_&lt;type&gt;". The item table (CSV/Item) and the levels' table
/// (CSV/ItemLevel: the cost of the upgrade from that level, the effect value and the cool-downs)
/// are read once.
/// </summary>
public class ItemClassManager
{
    private static ItemClassManager _pIns = null;

    public static ItemClassManager m_pIns
    {
        get
        {
            if (_pIns == null)
            {
                _pIns = new ItemClassManager();
            }
            return _pIns;
        }
    }

    public const int MaxItemNum = 99;

    /// <summary>
    /// A row of CSV/ItemLevel.
    /// </summary>
    public class ItemLevel
    {
        public int Type;
        public int Level;
        public string UC;
        public float EV;
        public float CD;
        public float CD4Rank;
    }

    public class ItemConfig
    {
        public IDictionary<int, ItemInfo> ItemInfoMap = new Dictionary<int, ItemInfo>();

        /// <summary>
        /// Each item's levels: level → its ItemInfoAdvance.
        /// </summary>
        public IDictionary<int, IDictionary<int, ItemInfoBase>> ItemConfigMap = new Dictionary<int, IDictionary<int, ItemInfoBase>>();
    }

    public class ItemRunning
    {
        /// <summary>
        /// Each item's upgrade level; the item's lowest level until upgraded.
        /// </summary>
        public IDictionary<int, int> ItemTypeLevelMap = new Dictionary<int, int>();
    }

    public ItemConfig ItemConfigObj { get; private set; }

    public ItemRunning ItemRunningObj { get; private set; }

    private ItemClassManager()
    {
        ItemConfigObj = new ItemConfig();
        ItemRunningObj = new ItemRunning();
        foreach (ItemInfo info in CSVTools.LoadAndAnalyse<ItemInfo>("CSV/Item"))
        {
            ItemConfigObj.ItemInfoMap[info.Type] = info;
        }
        foreach (ItemLevel row in CSVTools.LoadAndAnalyse<ItemLevel>("CSV/ItemLevel"))
        {
            if (!ItemConfigObj.ItemConfigMap.ContainsKey(row.Type))
            {
                ItemConfigObj.ItemConfigMap[row.Type] = new Dictionary<int, ItemInfoBase>();
            }
            ItemConfigObj.ItemConfigMap[row.Type][row.Level] = new ItemInfoAdvance(row.Level, row.UC.Conver2CurrencyTypeValuePairArr(), row.EV, row.CD, row.CD4Rank);
        }
        foreach (KeyValuePair<int, IDictionary<int, ItemInfoBase>> levels in ItemConfigObj.ItemConfigMap)
        {
            ItemRunningObj.ItemTypeLevelMap[levels.Key] = LocalInfoLogic.m_pIns.GetInt("ItemLevel_" + levels.Key, levels.Value.GetMinKey());
        }
    }

    public string GetItemName(int _itemType)
    {
        return ItemConfigObj.ItemInfoMap[_itemType].Name;
    }

    public string GetItemDesc(int _itemType)
    {
        return ItemConfigObj.ItemInfoMap[_itemType].Desc;
    }

    /// <summary>
    /// The price of _itemNum of the item, one pair a currency (new pairs, free to change).
    /// </summary>
    public CurrencyTypeValuePair[] GetCurrencyNeed4Purchase(int _itemType, int _itemNum = 1)
    {
        CurrencyTypeValuePair[] price = ItemConfigObj.ItemInfoMap[_itemType].Price.Conver2CurrencyTypeValuePairArr();
        for (int i = 0; i < price.Length; i++)
        {
            price[i] = new CurrencyTypeValuePair(price[i].CurrencyType, price[i].CurrencyValue * _itemNum);
        }
        return price;
    }

    /// <summary>
    /// The cost of the upgrade from the item's current level.
    /// </summary>
    public CurrencyTypeValuePair[] GetCurrencyNeed4Upgrade(int _itemType)
    {
        return ItemConfigObj.ItemConfigMap[_itemType][GetCurLevel(_itemType)].UpgradeCurrency;
    }

    public int GetCurLevel(int _itemType)
    {
        return ItemRunningObj.ItemTypeLevelMap[_itemType];
    }

    public int GetMaxLevel(int _itemType)
    {
        return ItemConfigObj.ItemConfigMap[_itemType].GetMaxKey();
    }

    public bool IsMaxLevel(int _itemType)
    {
        return GetCurLevel(_itemType) >= GetMaxLevel(_itemType);
    }

    /// <summary>
    /// Raises the item one level, short of the maximum; the cost is the caller's to take.
    /// </summary>
    public void UpgradeItem(int _itemType)
    {
        if (!IsMaxLevel(_itemType))
        {
            ItemRunningObj.ItemTypeLevelMap[_itemType]++;
            LocalInfoLogic.m_pIns.SetInt("ItemLevel_" + _itemType, ItemRunningObj.ItemTypeLevelMap[_itemType]);
        }
    }

    public int GetItemSurplusNumber(int _itemType)
    {
        return LocalInfoLogic.m_pIns.GetInt("ItemNum_" + _itemType, 0);
    }

    /// <summary>
    /// Adds items to the stock (a negative number takes them); false, with nothing changed, past the
    /// maximum or below zero. With _showTip the gain is announced.
    /// </summary>
    public bool GetItem(int _itemType, int _num, bool _showTip)
    {
        int num = GetItemSurplusNumber(_itemType) + _num;
        if (num > MaxItemNum || num < 0)
        {
            return false;
        }
        LocalInfoLogic.m_pIns.SetInt("ItemNum_" + _itemType, num);
        if (_showTip)
        {
            Debug.Log("Got " + GameLogicNew.ItemLogic.ItemType.GetNameByType(_itemType) + " x" + _num);
        }
        return true;
    }
}
