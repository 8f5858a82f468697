using System.Collections.Generic;
using GameLogicNew.RoleLogicNew;
using UnityEngine;

/// <summary>
/// The shop panel: its packages (all heroes, Mr Right, goddess) while they can be bought, the
/// tip that the first gem purchase is doubled, the items' upgrade rows and the gold and candy
/// pages.
/// </summary>
public class PowerupsPanelLogic : MonoBehaviour
{
    public static PowerupsPanelLogic m_pIns;

    public UISprite FirstBuyGemDoubleTip;
    public UISprite AllHeroPackageItem;
    public UISprite MrRightPackageItem;
    public UISprite GoddesPackageItem;
    public GameObject GoldOption;
    public GameObject CandyOption;

    /// <summary>
    /// The upgrade rows; set by the start.
    /// </summary>
    public List<UpgradeItemInShop> UpgradeItemLst = new List<UpgradeItemInShop>();

    /// <summary>
    /// Shows each upgrade row as it stands, marked when it can be upgraded now.
    /// </summary>
    public void InitShow()
    {
        foreach (UpgradeItemInShop item in UpgradeItemLst)
        {
            item.Init();
            item.WhetherCouldUpgradeItem();
        }
    }

    /// <summary>
    /// Shows the page of that option, the other hidden.
    /// </summary>
    public void ShowOneOptionItem(OptionItem _option)
    {
        GoldOption.SetActive(_option == OptionItem.Gold);
        CandyOption.SetActive(_option == OptionItem.Candy);
    }

    void Awake()
    {
        m_pIns = this;
        SetFirstBuyGemDoubleTipShow(Singleton<PowerupLogic>.Instance.IsFirstBuyGem);
        RefreshShopPackage();
        UpdatePackageShow();
    }

    public void SetFirstBuyGemDoubleTipShow(bool _show)
    {
        FirstBuyGemDoubleTip.gameObject.SetActive(_show);
    }

    /// <summary>
    /// The all-hero package stays while a hero is not owned.
    /// </summary>
    public void RefreshShopPackage()
    {
        AllHeroPackageItem.gameObject.SetActive(!CharacterPanelLogic.allOwned());
    }

    /// <summary>
    /// A hero's package stays while the hero is not owned.
    /// </summary>
    public void UpdatePackageShow()
    {
        MrRightPackageItem.gameObject.SetActive(!CharacterPanelLogic.isOwned(HeroType.BHFather));
        GoddesPackageItem.gameObject.SetActive(!CharacterPanelLogic.isOwned(HeroType.BHMother));
    }
}
