using UnityEngine;

/// <summary>
/// The panel on screen during a run.
/// </summary>
public class MainPanelLogic : MonoBehaviour
{
    public static MainPanelLogic m_pIns;

    void Awake()
    {
        m_pIns = this;
    }

    /// <summary>
    /// Leaves the run for the item-begin panel, where the next run starts.
    /// </summary>
    public void Return()
    {
        UILogic.m_pIns.BringIn(PANEL_NAME.ITEMBEGIN_PANEL);
    }
}
