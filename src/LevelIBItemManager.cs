using System.Collections.Generic;

/// <summary>
/// The player's stock of level-begin items (extra HP, score, coins for a level), saved under
/// "LevelIBItem_&lt;type&gt;".
/// </summary>
public class LevelIBItemManager : Singleton<LevelIBItemManager>
{
    public const int MaxItemNum = 99;

    private LevelIBItemManager() { }

    public int GetItemSurplusNumber(LEVEL_IB_ITEM _type)
    {
        return LocalInfoLogic.m_pIns.GetInt("LevelIBItem_" + _type, 0);
    }

    /// <summary>
    /// Adds items to the stock (a negative number takes them); false, with nothing changed, past
    /// the maximum or below zero. With _showTip the gain is announced.
    /// </summary>
    public bool GetItem(LEVEL_IB_ITEM _type, int _num, bool _showTip)
    {
        int num = GetItemSurplusNumber(_type) + _num;
        if (num > MaxItemNum || num < 0)
        {
            return false;
        }
        LocalInfoLogic.m_pIns.SetInt("LevelIBItem_" + _type, num);
        if (_showTip)
        {
            UnityEngine.Debug.Log("Got " + LevelIBItemInfo.Instance.GetLevelInfo(_type).Itemdesc + " x" + _num);
        }
        return true;
    }
}

/// <summary>
/// The level-begin items' table (CSV/LevelIBItem): the gem price and the description of each.
/// </summary>
public class LevelIBItemInfo : Singleton<LevelIBItemInfo>
{
    public class LevelIBItem
    {
        public LEVEL_IB_ITEM Type;
        public int ItemPrice;
        public string Itemdesc;
    }

    private readonly IList<LevelIBItem> itemLst = CSVTools.LoadAndAnalyse<LevelIBItem>("CSV/LevelIBItem");

    private LevelIBItemInfo() { }

    public LevelIBItem GetLevelInfo(LEVEL_IB_ITEM _type)
    {
        foreach (LevelIBItem item in itemLst)
        {
            if (item.Type == _type)
                return item;
        }
        return null;
    }
}
