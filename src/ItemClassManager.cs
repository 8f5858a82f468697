using UnityEngine;

/// <summary>
/// The player's stock of each item type, saved under "ItemNum_&lt;type&gt;".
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

    private ItemClassManager()
    {
    }

    public int GetItemSurplusNumber(int _itemType)
    {
        return LocalInfoLogic.m_pIns.GetInt("ItemNum_" + _itemType, 0);
    }

    /// <summary>
    /// Adds items to the stock; false, with nothing added, when that would pass the maximum. With
    /// _showTip the gain is announced.
    /// </summary>
    public bool GetItem(int _itemType, int _num, bool _showTip)
    {
        int num = GetItemSurplusNumber(_itemType) + _num;
        if (num > MaxItemNum)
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
