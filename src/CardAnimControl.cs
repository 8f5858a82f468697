/*
 * Passes a call on to the shared open-box panel to show the award.
 */
using UnityEngine;

public class CardAnimControl : MonoBehaviour
{
    /// <summary>
    /// 显示奖励
    /// </summary>
    public void Invoke_ShowAward()
    {
        OpenBoxPanelLogic.m_pIns.ShowAward();
    }
}
