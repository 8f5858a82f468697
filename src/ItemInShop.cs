/*
 * Provides the shop slot components for items. A shared base fills the name, the description and
 * the per-currency price labels, and charges currency on purchase. Three subclasses build on it
 * for pre-game items, in-run items and upgradable items. Pre-game slots toggle a selection flag
 * and report it through OnItemUseState. In-run slots start a mode-dependent cooldown and an effect
 * tracker when the item is used. Upgrade slots upgrade through PowerupLogic, or directly during
 * one tutorial step. Prices, stock and levels all come from ItemClassManager.
 */
using System;
using System.Collections.Generic;

using UnityEngine;

public abstract class ItemInShopBase:MonoBehaviour
{
    public int CurItemType;

    public CurrencyTypeValuePair[] CurrencyNeed;

    /// <summary>
    /// Indexed by (int)CURRENCY_TYPE, not by position in CurrencyNeed, so these lists need an entry
    /// for every currency value that can appear in a price.
    /// </summary>
    public List<UISprite> CurrencyIconLst;
    public List<UILabel> CurrencyValueLst;
    public UILabel ItemName;
    public UILabel ItemDesc;
    public GameObject AdvButton;
    public GameObject Upgrade;
    public GameObject lv_bg;

    public virtual void Init()
    {

        // Overwrites the public CurrencyNeed field on every Init, replacing any value set in the
        // inspector.
        CurrencyNeed = ItemClassManager.m_pIns.GetCurrencyNeed4Purchase(CurItemType);

        for (int i = 0; i < CurrencyNeed.Length; i++)
        {
            int changeInt = (int)CurrencyNeed[i].CurrencyType;
            // A price of zero or less hides that currency's icon and blanks its label. For
            // example, 50 gold and 0 gems shows "X50" beside gold and nothing beside gems.
            if ((int)CurrencyNeed[i].CurrencyValue <= 0)
            {
                CurrencyIconLst[changeInt].enabled = false;
                CurrencyValueLst[changeInt].SetText(string.Empty);
            }
            else
            {
                CurrencyIconLst[changeInt].enabled = true;
                CurrencyValueLst[changeInt].SetText("X" + CurrencyNeed[i].CurrencyValue);
            }
        }
        ItemName.SetText(ItemClassManager.m_pIns.GetItemName(CurItemType));
        ItemDesc.SetText(ItemClassManager.m_pIns.GetItemDesc(CurItemType));
		// The toggle is applied only when all three objects are set. When applied, the video
		// button shows and the upgrade button and level background hide whenever isVideoRevive
		// returns true.
		if (AdvButton != null && Upgrade != null && lv_bg != null)
		{
			AdvButton.SetActive(Singleton<ADStrategy>.Instance.isVideoRevive());
            Upgrade.SetActive(!Singleton<ADStrategy>.Instance.isVideoRevive());
            lv_bg.SetActive(!Singleton<ADStrategy>.Instance.isVideoRevive());
		}
        
    }

    /// <summary>
    /// The whole price is checked before anything is deducted. A failed purchase spends nothing and
    /// plays only the button sound. The reported amount is the gem part of the price, or 0 when no
    /// gems are charged.
    /// </summary>
    protected virtual bool couldBuyIPItem(int _itemType, int _itemNum = 1)
    {
        CurrencyTypeValuePair[] tCurrencyNeed4Purchase = ItemClassManager.m_pIns.GetCurrencyNeed4Purchase(_itemType, _itemNum);
        if (!ExMethod.IsCurrencyEnough(GameRunningData.m_pIns.CurrencyInfoMap, tCurrencyNeed4Purchase))
        {
            SoundController.m_pIns.PlaySoundByName("Button", false);
            return false;
        }

        ExMethod.UseCurrency(GameRunningData.m_pIns.CurrencyInfoMap, tCurrencyNeed4Purchase);
        SoundController.m_pIns.PlaySoundByName("GetProp", false);
        
        int amount = 0;
        for (int i = 0; i < tCurrencyNeed4Purchase.Length; i++)
        {
            if (tCurrencyNeed4Purchase[i].CurrencyType == CURRENCY_TYPE.GEM)
            {
                amount = (int)tCurrencyNeed4Purchase[i].CurrencyValue;
                break;
            }
        }
        string itemName = GameLogicNew.ItemLogic.ItemType.GetNameByType(_itemType);
        Singleton<CollectManager>.Instance.OnUseItem("棒棒糖", amount.ToString(), "游戏中道具_" + itemName, 1 + string.Empty);
        Singleton<CollectManager>.Instance.ItemBuy("游戏中道具_" + itemName);
        return true;
    }
}
/// <summary>
/// 开局道具界面的逻辑
/// </summary>
public class BeginItemInShop:ItemInShopBase
{
    public UILabel SurplusNumber;

