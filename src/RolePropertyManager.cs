/*
 * Gives the heroes' display names, their property levels and their purchase prices through one
 * instance, made on the first read of m_pIns. Names come from a fixed five-entry map, levels from
 * the hero's saved info in GameRunningData, and prices from the RolePrice CSV, which is read on
 * the first price request and then searched row by row.
 */
using System.Collections.Generic;
using GameLogicNew.RoleLogicNew;

/// <summary>
/// The heroes' names, prices (CSV/RolePrice) and property levels; a property tops out at
/// MaxPropertyLevel.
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
        // A hero type outside the five in the map throws KeyNotFoundException.
        return roleNameMap[_heroType];
    }

    public IDictionary<RolePropertyType, int> GetHeroPropertyLevelMap(int _heroType)
    {
        // This is the same map the hero's RoleRunningInfoBase holds, so writing into it changes
        // that hero's levels in memory without saving them; SetPropertyLevel is the path that also
        // saves.
        return GameRunningData.m_pIns.LoadedHeroInfoMap[_heroType].RoleRunningInfoObj.PropertyLevelMap;
    }

    public class RolePrice
    {
        public int HeroType;
        public CURRENCY_TYPE PriceType;
        public int PriceValue;
    }

    private IList<RolePrice> rolePriceLst;

    /// <summary>
    /// What buying the hero costs.
    /// </summary>
    public CurrencyTypeValuePair GetRolePrice(int _heroType)
    {
        // The CSV is loaded only once; the first row whose HeroType matches wins, and null comes
        // back when no row matches.
        if (rolePriceLst == null)
        {
            rolePriceLst = CSVTools.LoadAndAnalyse<RolePrice>("CSV/RolePrice");
        }
        foreach (RolePrice price in rolePriceLst)
        {
            if (price.HeroType == _heroType)
                return new CurrencyTypeValuePair(price.PriceType, price.PriceValue);
        }
        return null;
    }
}
