using GameLogicNew.RoleLogicNew;

/// <summary>
/// The Iron Face hero's package (Item12), offered while the hero is not owned.
/// </summary>
public class IronFacePackageTip : PackageTip
{
    protected override PayType Package
    {
        get { return PayType.Item12; }
    }

    /// <summary>
    /// Shows the tip and returns true while the hero is not owned; otherwise returns false.
    /// _autoPop: shown by the game rather than by a tap; the tip looks the same.
    /// </summary>
    public bool ShowIconFacePackage(bool _autoPop)
    {
        if (GameRunningData.m_pIns.LoadedHeroInfoMap[HeroType.IronFaceMan].RoleRunningInfoObj.HeroState != HERO_STATE.UNLOCK)
        {
            return false;
        }
        Show(true);
        return true;
    }

    /// <summary>
    /// The tip hides once the purchase succeeds.
    /// </summary>
    public override void Invoke_Buy()
    {
        PayManager.m_pIns.Invoke_BuyIronMan(Hide);
    }

    public override void Invoke_Close()
    {
        Pop.Invoke_CloseIconFacePackage();
    }
}