    [SerializeField]
    private UISprite bgSprite;
    [SerializeField]
    private UISprite addSprite;

    private NGUIButton _bgBtn;
    private NGUIButton bgBtn
    {
        get
        {
            if (null == _bgBtn)
            {
                _bgBtn = bgSprite.GetComponent<NGUIButton>();
            }
            return _bgBtn;
        }
    }
    /// <summary>
    /// Raised with (item type, selected) on every assignment to UseThisItem, including ones that
    /// leave the value unchanged.
    /// </summary>
    public Action<int, bool> OnItemUseState;

    private bool useThisItem;
    public bool UseThisItem
    {
        get
        {
            return useThisItem;
        }
        private set
        {
            if (useThisItem != value)
            {
                useThisItem = value;
                // The sprite and the button's normal sprite are swapped only on an actual change.
                bgSprite.SetSpriteDynamicMax(ATLAS_TYPE.NONE, useThisItem ? "UI_Check box" : "UI_Ordinary frame", 93);
                bgBtn.normalSprite = useThisItem ? "UI_Check box" : "UI_Ordinary frame";
            }
            if (OnItemUseState != null)
            {
                OnItemUseState(CurItemType, useThisItem);
            }
        }
    }

    /// <summary>
    /// Reading consumes the selection. A selected item returns true once and is switched off, which
    /// also raises OnItemUseState with false.
    /// </summary>
    public bool IsItemUse{
        get
        {
            if(UseThisItem)
            {
                UseThisItem = false;
                return true;
            } 
            return false;
        }
    }

    public override void Init()
    {
        base.Init();
        // Replaces the description set by base.Init with the tap prompt.
        ItemDesc.SetText("点击图标使用道具");

        //每次进来时，将道具的选中状态初始化
        UseThisItem = false;
    }

    /// <summary>
    /// Starting at -1 makes the first Update refresh the labels for any non-negative count.
    /// </summary>
    private int lastCount = -1;
    /// <summary>
    /// Tapping a selected item deselects it with no charge or refund. With stock, the item is only
    /// selected and nothing is taken from stock here. With no stock, one is bought, added to stock
    /// and selected.
    /// </summary>
    public virtual void Invoke_UseBeginItem()
    {
        if (UseThisItem)
        {
            UseThisItem = false;
            return;
        }
        if (ItemClassManager.m_pIns.GetItemSurplusNumber(CurItemType) > 0)
        {
            UseThisItem = true;
        }
        else
        {
            if (couldBuyIPItem(CurItemType))
            {
                UseThisItem = true;
                ItemClassManager.m_pIns.GetItem(CurItemType, 1, false);
            }
        }
    }

    public virtual void Invoke_BuyBeginItem()
    {
        // A full stock is not charged for an item it can't take.
        if (ItemClassManager.m_pIns.GetItemSurplusNumber(CurItemType) >= ItemClassManager.MaxItemNum)
            return;
        if (couldBuyIPItem(CurItemType))
        {
            if (!ItemClassManager.m_pIns.GetItem(CurItemType, 1, false))
            {
                MyDebug.LogError("Item count has been Max!!");
            }
        } 
    }

