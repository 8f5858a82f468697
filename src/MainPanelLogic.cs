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

    /// <summary>
    /// The in-run item buttons; set by the start.
    /// </summary>
    public ItemInMainPanelShop IPDashInShop, IPShieldInShop, IPHealHPInShop;

    void Awake()
    {
        m_pIns = this;
        ResurrectTip.gameObject.SetActive(false);
        VipReliveBtn.gameObject.SetActive(false);
        surplusNumberInit();
    }

    /// <summary>
    /// The run's panel as a run starts: the items' counts, and their buttons ready, no effect on.
    /// </summary>
    public void InitShow()
    {
        foreach (ItemInMainPanelShop item in new[] { IPDashInShop, IPShieldInShop, IPHealHPInShop })
        {
            item.Init();
            item.ResetProgress();
            item.ResetEffectProgress();
        }
        surplusNumberInit();
    }

    /// <summary>
    /// Leaves the run for the item-begin panel, where the next run starts; the pause panel is no
    /// longer the way back.
    /// </summary>
    public void Return()
    {
        UILogic.m_pIns.BringIn(PANEL_NAME.ITEMBEGIN_PANEL);
        UILogic.m_pIns.DropPanel(PANEL_NAME.PAUSE_PANEL);
    }

    /// <summary>
    /// Leaving the run is a tap on the main counter: every third shows an interstitial.
    /// </summary>
    public void Invoke_Return()
    {
        Singleton<ADStrategy>.Instance.Invoke_ShowChapingMainByTimes();
        Invoke_ResurrectNoReturn();
    }

    public void Invoke_BuyIPDash()
    {
        useIPItem(IPDashInShop, 1);
    }

    public void Invoke_BuyIPShield()
    {
        useIPItem(IPShieldInShop, 2);
    }

    public void Invoke_BuyIPHealHP()
    {
        useIPItem(IPHealHPInShop, 3);
    }

    public void Invoke_BuyIPDash_Adv_Success()
    {
        applyIPItem(IPDashInShop);
    }

    public void Invoke_BuyIPShield_Adv_Success()
    {
        applyIPItem(IPShieldInShop);
    }

    public void Invoke_BuyIPHeal_Adv_Success()
    {
        applyIPItem(IPHealHPInShop);
    }

    /// <summary>
    /// Uses one from stock (not while the item cools down or its effect runs), else buys one with
    /// candies and uses it; without the candies the need-more tip shows and the item waits for them.
    /// </summary>
    private void useIPItem(ItemInMainPanelShop _item, int _index)
    {
        if (_item.UseBeginItem() == -1)
        {
            if (_item.Invoke_BuyBeginItem() == 0)
            {
                buyItem = true;
                buyItemIndex = _index;
                return;
            }
            _item.UseBeginItem();
        }
        surplusNumberInit();
    }

    /// <summary>
    /// A video's item: one given and used.
    /// </summary>
    private void applyIPItem(ItemInMainPanelShop _item)
    {
        ItemClassManager.m_pIns.GetItem(_item.CurItemType, 1, false);
        useIPItem(_item, 0);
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

    /// <summary>
    /// The run ends in the slot lottery, over this panel; it goes back (Return) when the spins are done.
    /// </summary>
    public void Invoke_ResurrectNoReturn()
    {
        ResurrectTip.gameObject.SetActive(false);
        VipReliveBtn.gameObject.SetActive(false);
        UILogic.m_pIns.RegistPanel(PANEL_NAME.LOTTERY_PANEL);
    }
}
