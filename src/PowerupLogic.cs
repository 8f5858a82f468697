using System.Collections.Generic;

/// <summary>
/// The power-up shop: IsFirstBuyGem (saved) stays true until the player's first gem purchase,
/// which gives double gems; the items it upgrades, those of more than one level, and whether each
/// can be upgraded.
/// </summary>
public class PowerupLogic
{
    private PowerupLogic() { }

    public bool IsFirstBuyGem
    {
        get { return LocalInfoLogic.m_pIns.GetInt("IsFirstBuyGem", 1) == 1; }
        set { LocalInfoLogic.m_pIns.SetInt("IsFirstBuyGem", value ? 1 : 0); }
    }

    private IDictionary<int, ItemInfo> itemInfoMap;

    public IDictionary<int, ItemInfo> ItemInfoMap
    {
        get
        {
            if (itemInfoMap == null)
            {
                itemInfoMap = new Dictionary<int, ItemInfo>();
                ItemClassManager.ItemConfig config = ItemClassManager.m_pIns.ItemConfigObj;
                foreach (KeyValuePair<int, ItemInfo> item in config.ItemInfoMap)
                {
                    if (config.ItemConfigMap[item.Key].Count > 1)
                        itemInfoMap.Add(item.Key, item.Value);
                }
            }
            return itemInfoMap;
        }
    }

    /// <summary>
    /// Takes the cost of the upgrade when the item is below the top level and the player has it;
    /// else false, with the need-more tip when the currency is short.
    /// </summary>
    public bool CouldUpgradeItem(int _itemType)
    {
        if (ItemClassManager.m_pIns.IsMaxLevel(_itemType))
            return false;
        CurrencyTypeValuePair[] cost = ItemClassManager.m_pIns.GetCurrencyNeed4Upgrade(_itemType);
        if (!ExMethod.IsCurrencyEnough(GameRunningData.m_pIns.CurrencyInfoMap, cost))
            return false;
        ExMethod.UseCurrency(GameRunningData.m_pIns.CurrencyInfoMap, cost);
        return true;
    }

    /// <summary>
    /// Whether the item can be upgraded now; nothing is taken or shown.
    /// </summary>
    public bool WhetherCouldUpgradeItem(int _itemType)
    {
        if (ItemClassManager.m_pIns.IsMaxLevel(_itemType))
            return false;
        foreach (CurrencyTypeValuePair cost in ItemClassManager.m_pIns.GetCurrencyNeed4Upgrade(_itemType))
        {
            if (!GameRunningData.m_pIns.CurrencyInfoMap.IsCurrencyEnoughNoPop(cost))
                return false;
        }
        return true;
    }

    /// <summary>
    /// How many of the items can be upgraded now.
    /// </summary>
    public int GetCouldUpgradeItemNumber()
    {
        int number = 0;
        foreach (int itemType in ItemInfoMap.Keys)
        {
            if (WhetherCouldUpgradeItem(itemType))
                number++;
        }
        return number;
    }
}
