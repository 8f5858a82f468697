/// <summary>
/// The player's VIP state: CurVipLevel is the saved VIP level, 0 without VIP, up to the last level
/// of the VIP table.
/// </summary>
public class VipRunningData
{
    private VipRunningData() { }

    public int CurVipLevel
    {
        get { return LocalInfoLogic.m_pIns.GetInt("CurVipLevel", 0); }
    }

    public bool IsMaxVipLevel
    {
        get { return CurVipLevel >= Singleton<VipManager>.Instance.MaxVipLevel; }
    }

    public Vip GetVipInfo()
    {
        return GetVipInfo(CurVipLevel);
    }

    public Vip GetVipInfo(int _level)
    {
        return Singleton<VipManager>.Instance.GetVip(_level);
    }

    /// <summary>
    /// One VIP level up, as a VIP purchase gives; none past the last level.
    /// </summary>
    public void UpdateVipLevel()
    {
        if (!IsMaxVipLevel)
        {
            LocalInfoLogic.m_pIns.SetInt("CurVipLevel", CurVipLevel + 1);
        }
    }
}
