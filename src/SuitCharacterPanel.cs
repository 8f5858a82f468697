using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The suit and character panel. RoleNameMap names each hero as the panel shows it. It buys the
/// previewed hero, and a suit through its buy pop-up; the flags tell which purchase waits for
/// currency being bought or exchanged.
/// </summary>
public class SuitCharacterPanel : MonoBehaviour
{
    public static SuitCharacterPanel m_pInstance;

    public IDictionary<int, string> RoleNameMap { get; private set; }

    /// <summary>
    /// The hero purchase waits for coins got from an exchange or purchase.
    /// </summary>
    public bool Buy2ExchangeRole;

    /// <summary>
    /// The suit purchase waits for gems being bought.
    /// </summary>
    public bool BuySuitIAP;

    /// <summary>
    /// The suit purchase is under way from the not-enough pop-up.
    /// </summary>
    public bool m_bIsBuying;

    public UISprite BuySuitPop;
    public UILabel SuitPriceLab;
    public UILabel RoleNameLab;

    private int buyHero;
    private CLOTH_INDEX_TYPE buySuit;

    void Awake()
    {
        m_pInstance = this;
        RoleNameMap = new Dictionary<int, string>();
        foreach (int hero in GameRunningData.m_pIns.LoadedHeroInfoMap.Keys)
        {
            RoleNameMap[hero] = RolePropertyManager.m_pIns.GetRoleName(hero);
        }
        BuySuitPop.gameObject.SetActive(false);
    }

    private CurrencyTypeValuePair suitPrice
    {
        get
        {
            Cloth cloth = Singleton<ClothInfo>.Instance.GetClothInfo(buyHero, buySuit);
            return new CurrencyTypeValuePair(cloth.PriceType, cloth.PriceValue);
        }
    }

    /// <summary>
    /// The pop-up offering the suit for its price.
    /// </summary>
    public void ShowBuyNewSuitPop(int _hero, CLOTH_INDEX_TYPE _suit)
    {
        buyHero = _hero;
        buySuit = _suit;
        SuitPriceLab.SetText(suitPrice.CurrencyType + " " + suitPrice.CurrencyValue);
        BuySuitPop.gameObject.SetActive(true);
    }

    /// <summary>
    /// The pop-up's close button.
    /// </summary>
    public void Invoke_CloseBuySuitPop()
    {
        BuySuitPop.gameObject.SetActive(false);
    }

    /// <summary>
    /// The pop-up's buy button, there only while the pop-up is shown: buys the suit when the
    /// currency is enough, unlocking and wearing it, and closes the pop-up; else offers the
    /// currency, and the purchase waits for it (BuySuitIAP).
    /// </summary>
    public void Invoke_BuyNewSuitBtn()
    {
        if (!BuySuitPop.gameObject.activeSelf)
        {
            return;
        }
        CurrencyTypeValuePair price = suitPrice;
        if (!GameRunningData.m_pIns.CurrencyInfoMap.IsCurrencyEnough(price))
        {
            BuySuitIAP = true;
            return;
        }
        GameRunningData.m_pIns.CurrencyInfoMap.UseCurrency(price);
        Singleton<SuitManager>.Instance.UnlockOneSuit(buyHero, buySuit);
        SuitPreviewLogic.m_pIns.DressThisSuit(buyHero, buySuit);
        Singleton<CollectManager>.Instance.SuitBuySuccess(RoleNameMap[buyHero], buySuit.ToString());
        m_bIsBuying = false;
        BuySuitIAP = false;
        BuySuitPop.gameObject.SetActive(false);
        SoundController.m_pIns.PlaySoundByName("GetProp", false);
    }

    /// <summary>
    /// The buy button of the candies-short pop-up: buys candies, then, once they are there, the
    /// suit; still short after the candies, it stops.
    /// </summary>
    public void Invoke_CandyNotEnoughBuyBtn()
    {
        if (GameRunningData.m_pIns.CurrencyInfoMap.IsCurrencyEnoughNoPop(suitPrice))
        {
            Invoke_BuyNewSuitBtn();
        }
        else if (m_bIsBuying)
        {
            m_bIsBuying = false;
        }
        else
        {
            m_bIsBuying = true;
            PayManager.m_pIns.Invoke_BuyCandy2();
        }
    }

    /// <summary>
    /// The unlock panel's buy button, there only while the previewed hero is not owned: buys him
    /// when the currency is enough; else offers the currency, and the purchase waits for it
    /// (Buy2ExchangeRole).
    /// </summary>
    public void Invoke_BuyNewRoleEnough()
    {
        if (!CharacterPanelLogic.m_pIns.UnlockPanel.gameObject.activeSelf)
        {
            return;
        }
        int hero = CharacterPanelLogic.m_pIns.PreSeeRoleType;
        CurrencyTypeValuePair price = RolePropertyManager.m_pIns.GetRolePrice(hero);
        if (!GameRunningData.m_pIns.CurrencyInfoMap.IsCurrencyEnough(price))
        {
            Buy2ExchangeRole = true;
            return;
        }
        Buy2ExchangeRole = false;
        GameRunningData.m_pIns.CurrencyInfoMap.UseCurrency(price);
        GameRunningData.m_pIns.ActiveHero(hero);
        Singleton<CollectManager>.Instance.RoleBuySuccess(RoleNameMap[hero]);
        SwitchRole(hero);
        SoundController.m_pIns.PlaySoundByName("LevelUp", false);
    }

    /// <summary>
    /// Shows this hero on the character panel.
    /// </summary>
    public void SwitchRole(int _hero)
    {
        CharacterPanelLogic.m_pIns.PreSeeRoleType = _hero;
        RoleNameLab.SetText(RoleNameMap[_hero]);
        CharacterManager.m_pIns.UpdatePreviewSee();
        CharacterPanelLogic.m_pIns.ShowUnlockPanel(_hero);
        CharacterPanelLogic.m_pIns.SetNextLastBtn();
        SuitPreviewLogic.m_pIns.DressThisSuit(_hero, Singleton<SuitManager>.Instance.PreviewSuit(_hero));
    }
}
