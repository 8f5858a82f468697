using UnityEngine;

/// <summary>
/// The options panel; it tells the player how a restore of purchases ended.
/// </summary>
public class OptionPanelLogic : MonoBehaviour
{
    public static OptionPanelLogic m_pIns;

    public UILabel RestoreLab;

    void Awake()
    {
        m_pIns = this;
    }

    public void OnRestoreFinished(bool _isSuccess)
    {
        RestoreLab.text = _isSuccess ? "Purchases restored" : "Restore failed";
    }
}
