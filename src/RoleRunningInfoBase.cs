/*
 * Holds one hero's ownership state and property levels, read from LocalInfoLogic in the
 * constructor and written back under the same keys on each change; for example, hero 2's HP level
 * lives at "HeroLevel_2_HP".
 */
using System.Collections.Generic;

/// <summary>
/// One hero's saved state: owned or not, and the level of each property.
/// </summary>
public class RoleRunningInfoBase
{
    public RoleRunningInfoBase(int _heroType, HERO_STATE _defaultState)
    {
        HeroType = _heroType;
        HeroState = (HERO_STATE)LocalInfoLogic.m_pIns.GetInt("HeroState_" + _heroType, (int)_defaultState);
        PropertyLevelMap = new Dictionary<RolePropertyType, int>();
        // Only HP is loaded, defaulting to level 1; GetPropertyCurLevel for any other type throws
        // until SetPropertyLevel has set it.
        PropertyLevelMap[RolePropertyType.HP] = LocalInfoLogic.m_pIns.GetInt("HeroLevel_" + _heroType + "_" + RolePropertyType.HP, 1);
    }

    public int HeroType { get; private set; }

    public HERO_STATE HeroState { get; private set; }

    public IDictionary<RolePropertyType, int> PropertyLevelMap { get; private set; }

    public void ChangeState(HERO_STATE _state)
    {
        HeroState = _state;
        LocalInfoLogic.m_pIns.SetInt("HeroState_" + HeroType, (int)_state);
    }

    public int GetPropertyCurLevel(RolePropertyType _type)
    {
        return PropertyLevelMap[_type];
    }

    public void SetPropertyLevel(RolePropertyType _type, int _level)
    {
        PropertyLevelMap[_type] = _level;
        LocalInfoLogic.m_pIns.SetInt("HeroLevel_" + HeroType + "_" + _type, _level);
    }
}