    /// <summary>
    /// Only types 102, 101 and 100 request a rewarded video, each with its own argument. Any other
    /// type does nothing.
    /// </summary>
    public void Invoke_BuyBeginItemAdv()
    {
        switch (this.CurItemType)
        {
            case 102:
                PGIAPManager.sharedInstance.DistributeIncentiveVideoAdv(10);
                break;
            case 101:
                PGIAPManager.sharedInstance.DistributeIncentiveVideoAdv(11);
                break;
            case 100:
                PGIAPManager.sharedInstance.DistributeIncentiveVideoAdv(12);
                break;
            default:
                break;
        }
    }

    /// <summary>
    /// Uses the same check and deduction as the base. The amount, taken from the entry whose
    /// currency type casts to 0, is reported through ItemCollect together with the item type and
    /// count.
    /// </summary>
    protected override bool couldBuyIPItem(int _itemType, int _itemNum = 1)
    {
        CurrencyTypeValuePair[] tCurrencyNeed4Purchase = ItemClassManager.m_pIns.GetCurrencyNeed4Purchase(_itemType, _itemNum);
        if (!ExMethod.IsCurrencyEnough(GameRunningData.m_pIns.CurrencyInfoMap, tCurrencyNeed4Purchase))
        {
            SoundController.m_pIns.PlaySoundByName("Button", false);
            return false;
        }

        ExMethod.UseCurrency(GameRunningData.m_pIns.CurrencyInfoMap, tCurrencyNeed4Purchase);
        SoundController.m_pIns.PlaySoundByName("GetProp", false);
        int amount = 0;
        for (int i = 0; i < tCurrencyNeed4Purchase.Length; i++)
        {
            if ((int)tCurrencyNeed4Purchase[i].CurrencyType == 0)
            {
                amount = (int)tCurrencyNeed4Purchase[i].CurrencyValue;
                break;
            }
        }
        Singleton<CollectManager>.Instance.ItemCollect(this.CurItemType, amount, _itemNum);
        return true;
    }

    void Update()
    {
        // Polls the stock every frame and touches the labels only on a change. At zero the add
        // sign shows and the count's parent hides. For example, going 1→0 swaps them and 0→2 swaps
        // them back.
        int curItemCount = ItemClassManager.m_pIns.GetItemSurplusNumber(CurItemType);
        if (lastCount != curItemCount)
        {
            lastCount = curItemCount;
            SurplusNumber.SetText(curItemCount);
            addSprite.gameObject.SetActive(curItemCount == 0);
            SurplusNumber.transform.parent.gameObject.SetActive(!(curItemCount == 0));
        }
    }
}

/// <summary>
/// 游戏中道具的逻辑
/// </summary>
public class ItemInMainPanelShop : ItemInShopBase
{
    public UILabel CandyRMBNumber;
    /// <summary>
    /// Created on the first cooldown and reused through Reset after that.
    /// </summary>
    private ProgressTimer cdTimer;

    [SerializeField]
    private UISprite cdSpr;
    /// <summary>
    /// Effect tracker for the item in use. It is null before the first use and after
    /// ResetEffectProgress.
    /// </summary>
    private ProgressCntrol pc;

    public override void Init()
    {
        base.Init();

        initCD();
    }

    void Start()
    {
    }

    /// <summary>
    /// Returns the stock after the attempt, whether or not the purchase went through.
    /// </summary>
    public virtual int Invoke_BuyBeginItem()
    {
        if (couldBuyIPItem(CurItemType))
        {
            if (!ItemClassManager.m_pIns.GetItem(CurItemType, 1, false))
            {
                MyDebug.LogError("Item count has been Max!!");
            }
        }
        int tAmount = ItemClassManager.m_pIns.GetItemSurplusNumber(CurItemType);
        return tAmount;
    }

