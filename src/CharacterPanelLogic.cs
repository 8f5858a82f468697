using UnityEngine;

/// <summary>
/// The character panel, where the player looks over the heroes.
/// </summary>
public class CharacterPanelLogic : MonoBehaviour
{
    public static CharacterPanelLogic m_pIns;

    /// <summary>
    /// The hero shown on the panel; the current hero at first.
    /// </summary>
    public int PreSeeRoleType { get; set; }

    void Awake()
    {
        m_pIns = this;
        PreSeeRoleType = GameRunningData.m_pIns.CurHeroType;
    }
}
