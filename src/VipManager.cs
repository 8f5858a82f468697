using System.Collections.Generic;

/// <summary>
/// A VIP level (a row of CSV/Vip): its name, its daily award ("chip:count;...") and the free PK
/// entries a day it gives.
/// </summary>
public class Vip
{
    public int Level;
    public string Name;
    public string DailyAward;
    public int PKFreeTimes;
}

/// <summary>
/// The VIP table.
/// </summary>
public class VipManager
{
    private readonly IList<Vip> vipLst = CSVTools.LoadAndAnalyse<Vip>("CSV/Vip");

    private VipManager() { }

    public int MaxVipLevel
    {
        get { return vipLst[vipLst.Count - 1].Level; }
    }

    public Vip GetVip(int _level)
    {
        return vipLst[System.Math.Max(0, System.Math.Min(_level, vipLst.Count - 1))];
    }

    /// <summary>
    /// The level's daily award, e.g. "Gem:10;Coin:2000" gives Gem 10 and Coin 2000.
    /// </summary>
    public IDictionary<ChipType, int> GetVipAward(Vip _vip)
    {
        IDictionary<ChipType, int> map = new Dictionary<ChipType, int>();
        foreach (string item in _vip.DailyAward.Split(new char[] { ';' }, System.StringSplitOptions.RemoveEmptyEntries))
        {
            string[] pair = item.Split(':');
            map[pair[0].Convert2EnumType<ChipType>()] = int.Parse(pair[1]);
        }
        return map;
    }
}