    protected override bool couldBuyIPItem(int _itemType, int _itemNum = 1)
    {
        bool tReturnValue = base.couldBuyIPItem(_itemType, _itemNum);
        if (tReturnValue)
        {
            SoundController.m_pIns.PlaySoundByName("GetProp", false);
        }
        return tReturnValue;
    }

    /// <summary>
    /// Return values: -2 while cooling down; the current stock when an earlier effect is still
    /// running, in which case no item is used; -1 when RoleRunLogic refuses the item; otherwise the
    /// stock read after UseItem.
    /// </summary>
    public virtual int UseBeginItem()
    {
        if (BInCD)
        {
            return -2;
        }
        int tCurAmount = -1;
        if (pc != null && !pc.IsFinish())
        {
            tCurAmount = ItemClassManager.m_pIns.GetItemSurplusNumber(CurItemType);
            return tCurAmount;
        }
        // Reaching here means no effect is running or the last one finished, so clearing it keeps
        // at most one tracker per slot.
        ResetEffectProgress();
        if (RoleRunLogic.m_pIns.UseItem(CurItemType))
        {
            tCurAmount = ItemClassManager.m_pIns.GetItemSurplusNumber(CurItemType);
            //cd
            int tCurLevel = (int)ItemClassManager.m_pIns.ItemRunningObj.ItemTypeLevelMap[CurItemType];
            GameLogicNew.ItemLogic.ItemInfoAdvance tCurItemInfoAdvance = (GameLogicNew.ItemLogic.ItemInfoAdvance)ItemClassManager.m_pIns.ItemConfigObj.ItemConfigMap[CurItemType][tCurLevel];
            // Only level mode (CD) and rank mode (CD4Rank) start a cooldown. In other modes no
            // timer starts here.
            if (Singleton<GameModeControl>.Instance.IsInLevelMode())
            {
                BInCD = true;
                if (cdTimer == null)
                {
                    cdTimer = new ProgressTimer(DRIVE_TYPE.ONCE, tCurItemInfoAdvance.CD, cdCallBack);
                }
                else
                {
                    cdTimer.Reset(DRIVE_TYPE.ONCE, tCurItemInfoAdvance.CD, cdCallBack);
                }
                // The progress handler is reattached on every use because initCD clears it.
                cdTimer.OnProgressChange = progressChange;
                cdTimer.StartCount();
            } else if (Singleton<GameModeControl>.Instance.IsInRankMode()){
                BInCD = true;
                if (cdTimer == null)
                {
                    cdTimer = new ProgressTimer(DRIVE_TYPE.ONCE, tCurItemInfoAdvance.CD4Rank, cdCallBack);
                }
                else
                {
                    cdTimer.Reset(DRIVE_TYPE.ONCE, tCurItemInfoAdvance.CD4Rank, cdCallBack);
                }
                cdTimer.OnProgressChange = progressChange;
                cdTimer.StartCount();
            }
            // A new effect tracker is made even when no cooldown starts.
            pc = new ProgressCntrol(CurItemType, tCurItemInfoAdvance.EffectValue);
        }
        return tCurAmount;
    }

    public bool BInCD
    {
        get;
        private set;
    }

    private void cdCallBack()
    {
        BInCD = false;
    }

    private void progressChange(float _progress)
    {
        // The overlay shrinks from full to empty as the cooldown runs. For example, progress 0.25
        // leaves 0.75 covered.
        cdSpr.fillAmount = 1 - _progress;
    }

    public void ResetProgress()
    {
        cdSpr.fillAmount = 0;
        initCD();
    }

    /// <summary>
    /// Pauses any cooldown and detaches its progress handler, so the overlay stops updating. BInCD
    /// is cleared so the item can be used straight away.
    /// </summary>
    private void initCD()
    {
        if (cdTimer != null)
        {
            cdTimer.OnProgressChange = null;
            cdTimer.PauseCount(true);
        }
        BInCD = false;
    }

    public void ResetEffectProgress()
    {
        if (pc != null)
        {
            pc.Finish();
            pc = null;
        }
    }

