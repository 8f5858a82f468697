using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The open-box panel: an opened box's award, shown when the card animation reaches its hook
/// (CardAnimControl); returning brings back the panel it was opened over.
/// </summary>
public class OpenBoxPanelLogic : MonoBehaviour
{
    public static OpenBoxPanelLogic m_pIns;

    public UILabel AwardLabel;

    private IDictionary<ChipType, int> award = new Dictionary<ChipType, int>();

    void Awake()
    {
        m_pIns = this;
    }

    void OnDisable()
    {
        award = new Dictionary<ChipType, int>();
        AwardLabel.SetText(string.Empty);
    }

    /// <summary>
    /// Brings the panel in over the one on screen, with _award to show.
    /// </summary>
    public void Open(IDictionary<ChipType, int> _award)
    {
        PANEL_NAME lastPanel = UILogic.m_pIns.CurPanelName;
        UILogic.m_pIns.BringIn(PANEL_NAME.OPENBOX_PANEL);
        UILogic.m_pIns.PushPanel(lastPanel);
        award = _award;
    }

    public void ShowAward()
    {
        AwardLabel.SetText(TipBase.AwardText(award));
    }

    public void Invoke_Return()
    {
        UILogic.m_pIns.BringLastPanelIn();
    }
}
