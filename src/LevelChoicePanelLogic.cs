using UnityEngine;

/// <summary>
/// The level choice panel with the box bar: the box the player chose is opened or its timer
/// started once what it needed has been bought.
/// </summary>
public class LevelChoicePanelLogic : MonoBehaviour
{
    public static LevelChoicePanelLogic m_pIns;

    void Awake()
    {
        m_pIns = this;
    }

    /// <summary>
    /// Opens the chosen box at once: it leaves the bar.
    /// </summary>
    public void AutoOpenBox()
    {
        Singleton<BoxInfoManager>.Instance.BoxRunningInfo.BoxNum--;
        Singleton<CollectManager>.Instance.BoxOpen(BOX_TYPE.GOLD.ToString());
    }

    /// <summary>
    /// Starts the chosen box's timer.
    /// </summary>
    public void AutoUnlockBox()
    {
        Singleton<BoxInfoManager>.Instance.BoxRunningInfo.IsTiming = true;
    }
}
