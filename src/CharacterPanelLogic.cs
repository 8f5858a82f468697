using System.Linq;
using GameLogicNew.RoleLogicNew;
using UnityEngine;

/// <summary>
/// The character panel, where the player looks over the heroes: the arrows to the other heroes,
/// unlock or upgrade for the hero shown, the hero and summer package buttons.
/// </summary>
public class CharacterPanelLogic : MonoBehaviour
{
    public static CharacterPanelLogic m_pIns;

    /// <summary>
    /// The hero shown on the panel; the current hero at first.
    /// </summary>
    public int PreSeeRoleType { get; set; }

    /// <summary>
    /// Whether the summer package has popped up in this round of games.
    /// </summary>
    public bool HaveShowSummerPack;

    public UISprite LastBtn;
    public UISprite NextBtn;
    public UISprite UnlockBtn;
    public UISprite UpgradeBtn;
    public UISprite UnlockPanel;
    public UILabel UnlockHeroName;
    public UILabel CouldUpdateNum;
    public UISprite AllHeroPackageBtn;
    public UISprite NewPackageMark;
    public UISprite SummerPackageBtn;
    public UISprite IconFacePackageBtn;
    /// <summary>
    /// The lanterns the player has to exchange, on the lantern shop button.
    /// </summary>
    public UILabel ExChangeNum;

    void Awake()
    {
        m_pIns = this;
        PreSeeRoleType = GameRunningData.m_pIns.CurHeroType;
        SetNextLastBtn();
        ShowUnlockPanel(PreSeeRoleType);
        ShowCouldUpdateNumber();
        RefreshBtnStateForAllHeroPackage();
        UpdateNewPackage();
        UpdateSummerPackageShow(!SummerTimeLimit.m_pIns.SummerPackageHasBuy);
        RefeshExChangeNum();
    }

    public void RefeshExChangeNum()
    {
        ExChangeNum.SetText(GameRunningData.m_pIns.CollectionManager.PersistantCollectionMap[StudyItemType.LANTERN].ItemCount);
    }

    /// <summary>
    /// Whether the player owns the hero; the panels that offer heroes and hero packages ask it too.
    /// </summary>
    internal static bool isOwned(int _hero)
    {
        return GameRunningData.m_pIns.LoadedHeroInfoMap[_hero].RoleRunningInfoObj.HeroState == HERO_STATE.ACTIVE;
    }

    internal static bool allOwned()
    {
        return GameRunningData.m_pIns.LoadedHeroInfoMap.Keys.All(isOwned);
    }

    public void SetNextLastBtn()
    {
        LastBtn.gameObject.SetActive(PreSeeRoleType > HeroType.BHSon);
        NextBtn.gameObject.SetActive(PreSeeRoleType < HeroType.IronFaceMan);
    }

    /// <summary>
    /// Unlock for a hero not owned, upgrade for an owned one below the top level.
    /// </summary>
    public void RefreshUpdateAndUnlockState()
    {
        UnlockBtn.gameObject.SetActive(!isOwned(PreSeeRoleType));
        UpgradeBtn.gameObject.SetActive(isOwned(PreSeeRoleType) && !GameRunningData.m_pIns.RoleLevelMax(PreSeeRoleType));
    }

    /// <summary>
    /// The hero's lock part: shown with its name while the hero is not owned.
    /// </summary>
    public void ShowUnlockPanel(int _hero)
    {
        UnlockPanel.gameObject.SetActive(!isOwned(_hero));
        UnlockHeroName.SetText(RolePropertyManager.m_pIns.GetRoleName(_hero));
        RefreshUpdateAndUnlockState();
    }

    /// <summary>
    /// How many owned heroes can still be upgraded; hidden at none.
    /// </summary>
    public void ShowCouldUpdateNumber()
    {
        int num = 0;
        foreach (int hero in GameRunningData.m_pIns.LoadedHeroInfoMap.Keys)
        {
            if (isOwned(hero) && !GameRunningData.m_pIns.RoleLevelMax(hero))
                num++;
        }
        CouldUpdateNum.SetText(num);
        CouldUpdateNum.gameObject.SetActive(num > 0);
    }

    /// <summary>
    /// The all-hero package is offered while a hero is not owned.
    /// </summary>
    public void RefreshBtnStateForAllHeroPackage()
    {
        AllHeroPackageBtn.gameObject.SetActive(!allOwned());
    }

    /// <summary>
    /// The mark on the packages while a hero package (Mr Right, goddess, Iron Face) can be bought.
    /// </summary>
    public void UpdateNewPackage()
    {
        NewPackageMark.gameObject.SetActive(!isOwned(HeroType.BHFather) || !isOwned(HeroType.BHMother) || !isOwned(HeroType.IronFaceMan));
        IconFacePackageBtn.gameObject.SetActive(!isOwned(HeroType.IronFaceMan));
    }

    public void UpdateSummerPackageShow(bool _show)
    {
        SummerPackageBtn.gameObject.SetActive(_show);
    }

    /// <summary>
    /// The Iron Face hero is bought: owned from now on, with the unlock tip.
    /// </summary>
    public void BuyIconFaceSuccess()
    {
        GameRunningData.m_pIns.LoadedHeroInfoMap[HeroType.IronFaceMan].RoleRunningInfoObj.ChangeState(HERO_STATE.ACTIVE);
        PopPackageLogic.m_pIns.HandRoleSucesss(HeroType.IronFaceMan);
        ShowUnlockPanel(PreSeeRoleType);
        RefreshBtnStateForAllHeroPackage();
        UpdateNewPackage();
        ShowCouldUpdateNumber();
    }

    /// <summary>
    /// The unlock button: the panda is offered in its package, any other hero in the unlock window.
    /// </summary>
    public void Invoke_UnlockHero()
    {
        if (PreSeeRoleType == HeroType.Panada)
            PopPackageLogic.m_pIns.pandaPackageTipObj.Show(true);
        else
            UnLockCharacterWin.m_pInstance.OnEnter(PreSeeRoleType);
    }

    public void Invoke_EnterLanternShop()
    {
        UILogic.m_pIns.BringIn(PANEL_NAME.LANTERNSHOPPANEL);
        UILogic.m_pIns.PushPanel(PANEL_NAME.CHARACTER_PANEL);
    }

    public void Invoke_EnterVipSystemPanel()
    {
        UILogic.m_pIns.BringIn(PANEL_NAME.VIPSYSTEM_PANEL);
        UILogic.m_pIns.PushPanel(PANEL_NAME.CHARACTER_PANEL);
    }
}
