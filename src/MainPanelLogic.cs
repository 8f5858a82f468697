using GameLogicNew.ItemLogic;
using UnityEngine;

/// <summary>
/// The panel on screen during a run: the in-run items (dash, shield, heal; from stock, else for
/// gems), the revive tip and the way back.
/// </summary>
public class MainPanelLogic : MonoBehaviour
{
    public static MainPanelLogic m_pIns;

    /// <summary>
    /// The gems an in-run item costs when none is in stock.
    /// </summary>
    public const int IPItemGemPrice = 3;

    /// <summary>
    /// The hit points a revive gives back.
    /// </summary>
    public const int ReviveHP = 3;

    /// <summary>
    /// A VIP may revive once for free when the revive tip shows.
    /// </summary>
    public bool b_mIsVipRelive;

    /// <summary>
    /// An in-run item waits for the gems being bought: 1 dash, 2 shield, else heal.
    /// </summary>
    public bool buyItem;
    public int buyItemIndex;

    public UISprite ResurrectTip;
    public UISprite VipReliveBtn;
    public UILabel IPDashNum;
    public UILabel IPShieldNum;
    public UILabel IPHealHPNum;

    void Awake()
    {
        m_pIns = this;
        ResurrectTip.gameObject.SetActive(false);
        VipReliveBtn.gameObject.SetActive(false);
        surplusNumberInit();
    }

    /// <summary>
    /// Leaves the run for the item-begin panel, where the next run starts.
    /// </summary>
    public void Return()
    {
        UILogic.m_pIns.BringIn(PANEL_NAME.ITEMBEGIN_PANEL);
    }

    public void Invoke_Return()
    {
        Invoke_ResurrectNoReturn();
    }

    public void Invoke_BuyIPDash()
    {
        useIPItem(ItemType.IPDash, 1);
    }

    public void Invoke_BuyIPShield()
    {
        useIPItem(ItemType.IPShield, 2);
    }

    public void Invoke_BuyIPHealHP()
    {
        useIPItem(ItemType.IPHealHP, 3);
    }

    public void Invoke_BuyIPDash_Adv_Success()
    {
        applyIPItem(ItemType.IPDash);
    }

    public void Invoke_BuyIPShield_Adv_Success()
    {
        applyIPItem(ItemType.IPShield);
    }

    public void Invoke_BuyIPHeal_Adv_Success()
    {
        applyIPItem(ItemType.IPHealHP);
    }

    /// <summary>
    /// Uses one from stock, else buys it for gems; without the gems it offers them and waits.
    /// </summary>
    private void useIPItem(int _itemType, int _index)
    {
        CurrencyTypeValuePair price = new CurrencyTypeValuePair(CURRENCY_TYPE.GEM, IPItemGemPrice);
        if (ItemClassManager.m_pIns.GetItemSurplusNumber(_itemType) > 0)
        {
            ItemClassManager.m_pIns.GetItem(_itemType, -1, false);
        }
        else if (GameRunningData.m_pIns.CurrencyInfoMap.IsCurrencyEnoughNoPop(price))
        {
            GameRunningData.m_pIns.CurrencyInfoMap.UseCurrency(price);
        }
        else
        {
            buyItem = true;
            buyItemIndex = _index;
            PopPackageLogic.m_pIns.ShowNeedMoreCoinCandy(CURRENCY_TYPE.GEM, IPItemGemPrice);
            return;
        }
        applyIPItem(_itemType);
    }

    /// <summary>
    /// The item works: heal gives a hit point, dash and shield run their bar.
    /// </summary>
    private void applyIPItem(int _itemType)
    {
        if (_itemType == ItemType.IPHealHP)
            RoleRunLogic.m_pIns.HealHP(1);
        else
            ProgressManager.m_pIns.AttachChild(_itemType);
        SoundController.m_pIns.PlaySoundByName("GetProp", false);
        surplusNumberInit();
    }

    public void surplusNumberInit()
    {
        IPDashNum.SetText(ItemClassManager.m_pIns.GetItemSurplusNumber(ItemType.IPDash));
        IPShieldNum.SetText(ItemClassManager.m_pIns.GetItemSurplusNumber(ItemType.IPShield));
        IPHealHPNum.SetText(ItemClassManager.m_pIns.GetItemSurplusNumber(ItemType.IPHealHP));
    }

    /// <summary>
    /// The revive tip: revive, or with VIP revive free, or leave the run.
    /// </summary>
    public void ShowResurrectTipReal()
    {
        b_mIsVipRelive = Singleton<VipRunningData>.Instance.CurVipLevel > 0;
        VipReliveBtn.gameObject.SetActive(b_mIsVipRelive);
        ResurrectTip.gameObject.SetActive(true);
    }

    public void Invoke_ResurrectYesGoOn()
    {
        ResurrectTip.gameObject.SetActive(false);
        VipReliveBtn.gameObject.SetActive(false);
        RoleRunLogic.m_pIns.CurHP = System.Math.Max(RoleRunLogic.m_pIns.CurHP, ReviveHP);
        SoundController.m_pIns.PlaySoundByName("Revive", false);
    }

    /// <summary>
    /// The super revive also shields the hero.
    /// </summary>
    public void Invoke_ResurrectYesSuper()
    {
        Invoke_ResurrectYesGoOn();
        ProgressManager.m_pIns.AttachChild(ItemType.IPShield);
    }

    public void Invoke_ResurrectNoReturn()
    {
        ResurrectTip.gameObject.SetActive(false);
        VipReliveBtn.gameObject.SetActive(false);
        Return();
    }
}
