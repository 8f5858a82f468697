/// <summary>
/// The hero gifts: the god (father) and goddess (mother) gifts count as unlocked once their hero
/// is owned; AllowEnterLevelWhenFull lets a level be entered with a full box bar after a warning.
/// </summary>
public class RoleGiftManager
{
    private RoleGiftManager() { }

    public bool AllowEnterLevelWhenFull { get; set; }

    public GodnessGiftState EnableGodGift
    {
        get { return giftState(GameLogicNew.RoleLogicNew.HeroType.BHFather); }
    }

    public GodnessGiftState EnableGodnessGift
    {
        get { return giftState(GameLogicNew.RoleLogicNew.HeroType.BHMother); }
    }

    private static GodnessGiftState giftState(int _hero)
    {
        return GameRunningData.m_pIns.LoadedHeroInfoMap[_hero].RoleRunningInfoObj.HeroState == HERO_STATE.ACTIVE ? GodnessGiftState.UNLOCKED : GodnessGiftState.LOCKED;
    }
}
