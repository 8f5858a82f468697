/// <summary>
/// The player's VIP state: CurVipLevel is the saved VIP level, 0 without VIP.
/// </summary>
public class VipRunningData
{
    private VipRunningData() { }

    public int CurVipLevel
    {
        get { return LocalInfoLogic.m_pIns.GetInt("CurVipLevel", 0); }
    }
}