    /// <summary>
    /// The owner must call this every frame. The effect advances only while the game is not paused,
    /// and the cooldown timer is paused or resumed to match the pause flag.
    /// </summary>
    public void CallUpdate()
    {
        if (pc != null
            && !GameUIController.m_pIns.m_PauseGame)
        {
            pc.Update(0);
        }
        if (cdTimer != null)
        {
            cdTimer.PauseCount(GameUIController.m_pIns.m_PauseGame);
        }
    }

    /// <summary>
    /// Precondition: an effect tracker exists. pc is null before the first use and after
    /// ResetEffectProgress, and this method and IsFinish would then throw.
    /// </summary>
    public virtual void AddCondition(float _deltaCondition)
    {
        pc.AddCondition(_deltaCondition);
    }

    public virtual bool IsFinish()
    {
        
        return pc.IsEnd();
    }
}

/// <summary>
/// 可以升级的道具的逻辑
/// </summary>
public class UpgradeItemInShop:ItemInShopBase
{
    public GameObject ButtonObj;
    public GameObject CurrencyObj;
    public GameObject FullLevelObj;
    public UILabel CurLevel;
    public UILabel MaxLevel;
    public UISprite ItemIcon;

    /// <summary>
    /// Set in Init from PowerupLogic. updateInfo reads it, so Init must run before any upgrade.
    /// </summary>
    protected ItemInfo curItemInfo;

    public override void Init()
    {
        // Does not call base.Init, so the shown price is the upgrade cost, not the purchase cost.
        curItemInfo = Singleton<PowerupLogic>.Instance.ItemInfoMap[CurItemType];
        updateInfo();
    }

    private void updateInfo()
    {
        ItemIcon.SetSpriteDynamic(curItemInfo.AtlasType, curItemInfo.SpriteName, false);
        CurrencyNeed = ItemClassManager.m_pIns.GetCurrencyNeed4Upgrade(CurItemType);
        
        for (int i = 0; i < CurrencyNeed.Length; i++)
        {
            int changeInt = (int)CurrencyNeed[i].CurrencyType;
            if ((int)CurrencyNeed[i].CurrencyValue <= 0)
            {
                CurrencyIconLst[changeInt].enabled = false;
                CurrencyValueLst[changeInt].SetText(string.Empty);
            }
            else
            {
              
                CurrencyIconLst[changeInt].enabled = true;
                // Unlike purchase prices, the upgrade cost is shown without the "X" prefix.
                CurrencyValueLst[changeInt].SetText(CurrencyNeed[i].CurrencyValue);
            }
        }
        ItemName.SetText(ItemClassManager.m_pIns.GetItemName(CurItemType));
        ItemDesc.SetText(ItemClassManager.m_pIns.GetItemDesc(CurItemType));
        CurLevel.SetText(ItemClassManager.m_pIns.GetCurLevel(CurItemType));
        MaxLevel.SetText(ItemClassManager.m_pIns.GetMaxLevel(CurItemType));
        // At max level the button and price hide and the full-level marker shows. Nothing in this
        // class switches them back.
        if (ItemClassManager.m_pIns.IsMaxLevel(CurItemType))
        {
            ButtonObj.SetActive(false);
            CurrencyObj.SetActive(false);
            FullLevelObj.SetActive(true);
        }
    }

    private void showUpgradeEff()
    {
        GameObject tUpgradeEffect = EffectFactory.m_pInstance.CreateEffect(EFFECT_TYPE.EFFECT_POWERUP, false);
        tUpgradeEffect.transform.parent = ItemName.gameObject.transform;
        tUpgradeEffect.transform.localPosition = new Vector3(-120, -24, 0);
        // The effect is parented under the item name and destroyed after 0.7 seconds.
        GameObject.Destroy(tUpgradeEffect, 0.7f);
    }

    public GameObject CouldUpgradeObj;
    public virtual void Invoke_UpgradeItem()
    {
        UpgradeItem();
    }

