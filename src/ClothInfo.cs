using System.Collections.Generic;
using System.Linq;

/// <summary>
/// One suit of a hero (a row of CSV/Cloth): its chip, how it is got (the condition text, the
/// panel that gets it, the level to pass or the PK ticket wheel) and its price.
/// </summary>
public class Cloth
{
    public int Hero;
    public CLOTH_INDEX_TYPE Suit;
    public ChipType ClothType;
    public string GetCondition;
    public PANEL_NAME IntoPanel;
    public int LevelID;
    public CURRENCY_TYPE PriceType;
    public int PriceValue;
    /// <summary>
    /// The PK ticket wheel that gives it: 0 Cu, 1 Ag, 2 Au; -1 for none.
    /// </summary>
    public int TicketType;
}

/// <summary>
/// The suit table, CSV/Cloth.
/// </summary>
public class ClothInfo
{
    private readonly IList<Cloth> clothLst = CSVTools.LoadAndAnalyse<Cloth>("CSV/Cloth");

    private ClothInfo() { }

    public Cloth GetClothInfo(int _hero, CLOTH_INDEX_TYPE _suit)
    {
        foreach (Cloth cloth in clothLst)
        {
            if (cloth.Hero == _hero && cloth.Suit == _suit)
                return cloth;
        }
        return null;
    }

    /// <summary>
    /// The suit of a cloth chip; null for any other chip.
    /// </summary>
    public Cloth GetClothInfo(ChipType _clothType)
    {
        foreach (Cloth cloth in clothLst)
        {
            if (cloth.ClothType == _clothType)
                return cloth;
        }
        return null;
    }
}

/// <summary>
/// A row of the lantern shop (CSV/LanternShop): what it gives, how many, and the lanterns it costs.
/// A row giving a cloth is on the clothes tab, any other on the gift tab.
/// </summary>
public class LanternShop
{
    public ChipType GiftContent1;
    public int GiftNum1;
    public int NeedLantern;
}

/// <summary>
/// The lantern shop's goods.
/// </summary>
public class LanternShopInfo : Singleton<LanternShopInfo>
{
    private readonly IList<LanternShop> shopLst = CSVTools.LoadAndAnalyse<LanternShop>("CSV/LanternShop");

    private LanternShopInfo() { }

    /// <summary>
    /// The lanterns the suit costs in the lantern shop; 0 when the shop does not sell it.
    /// </summary>
    public int GetSuitNeedLantern(ChipType _clothType)
    {
        foreach (LanternShop item in shopLst)
        {
            if (item.GiftContent1 == _clothType)
                return item.NeedLantern;
        }
        return 0;
    }

    public IList<LanternShop> GetLanternShopClothLst()
    {
        return shopLst.Where((_item) => Singleton<ClothInfo>.Instance.GetClothInfo(_item.GiftContent1) != null).ToList();
    }

    public IList<LanternShop> GetLanternShopGiftLst()
    {
        return shopLst.Where((_item) => Singleton<ClothInfo>.Instance.GetClothInfo(_item.GiftContent1) == null).ToList();
    }

    /// <summary>
    /// Spends the row's lanterns and grants what it gives, returning true; false, with nothing
    /// spent, when the player has too few lanterns.
    /// </summary>
    public bool Exchange(LanternShop _item)
    {
        if (!UseLantern(_item.NeedLantern))
            return false;
        GameRunningData.m_pIns.AcceptReward(_item.GiftContent1, _item.GiftNum1);
        return true;
    }

    /// <summary>
    /// Spends the lanterns when the player has that many and returns true; false otherwise.
    /// </summary>
    public bool UseLantern(int _need)
    {
        GameRunningData.Collection.CollectionItem lantern = GameRunningData.m_pIns.CollectionManager.PersistantCollectionMap[StudyItemType.LANTERN];
        if (lantern.ItemCount < _need)
            return false;
        lantern.ItemCount -= _need;
        return true;
    }
}
