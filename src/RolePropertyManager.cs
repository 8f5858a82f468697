using System.Collections.Generic;
using GameLogicNew.RoleLogicNew;

/// <summary>
/// The heroes' names and property levels; a property tops out at MaxPropertyLevel.
/// </summary>
public class RolePropertyManager
{
    private static RolePropertyManager _pIns = null;

    public static RolePropertyManager m_pIns
    {
        get
        {
            if (_pIns == null)
            {
                _pIns = new RolePropertyManager();
            }
            return _pIns;
        }
    }

    public const int MaxPropertyLevel = 10;

    private IDictionary<int, string> roleNameMap = new Dictionary<int, string>()
    {
        { HeroType.BHSon, "Son" },
        { HeroType.BHFather, "Father" },
        { HeroType.BHMother, "Mother" },
        { HeroType.Panada, "Panda" },
        { HeroType.IronFaceMan, "Iron Face" }
    };

    private RolePropertyManager()
    {
    }

    public string GetRoleName(int _heroType)
    {
        return roleNameMap[_heroType];
    }

    public IDictionary<RolePropertyType, int> GetHeroPropertyLevelMap(int _heroType)
    {
        return GameRunningData.m_pIns.LoadedHeroInfoMap[_heroType].RoleRunningInfoObj.PropertyLevelMap;
    }
}