    public virtual bool UpgradeItem()
    {
        // During dialog 6 of the LV_2 tutorial, only the guided upgrades run, in order. The magnet
        // goes first and sets both tip flags; the plane goes next and clears the plane flag. Any
        // other item, or a repeat, returns false. These guided upgrades deduct the cost with
        // UseCurrency directly, without PowerupLogic.CouldUpgradeItem.
        if (LevelTutorialManager.m_pIns.GetCurLevelTutorial(TUTORIAL_STAGE.LV_2).DialogIndex == 6)
        {
            if (CurItemType == GameLogicNew.ItemLogic.ItemType.ICPMagnet && !Singleton<UpgradeTutorial>.Instance.ICPMagnetTutorialTipState)
            {
                DialogManager.m_pIns.ForceClick(new Vector3(160, 495, 0), "FingerAnim", null);
                Singleton<UpgradeTutorial>.Instance.ICPMagnetTutorialTipState = true;
                Singleton<UpgradeTutorial>.Instance.IBPlaneTutorialTipState = true;
            }
            else if (CurItemType == GameLogicNew.ItemLogic.ItemType.IBPlane && Singleton<UpgradeTutorial>.Instance.IBPlaneTutorialTipState)
            {
                DialogManager.m_pIns.ForceClick(new Vector3(-160, 980, 0), "FingerAnim", null);
                Singleton<UpgradeTutorial>.Instance.IBPlaneTutorialTipState = false;

                Singleton<CollectManager>.Instance.OnSelfItemOnce("5", string.Empty);
                Singleton<CollectManager>.Instance.EffectiveUser();
            }
            else
            {
                return false;
            }
            CurrencyTypeValuePair[] tCurrencyNeed4UpgradeIP = ItemClassManager.m_pIns.GetCurrencyNeed4Upgrade(CurItemType);
            ExMethod.UseCurrency(GameRunningData.m_pIns.CurrencyInfoMap, tCurrencyNeed4UpgradeIP);
            ItemClassManager.m_pIns.UpgradeItem(CurItemType);
            updateInfo();
            SoundController.m_pIns.PlaySoundByName("LevelUp", false);
            Singleton<PowerupLogic>.Instance.GetCouldUpgradeItemNumber();
             showUpgradeEff();
            // Box fever also upgrades the magic box running data. This path has no lottery branch.
            if (CurItemType == GameLogicNew.ItemLogic.ItemType.ICPBoxFever)
            {
                MagicBoxManager.m_pIns.MBRunningData.Upgrade();
            }
            return true;
        }
        else
        {
            // Outside that tutorial step, CouldUpgradeItem decides whether to upgrade. No currency
            // is deducted in this method on this path.
            if (Singleton<PowerupLogic>.Instance.CouldUpgradeItem(CurItemType))
            {
                ItemClassManager.m_pIns.UpgradeItem(CurItemType);
                updateInfo();
                SoundController.m_pIns.PlaySoundByName("LevelUp", false);
                Singleton<PowerupLogic>.Instance.GetCouldUpgradeItemNumber();
                if (CurItemType == GameLogicNew.ItemLogic.ItemType.ICPLottery)
                {
                    LotteryManager.m_pIns.LRunningData.Upgrade();
                }
                else if (CurItemType == GameLogicNew.ItemLogic.ItemType.ICPBoxFever)
                {
                    MagicBoxManager.m_pIns.MBRunningData.Upgrade();
                }
                showUpgradeEff();
                return true;
            }
            return false;
        }
    }

    /// <summary>
    /// Shows the can-upgrade marker to match PowerupLogic's answer, and returns that answer.
    /// </summary>
    public bool WhetherCouldUpgradeItem()
    {
        bool tCouldUpgradeItem = Singleton<PowerupLogic>.Instance.WhetherCouldUpgradeItem(CurItemType);
        CouldUpgradeObj.SetActive(tCouldUpgradeItem);

        return tCouldUpgradeItem;
    }
}
