using UnityEngine;

/// <summary>
/// The running hero: what the current run has done so far.
/// </summary>
public class RoleRunLogic : MonoBehaviour
{
    public static RoleRunLogic m_pIns;

    public class StatisticsInfo
    {
        /// <summary>
        /// How far the hero has run.
        /// </summary>
        public float Length;
    }

    public StatisticsInfo CurStatisticsInfo = new StatisticsInfo();

    /// <summary>
    /// The hero's model; set by the start.
    /// </summary>
    public ModelLogic ModelLogicObj;

    /// <summary>
    /// The hero's hit points in this run.
    /// </summary>
    public int CurHP;

    public void HealHP(int _hp)
    {
        CurHP += _hp;
    }

    /// <summary>
    /// Uses one of the item from stock; a heal or more-HP item gives a hit point. False, with
    /// nothing used, when none is in stock.
    /// </summary>
    public bool UseItem(int _itemType)
    {
        if (!ItemClassManager.m_pIns.GetItem(_itemType, -1, false))
        {
            return false;
        }
        if (_itemType == GameLogicNew.ItemLogic.ItemType.IPHealHP || _itemType == GameLogicNew.ItemLogic.ItemType.IBMoreHP)
        {
            HealHP(1);
        }
        Debug.Log("Item used: " + GameLogicNew.ItemLogic.ItemType.GetNameByType(_itemType));
        return true;
    }

    void Awake()
    {
        m_pIns = this;
    }
}
