using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The suit and character panel. RoleNameMap names each hero as the panel shows it.
/// </summary>
public class SuitCharacterPanel : MonoBehaviour
{
    public static SuitCharacterPanel m_pInstance;

    public IDictionary<int, string> RoleNameMap { get; private set; }

    void Awake()
    {
        m_pInstance = this;
        RoleNameMap = new Dictionary<int, string>();
        foreach (int hero in GameRunningData.m_pIns.LoadedHeroInfoMap.Keys)
        {
            RoleNameMap[hero] = RolePropertyManager.m_pIns.GetRoleName(hero);
        }
    }
}
