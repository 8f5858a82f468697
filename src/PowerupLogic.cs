/// <summary>
/// The power-up shop: IsFirstBuyGem (saved) stays true until the player's first gem purchase,
/// which gives double gems.
/// </summary>
public class PowerupLogic
{
    private PowerupLogic() { }

    public bool IsFirstBuyGem
    {
        get { return LocalInfoLogic.m_pIns.GetInt("IsFirstBuyGem", 1) == 1; }
        set { LocalInfoLogic.m_pIns.SetInt("IsFirstBuyGem", value ? 1 : 0); }
    }
}
