/*
 * Serves as the shared access point for popup tips: package offers, purchase results, currency
 * exchange, gift-code redeem, VIP awards and failure notices. Each tip is created on first use
 * from a prefab under the Resources folder "Tip/", parented to the root that UILogic supplies, and
 * cached in a field, so later calls reuse one instance. Show and Invoke_ methods open or close
 * tips and play a sound, while close handlers run follow-up actions that other panels flagged
 * before a purchase or exchange began. Month-package progress is loaded from local storage in
 * Start and advanced on each claim and on the server's date-change event, which also grants the
 * daily VIP award.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System;
using com.brirono.miami;
using DG.Tweening;
using Newtonsoft.Json;
using GameLogicNew.RoleLogicNew;
using LanreRix;
using Newtonsoft.Json.Linq;

public class PopPackageLogic : MonoBehaviour
{
    /// <summary>
    /// Set by Awake, so it is null until this component has awoken, and the most recent Awake wins
    /// if more than one instance exists.
    /// </summary>
    public static PopPackageLogic m_pIns = null;
    void Awake()
    {
        m_pIns = this;
    }

    #region Tip
    private FreePackageTip _freePackageTipObj;
    public FreePackageTip freePackageTipObj
    {
        get
        {
            // Unity's overloaded == treats a destroyed tip as null, so a tip destroyed elsewhere
            // is loaded again on the next access. Every lazily cached tip in this class uses the
            // same check.
            if (null == _freePackageTipObj)
            {
                _freePackageTipObj = RegistTip<FreePackageTip>("FreePackageTip");
                // Init receives this instance before the getter returns, so it always runs before
                // any caller's first Show.
                _freePackageTipObj.Init(this);
            }

            return _freePackageTipObj;
        }
    }

    private OverValuePackageTip _overValuePackageTipObj;
    public OverValuePackageTip overValuePackageTipObj
    {
        get
        {
            if (null == _overValuePackageTipObj)
            {
                _overValuePackageTipObj = RegistTip<OverValuePackageTip>("OverValuePackageTip");
                _overValuePackageTipObj.Init(this);
            }

            return _overValuePackageTipObj;
        }
    }
    private SuperPackageTip _superPackageTipObj;

    public SuperPackageTip superPackageTipObj
    {
        get
        {
            if (null == _superPackageTipObj)
            {
                _superPackageTipObj = RegistTip<SuperPackageTip>("SuperPackageTip");
                _superPackageTipObj.Init(this);
            }

            return _superPackageTipObj;
        }
    }
    private MonthPackageTodayTip _monthPackageTodayTipObj;
    public MonthPackageTodayTip monthPackageTodayTipObj
    {
        get
        {
            if (null == _monthPackageTodayTipObj)
            {
                _monthPackageTodayTipObj = RegistTip<MonthPackageTodayTip>("MonthPackageTodayTip");
                _monthPackageTodayTipObj.Init(this);
                // Created hidden: ConfigCurMonthPackage, run from Start, is often the first
                // access, and only ShowMonthPackageToday then opens it.
                _monthPackageTodayTipObj.Show(false);
            }

            return _monthPackageTodayTipObj;
        }
    }

    private FailurePayTip _failurePayTipObj;
    public void ShowFailureBuy()
    {
        FailurePayTipObj.Show(true);
    }

    public FailurePayTip FailurePayTipObj
    {
        get
        {
            if (null == _failurePayTipObj)
            {
                _failurePayTipObj = RegistTip<FailurePayTip>("FailurePayTip");
                _failurePayTipObj.Init(this);
            }

            return _failurePayTipObj;
        }
    }
    private PandaPackageTip _pandaPackageTipObj;

    public PandaPackageTip pandaPackageTipObj
    {
        get
        {
            if (null == _pandaPackageTipObj)
            {
                _pandaPackageTipObj = RegistTip<PandaPackageTip>("PandaPackageTip");
                _pandaPackageTipObj.Init(this);
            }

            return _pandaPackageTipObj;
        }
    }

    private IronFacePackageTip _ironFacePackageTipObj;

    public IronFacePackageTip IronFacePackageTipObj
    {
        get
        {
            if (null == _ironFacePackageTipObj)
            {
                _ironFacePackageTipObj = RegistTip<IronFacePackageTip>("IronFacePackageTip");
                _ironFacePackageTipObj.Init(this);
                // Kept inactive after creation; ShowIconFacePackage decides whether it appears,
                // and Invoke_CloseIconFacePackage deactivates it directly instead of calling Show.
                _ironFacePackageTipObj.gameObject.SetActive(false);
            }

            return _ironFacePackageTipObj;
        }
    }
    #endregion
    [HideInInspector]
    public List<GameObject> AllPackageParObjLst;
    private TweenScale monthTween;
    /// <summary>
    /// Public so objects not built by the generic overload can be added too; no duplicate check is
    /// made.
    /// </summary>
    public void RegistTip(GameObject _tipObj)
    {
        AllPackageParObjLst.Add(_tipObj);
    }

    /// <summary>
    /// Loads the prefab component of type T from Resources at "Tip/" plus the name, clones it,
    /// places the clone under UILogic's pop-package root and records it in AllPackageParObjLst. A
    /// missing prefab gives null from Resources.Load, and Instantiate then throws. UILogic.m_pIns
    /// must already exist.
    /// </summary>
    public T RegistTip<T>(string _tipName) where T : MonoBehaviour
    {
        T _obj = Resources.Load<T>("Tip/" + _tipName);
        T _tipObj = (T)Instantiate(_obj);
        _obj = null;
        // Assigning transform.parent keeps the world position, so the local position and scale are
        // reset afterwards to sit at the root's origin with unit scale.
        _tipObj.transform.parent = UILogic.m_pIns.PopPackageRootTrans;
        _tipObj.transform.localPosition = Vector3.zero;
        _tipObj.transform.localScale = Vector3.one;
        RegistTip(_tipObj.gameObject);

        return _tipObj;
    }
    /// <summary>
    /// Same steps as RegistTip except that the clone is not added to AllPackageParObjLst.
    /// </summary>
    public T LoadTip<T>(string _tipName) where T : MonoBehaviour
    {
        T _obj = Resources.Load<T>("Tip/" + _tipName);
        T _tipObj = (T)Instantiate(_obj);
        _obj = null;
        _tipObj.transform.parent = UILogic.m_pIns.PopPackageRootTrans;
        _tipObj.transform.localPosition = Vector3.zero;
        _tipObj.transform.localScale = Vector3.one;

        return _tipObj;
    }

    /// <summary>
    /// The first read creates the discount-month tip if needed and caches the tween it returns;
    /// later reads reuse it.
    /// </summary>
    public TweenScale MonthTween
    {
        get
        {
            if (null == monthTween)
            {
                monthTween = disMonthTipObj.GetMonthTween();
            }
            return monthTween;
        }
    }

    private RedeemGiftTip _redeemGiftTipObj;
    public RedeemGiftTip redeemGiftTipObj
    {
        get
        {
            if (null == _redeemGiftTipObj)
            {
                _redeemGiftTipObj = RegistTip<RedeemGiftTip>("RedeemGiftTip");
                _redeemGiftTipObj.Init(this);
            }

            return _redeemGiftTipObj;
        }
    }

    /// <summary>
    /// Loaded from local storage in Start; no other line in this class writes it.
    /// </summary>
    public int haveBuySpecialOfferPackage;

    /// <summary>
    /// 1 once a month package is bought, exposed read-only. Start loads it, GetMonthPackage sets it
    /// and the seventh claim clears it.
    /// </summary>
    private int haveBuyMonthPackage;

    public int HaveBuyMonthPackage
    {
        get { return haveBuyMonthPackage; }
    }

    /// <summary>
    /// Read from local storage in Start only.
    /// </summary>
    private int timesPlayGame;
    /// <summary>
    /// 1 when today's month reward is claimed, else 0. It is kept through GamePlayerPrefsData and
    /// reset to 0 in memory by a purchase or a date change.
    /// </summary>
    public int haveGetTodayMonthPackage = 0;

    /// <summary>
    /// Number of the day being claimed, from 1 to oneMonthDays; the stored default of 1 means the
    /// first day.
    /// </summary>
    private int GetMonthPackageallDays = 1;

    /// <summary>
    /// 是否显示每日大礼包
    /// </summary>
    private bool isShowMonthPackageToday;
    /// <summary>
    /// One pending action shared by three close handlers: Invoke_CloseSuccessBuyAllHeroPop,
    /// Invoke_CloseSuccessBuy (only when the success index is 3) and
    /// Invoke_CloseHandRoleSucesssPanel. Each invokes and clears it, so whichever runs first
    /// consumes it.
    /// </summary>
    public Action callBack;
    [HideInInspector]
    public PayType curBuyIndex;
    #region 物体动画完成之后的回调

    /// <summary>
    /// Turning the object off and on makes Unity run OnDisable then OnEnable on its components
    /// (only OnEnable if it was already off), so UI that sets itself up there refreshes.
    /// </summary>
    public void CallBack_RefreshUI(GameObject _obj)
    {
        _obj.SetActive(false);
        _obj.SetActive(true);
    }

    #endregion

    /// <summary>
    /// Persisted values load first because ConfigCurMonthPackage derives the remaining days from
    /// GetMonthPackageallDays and ShowMonthPackageToday checks both month flags.
    /// </summary>
    void Start()
    {
        haveBuySpecialOfferPackage = LocalInfoLogic.m_pIns.GetInt("HaveBuySpecialOfferPackage", 0);
        haveBuyMonthPackage = LocalInfoLogic.m_pIns.GetInt("HaveBuyMonthPackage", 0);
        timesPlayGame = LocalInfoLogic.m_pIns.GetInt("TimesOfPlayGame", 0);
        GetMonthPackageallDays = LocalInfoLogic.m_pIns.GetInt("GetMonthPackageallDay", 1);
        haveGetTodayMonthPackage = GamePlayerPrefsData.Instance.HaveGetTodayMonthPackage;
        // Configuring before showing means the daily tip already holds this day's figures when it
        // opens.
        ConfigCurMonthPackage();
        ShowMonthPackageToday();
    }

    public void ShowFreePackage()
    {
        freePackageTipObj.Show(true);
        SoundController.m_pIns.PlaySoundByName("LevelUp", false);
    }
    public void ShowSpecialOfferPackage(bool _autoPop = false)
    {
        // The first argument is always false from here; only the auto-pop flag is passed through.
        SpecialOfferPackageTipObj.ShowSpecialOfferPackage(false, _autoPop);
        SoundController.m_pIns.PlaySoundByName("LevelUp", false);
    }

    public void ShowOverValuePackage()
    {
        overValuePackageTipObj.Show(true);
        SoundController.m_pIns.PlaySoundByName("LevelUp", false);
    }

    public void ShowSuperPackage()
    {
        superPackageTipObj.Show(true);
        SoundController.m_pIns.PlaySoundByName("LevelUp", false);
    }

    /// <summary>
    /// Today's reward of a bought month package is claimed once: once claimed, the tip opens again
    /// only on the next day.
    /// </summary>
    public void ShowMonthPackageToday()
    {
        // Nothing shows when no package is bought or today's reward is taken, so callers reset
        // haveGetTodayMonthPackage before calling on a new day or purchase.
        if (haveGetTodayMonthPackage == 1 || haveBuyMonthPackage != 1)
            return;
        isShowMonthPackageToday = true;
        monthPackageTodayTipObj.Show(true);
        SoundController.m_pIns.PlaySoundByName("LevelUp", false);
    }
    public bool ShowIconFacePackage(bool _autoPop = false)
    {
        // Returns the tip's own answer on whether it showed, so callers can tell if a popup
        // appeared.
        return IronFacePackageTipObj.ShowIconFacePackage(_autoPop);
    }
    public void ClosePandaPackage()
    {
        pandaPackageTipObj.Show(false);
    }

    public void GetFreePackage()
    {
        freePackageTipObj.GetFreePackage();
        SoundController.m_pIns.PlaySoundByName("LevelUp", false);
    }

    public void GetOverValuePackage()
    {
        // ShowPackageGet(false) runs before Show(true); the close handler does the opposite,
        // passing true and then hiding the tip.
        overValuePackageTipObj.ShowPackageGet(false);
        overValuePackageTipObj.Show(true);
        SoundController.m_pIns.PlaySoundByName("LevelUp", false);
    }
    public void GetAllHeroPackage()
    {
        // The success tip opens first, then the purchase tip closes if it was ever created; the
        // field is read instead of the getter so a never-opened purchase tip is not loaded just to
        // hide it.
        allHeroPackageSuccessTipObj.Show(true);
        if (_allHeroPackageTipObj != null)
        {
            _allHeroPackageTipObj.Show(false);
        }
        PowerupsPanelLogic.m_pIns.RefreshShopPackage();
        SoundController.m_pIns.PlaySoundByName("LevelUp", false);
    }

    public void Invoke_CloseSuccessBuyAllHeroPop()
    {
        if (callBack != null)
        {
            // The pending action runs before the tips close and is cleared so it cannot fire
            // twice.
            callBack();
            callBack = null;
        }
        allHeroPackageSuccessTipObj.Show(false);
        if (_allHeroPackageTipObj != null)
        {
            _allHeroPackageTipObj.Show(false);
        }

        SoundController.m_pIns.PlaySoundByName("Button", false);
    }

    public void GetSuperPackage()
    {
        superPackageTipObj.ShowPackageGet(false);
        superPackageTipObj.Show(true);
        SoundController.m_pIns.PlaySoundByName("LevelUp", false);
    }
    public void Invoke_CloseFreePackage()
    {
        freePackageTipObj.ShowPackageGet(true);
        freePackageTipObj.Show(false);
        SoundController.m_pIns.PlaySoundByName("Button", false);
    }
    public void Invoke_CloseOverValuePackage()
    {
        overValuePackageTipObj.ShowPackageGet(true);
        overValuePackageTipObj.Show(false);
        SoundController.m_pIns.PlaySoundByName("Button", false);
    }
    public void Invoke_CloseSuperPackage()
    {
        superPackageTipObj.ShowPackageGet(true);
        superPackageTipObj.Show(false);
        SoundController.m_pIns.PlaySoundByName("Button", false);
    }

    /// <summary>
    /// A month package bought: its days count from the first, and today's claim opens.
    /// </summary>
    public void GetMonthPackage()
    {
        haveBuyMonthPackage = 1;
        GetMonthPackageallDays = 1;
        // Clearing the claim flag matters because ShowMonthPackageToday returns early while it is
        // 1. None of these three values is written to storage here.
        haveGetTodayMonthPackage = 0;
        ConfigCurMonthPackage();
        ShowMonthPackageToday();
    }

    public void Invoke_CloseMonthPackageToday()
    {
        // The day's items are granted through PayManager as pay item Item5 before any flag
        // changes.
        PayManager.m_pIns.AcceptPurchaseItem(PayType.Item5, true);
        monthPackageTodayTipObj.Show(false);
        isShowMonthPackageToday = false;
        haveGetTodayMonthPackage = 1;
        // Advanced before saving so the next session starts on the following day; after the first
        // claim the stored count goes from 1 to 2.
        GetMonthPackageallDays++;
        LocalInfoLogic.m_pIns.SetInt("GetMonthPackageallDay", GetMonthPackageallDays);
        // The claim flag is stored so a restart on the same day keeps the tip closed.
        GamePlayerPrefsData.Instance.SethaveGetTodayMonthPackageValue(haveGetTodayMonthPackage);
        SoundController.m_pIns.PlaySoundByName("Button", false);
        // The counter was just incremented, so it passes oneMonthDays only after the seventh
        // claim. Starting from the default of 1, the seventh claim takes it to 8, and 8 > 7 clears
        // the purchase flag and the claim flag and restarts the counter at 1.
        if (GetMonthPackageallDays > oneMonthDays)
        {
            haveBuyMonthPackage = 0;
            GetMonthPackageallDays = 1;
            LocalInfoLogic.m_pIns.SetInt("HaveBuyMonthPackage", 0);
            GamePlayerPrefsData.Instance.SethaveGetTodayMonthPackageValue(0);
            LocalInfoLogic.m_pIns.SetInt("GetMonthPackageallDay", 1);
        }
    }

    /// <summary>
    /// Length of a month package in claims; with the counter starting at 1, seven claims run it
    /// through 1 to 7.
    /// </summary>
    private readonly int oneMonthDays = 7;//一个月礼包的天数
    private int hadGetMonthPackageDays;    //已经领了多少天
    private int remainderDays;//剩余天数
    private int remainderCandys;
    private int remainderCoins;
    /// <summary>
    /// Derives the remaining figures from the day counter and passes all four to the daily tip.
    /// Trace: counter 1 gives 6 days left, 6 × 30000 = 180000 coins and 6 × 100 = 600 candies;
    /// counter 7 gives all zeros. Claims do not call it, so the tip's figures change on the next
    /// purchase, date change or Start.
    /// </summary>
    public void ConfigCurMonthPackage()
    {
        hadGetMonthPackageDays = GetMonthPackageallDays;
        remainderDays = (oneMonthDays - hadGetMonthPackageDays);
        remainderCoins = remainderDays * 30000;
        remainderCandys = remainderDays * 100;
        monthPackageTodayTipObj.ConfigCurMonthPackage(hadGetMonthPackageDays, remainderDays, remainderCandys, remainderCoins);
    }

    public void Invoke_CloseIconFacePackage()
    {
        IronFacePackageTipObj.gameObject.SetActive(false);
        SoundController.m_pIns.PlaySoundByName("Button", false);
        // IsShowPKIF is set elsewhere; PK progress resumes once, only when the PK entrance panel
        // is current, and the flag clears then.
        if (IsShowPKIF && UILogic.m_pIns.CurPanelName == PANEL_NAME.PKENTERANCEPANEL)
        {
            IsShowPKIF = false;
            PKEntrancePanelLogic.m_pIns.ShowPKProgress();
        }
    }

    #region MaxLevel
    private MaxLevelTip _maxLvTipObj;
    public void ShowMaxLevel()
    {
        // The tip gets the current hero type lowered by one plus the name looked up for the
        // unlowered type.
        maxLvTipObj.ShowMaxLevel(GameRunningData.m_pIns.CurHeroType - 1, RolePropertyManager.m_pIns.GetRoleName(GameRunningData.m_pIns.CurHeroType));
        SoundController.m_pIns.PlaySoundByName("LevelUp", false);
    }

    MaxLevelTip maxLvTipObj
    {
        get
        {
            if (null == _maxLvTipObj)
            {
                // Created without Init, unlike most tips here.
                _maxLvTipObj = RegistTip<MaxLevelTip>("MaxLevelTip");
            }

            return _maxLvTipObj;
        }
    }

    /// <summary>
    /// Does not close the tip from here; it plays the sound and, on the character panel, replays
    /// the role model's special effect.
    /// </summary>
    public void Invoke_CloseMaxLevel()
    {
        SoundController.m_pIns.PlaySoundByName("Button", false);
        if (UILogic.m_pIns.CurPanelName == PANEL_NAME.CHARACTER_PANEL)
        {
            RoleModel.m_pIns.ShowSpecialEffect();
        }
    }
    #endregion

    #region Success Buy
    private SuccessPayTip _successPayTipObj;
    public SuccessPayTip successPayTipObj
    {
        get
        {
            if (null == _successPayTipObj)
            {
                _successPayTipObj = RegistTip<SuccessPayTip>("SuccessPayTip");
                _successPayTipObj.Init(this);
            }

            return _successPayTipObj;
        }
    }

    /// <summary>
    /// Index from the last ShowSuccessBuy or ShowSuccessInVideoAdv, starting at -1;
    /// Invoke_CloseSuccessBuy runs the shared callBack only when it is 3.
    /// </summary>
    private int tIndex = -1;

    public void ShowSuccessBuy(CURRENCY_TYPE _type, int _number, int _index)
    {
        // Stored before branching, so it updates even when the success tip is skipped. The
        // branches go by priority: a pending role exchange continues the role purchase (except on
        // the open-box panel), then a pending suit purchase continues and clears its flag, and
        // only otherwise does the success tip open.
        tIndex = _index;
        if (SuitCharacterPanel.m_pInstance.Buy2ExchangeRole)
        {
            if (UILogic.m_pIns.CurPanelName != PANEL_NAME.OPENBOX_PANEL)
            {
                SuitCharacterPanel.m_pInstance.Invoke_BuyNewRoleEnough();
            }
        }
        else if (SuitCharacterPanel.m_pInstance.BuySuitIAP)
        {
            SuitCharacterPanel.m_pInstance.Invoke_BuyNewSuitBtn();
            SuitCharacterPanel.m_pInstance.BuySuitIAP = false;
        }
        else
        {
            successPayTipObj.ShowSuccessBuy(_type, _number, _index);
        }
    }
    public void ShowSuccessInVideoAdv(CURRENCY_TYPE _type, int _number, int _index)
    {
        tIndex = _index;
        successPayTipObj.ShowSuccessInVideoAdv(_type, _number, _index);
    }
    public void Invoke_CloseSuccessBuy()
    {

        // Same role-exchange continuation as ShowSuccessBuy, repeated on close; this flag is not
        // cleared here.
        if (SuitCharacterPanel.m_pInstance.Buy2ExchangeRole)
        {
            PANEL_NAME _tName = UILogic.m_pIns.CurPanelName;
            if (_tName != PANEL_NAME.OPENBOX_PANEL)
                SuitCharacterPanel.m_pInstance.Invoke_BuyNewRoleEnough();
        }

        // After the tip closes, the purchase-success flag resets and PayManager shows its role
        // purchase result; each pending follow-up below then runs once and has its flag cleared.
        successPayTipObj.Show(false);
        PayManager.m_pIns.purchaseSuccess = false;
        SoundController.m_pIns.PlaySoundByName("Button", false);
        PayManager.m_pIns.ShowBuyRoleSuccess();
        if (MainPanelLogic.m_pIns.buyItem)
        {
            // Index 1 buys dash, 2 buys shield, and any other value, 0 and 3 included, buys heal.
            if (MainPanelLogic.m_pIns.buyItemIndex == 1)
                MainPanelLogic.m_pIns.Invoke_BuyIPDash();
            else if (MainPanelLogic.m_pIns.buyItemIndex == 2)
                MainPanelLogic.m_pIns.Invoke_BuyIPShield();
            else
                MainPanelLogic.m_pIns.Invoke_BuyIPHealHP();
            MainPanelLogic.m_pIns.buyItem = false;
        }

        // The question panel may not exist yet, so its instance is checked first.
        if (null != QuestionPanelLogic.m_pIns)
        {
            if (QuestionPanelLogic.m_pIns.BuyQuesChance)
            {
                QuestionPanelLogic.m_pIns.Invoke_MoreAnswerChanceYes();
                QuestionPanelLogic.m_pIns.BuyQuesChance = false;
            }
        }

        if (tIndex == 3 && callBack != null)
        {
            callBack();
            callBack = null;
        }

        if (SuitCharacterPanel.m_pInstance.m_bIsBuying)
        {
            SuitCharacterPanel.m_pInstance.Invoke_CandyNotEnoughBuyBtn();
        }
        if (SuitCharacterPanel.m_pInstance.BuySuitIAP)
        {
            SuitCharacterPanel.m_pInstance.Invoke_BuyNewSuitBtn();
            SuitCharacterPanel.m_pInstance.BuySuitIAP = false;
        }

        if (UILogic.m_pIns.CurPanelName == PANEL_NAME.RANKDETAIL_PANEL)
        {
            RankDetailPanel.m_pIns.RefreshBtnShow();
        }
        else if (UILogic.m_pIns.CurPanelName == PANEL_NAME.FUNNYRANKDETAIL_PANEL)
        {
            FunnyRankDetailPanel.m_pIns.RefreshBtnShow();
        }

        // Box follow-ups run last: the pay-box purchase goes through the check-pay-box tip, and
        // the level box opens through the level choice panel.
        if (ToBuyPayBox)
        {
            AutioBuyPayBox();
            ToBuyPayBox = false;
        }
        if (ToOpenLevelBox)
        {
            LevelChoicePanelLogic.m_pIns.AutoOpenBox();
            ToOpenLevelBox = false;
        }

    }

    // Buy month package
    public void Invoke_BuyMonthPackageBtn()
    {
        // Checks the stored flag rather than the in-memory haveBuyMonthPackage, so an active
        // package stored from an earlier session also blocks the purchase.
        int num = LocalInfoLogic.m_pIns.GetInt("HaveBuyMonthPackage", 0);
        if (num == 1)
            return;
        PayManager.m_pIns.Invoke_BuyMonthPackage();
        SoundController.m_pIns.PlaySoundByName("Button", false);
    }


    public void Invoke_BuyOverValuePackageBtn()
    {
        PayManager.m_pIns.Invoke_BuyOverValuePackage();
        SoundController.m_pIns.PlaySoundByName("Button", false);
    }

    public void Invoke_BuySuperPackageBtn()
    {
        PayManager.m_pIns.Invoke_BuySuperPackage();
        SoundController.m_pIns.PlaySoundByName("Button", false);
    }
    #endregion

    #region Need More Coins
    /// <summary>
    /// Both box flags are set by other panels before the need-more tip; Invoke_CloseSuccessBuy acts
    /// on and clears them, and the 'no' and video handlers clear them too.
    /// </summary>
    public bool ToBuyPayBox;//购买道具礼物
    public bool ToOpenLevelBox;//开启关卡宝箱
    private NeedMoreCoinCandyTip _needMoreCoinCandyTipObj;
    public NeedMoreCoinCandyTip needMoreCoinCandyTipObj
    {
        get
        {
            if (null == _needMoreCoinCandyTipObj)
            {
                _needMoreCoinCandyTipObj = RegistTip<NeedMoreCoinCandyTip>("NeedMoreCoinCandyTip");
                _needMoreCoinCandyTipObj.Init(this);
            }
            return _needMoreCoinCandyTipObj;
        }
    }
    /// <summary>
    /// Tier chosen by GetNeedGems, from 0 to 3; Invoke_GemExCoin and Invoke_GemExCoin4Suit exchange
    /// at this tier.
    /// </summary>
    private int exchangeIndex;

    public int ExchangeIndex
    {
        get { return exchangeIndex; }
        set { exchangeIndex = value; }
    }
    /// <summary>
    /// Coins offered by the tier GetNeedGems last chose; 0 until the first gold shortfall.
    /// </summary>
    private int coinNum = 0;
    /// <summary>
    /// Raised by Invoke_GemExCoin and cleared by ExchangeSuccess and by the 'no' and video
    /// handlers.
    /// </summary>
    private bool needExchangeCoin = false;
    public bool NeedExchangeCoin
    {
        get { return needExchangeCoin; }
        set { needExchangeCoin = value; }
    }
    public void ShowNeedMoreCoinCandy(CURRENCY_TYPE _type, int _curCost)
    {

        // This must run before coinNum is read on the next line, because GetNeedGems is what sets
        // coinNum for this cost. Only a coin cost picks the exchange: a gem shortage keeps the
        // exchange waiting for those gems.
        int _needGems = _type == CURRENCY_TYPE.GOLD ? GetNeedGems(_curCost) : 0;
        // For a non-gold cost the gem count is 0 and coinNum still holds the last gold tier's
        // coins.
        needMoreCoinCandyTipObj.ShowNeedMoreCoinCandy(_type, _curCost, _needGems, coinNum);
    }
    /// <summary>
    /// NeedExchangeCoin is set before the exchange. ExchangeSuccess clears it, so it stays true
    /// when the gems are not enough, and buying them from the tip finishes the exchange.
    /// </summary>
    public void Invoke_GemExCoin()
    {
        NeedExchangeCoin = true;
        // Hidden first: when the gems are short, the exchange pops the tip again for the gems.
        needMoreCoinCandyTipObj.Show(false);
        GemExchangeCoin(ExchangeIndex);
        SoundController.m_pIns.PlaySoundByName("Button", false);
    }
    public void Invoke_GemExCoin4Suit()
    {
        // Unlike Invoke_GemExCoin, this leaves NeedExchangeCoin and the need-more tip as they are.
        GemExCoin4Suit(ExchangeIndex);
    }
    public void GemExCoin4Suit(int _index)
    {
        // Goes through the currency check without a popup; a shortfall only logs.
        GemExchangeCoin4SuitAbout(_index);
        SoundController.m_pIns.PlaySoundByName("Button", false);
    }
    /// <summary>
    /// Picks the exchange tier for a coin cost and records its coins and index as side effects.
    /// Tiers: up to 10000 costs 30 gems for 10000 coins, up to 25000 costs 60 for 25000, up to
    /// 55000 costs 120 for 55000, anything above costs 200 for 98000. Trace: a cost of 30000
    /// returns 120, sets coinNum to 55000 and ExchangeIndex to 2. Zero or negative costs fall in
    /// the first tier; a cost above 98000 still gets the last tier.
    /// </summary>
    public int GetNeedGems(int _curCost)
    {
        int _needGem = 0;
        if (_curCost <= 10000)
        {
            _needGem = 30;
            coinNum = 10000;
            ExchangeIndex = 0;
        }
        else if (_curCost > 10000 && _curCost <= 25000)
        {
            _needGem = 60;
            coinNum = 25000;
            ExchangeIndex = 1;
        }
        else if (_curCost > 25000 && _curCost <= 55000)
        {
            _needGem = 120;
            coinNum = 55000;
            ExchangeIndex = 2;
        }
        else
        {
            _needGem = 200;
            coinNum = 98000;
            ExchangeIndex = 3;
        }

        return _needGem;
    }

    public int GetExchangeCoins(int _curCost)
    {
        // Same bounds as GetNeedGems but only returns the coins, leaving coinNum and ExchangeIndex
        // alone; 25000 returns 25000 and 25001 returns 55000.
        if (_curCost <= 10000)
        {
            return 10000;
        }
        else if (_curCost > 10000 && _curCost <= 25000)
        {
            return 25000;
        }
        else if (_curCost > 25000 && _curCost <= 55000)
        {
            return 55000;
        }
        else
        {
            return 98000;
        }
    }

    public void Invoke_GetMoreCoinCandyYES()
    {
        GetMoreCoinCandyYES(curBuyIndex);
    }
    public void GetMoreCoinCandyYES(PayType _payType)
    {
        // The tip closes before the store purchase for _payType starts.
        needMoreCoinCandyTipObj.Show(false);
        SoundController.m_pIns.PlaySoundByName("Button", false);
        PayManager.m_pIns.callPluginPurchase(_payType);
    }

    public void Invoke_GetMoreCoinCandyNO()
    {
        SoundController.m_pIns.PlaySoundByName("Button", false);
        // Declining drops every pending follow-up, so a later purchase close does not act on them.
        SuitCharacterPanel.m_pInstance.Buy2ExchangeRole = false;
        NeedExchangeCoin = false;
        ToOpenLevelBox = false;
        ToBuyPayBox = false;
        needMoreCoinCandyTipObj.Show(false);
    }

    /// <summary>
    /// 看视频得糖果
    /// </summary>
    public void Invoke_GetMoreCoinCandyAdv(IncentiveVideoAdvId id)
    {
        SoundController.m_pIns.PlaySoundByName("Button", false);
        // Same clearing as the 'no' handler, after which a rewarded video is requested instead of
        // a purchase, with the id passed as its integer value.
        SuitCharacterPanel.m_pInstance.Buy2ExchangeRole = false;
        NeedExchangeCoin = false;
        ToOpenLevelBox = false;
        ToBuyPayBox = false;
        needMoreCoinCandyTipObj.Show(false);
        //拉取激励视频
        PGIAPManager.sharedInstance.DistributeIncentiveVideoAdv((int)id);
    }

    //根据需求的金币，计算兑换的下标
    public int ComputeIndexByCoinsNeed(int _needCoins)
    {
        // Same bounds as GetNeedGems without side effects: 10000 gives 0, 10001 gives 1, 55000
        // gives 2 and anything above gives 3. This local tIndex hides the field of the same name.
        int tIndex = 0;
        if (_needCoins <= 10000)
        {
            tIndex = 0;
        }
        else if (_needCoins > 10000 && _needCoins <= 25000)
        {
            tIndex = 1;
        }
        else if (_needCoins > 25000 && _needCoins <= 55000)
        {
            tIndex = 2;
        }
        else
        {
            tIndex = 3;
        }
        return tIndex;
    }
    #endregion

    #region UnlockRole
    private UnlockSuccessTip _unlockSuccessTipObj;
    public UnlockSuccessTip unlockSuccessTipObj
    {
        get
        {
            if (null == _unlockSuccessTipObj)
                _unlockSuccessTipObj = RegistTip<UnlockSuccessTip>("UnlockSuccessTip");

            return _unlockSuccessTipObj;
        }
    }
    public void HandRoleSucesss(int _index)
    {
        // Shows the unlock result for the role index, then refreshes the character panel's upgrade
        // and unlock state.
        unlockSuccessTipObj.HandRoleSucesss(_index, RolePropertyManager.m_pIns.GetRoleName(_index), false);
        CharacterPanelLogic.m_pIns.RefreshUpdateAndUnlockState();
        SoundController.m_pIns.PlaySoundByName("GetProp", false);
    }

    public void Invoke_CloseHandRoleSucesssPanel()
    {
        // Does not close the tip itself; it runs the shared callBack once, resumes PK progress if
        // pending and refreshes whichever rank detail panel is current.
        if (callBack != null)
        {
            callBack();
            callBack = null;
        }
        SoundController.m_pIns.PlaySoundByName("Button", false);
        if (IsShowPKIF && UILogic.m_pIns.CurPanelName == PANEL_NAME.PKENTERANCEPANEL)
        {
            IsShowPKIF = false;
            PKEntrancePanelLogic.m_pIns.ShowPKProgress();
        }
        if (UILogic.m_pIns.CurPanelName == PANEL_NAME.RANKDETAIL_PANEL)
        {
            RankDetailPanel.m_pIns.RefreshBtnShow();
        }
        else if (UILogic.m_pIns.CurPanelName == PANEL_NAME.FUNNYRANKDETAIL_PANEL)
        {
            FunnyRankDetailPanel.m_pIns.RefreshBtnShow();
        }
    }
    #endregion

    #region RequestFail
    private RequestFailTip _requestFailTipObj;
    public RequestFailTip requestFailTipObj
    {
        get
        {
            if (null == _requestFailTipObj)
            {
                _requestFailTipObj = RegistTip<RequestFailTip>("RequestFailTip");
                _requestFailTipObj.Init(this);
            }

            return _requestFailTipObj;
        }
    }

    public void ShowRequestFailTip()
    {
        requestFailTipObj.Show(true);
    }
    public void Invoke_CloseRequestFailTip()
    {
        requestFailTipObj.Show(false);
        SoundController.m_pIns.PlaySoundByName("Button", false);
    }
    public void Invoke_CloseConnectPanel()
    {
        // Quits the application; Application.Quit has no effect in the editor.
        Application.Quit();
    }
    #endregion

    #region RedeemGiftFailTip
    private RedeemGiftFailedTip _redeemGiftFailedTipObj;
    public RedeemGiftFailedTip redeemGiftFailedTipObj
    {
        get
        {
            if (null == _redeemGiftFailedTipObj)
            {
                _redeemGiftFailedTipObj = RegistTip<RedeemGiftFailedTip>("RedeemGiftFailedTip");
                _redeemGiftFailedTipObj.Init(this);
            }

            return _redeemGiftFailedTipObj;
        }
    }
    #endregion

    #region RedeemGiftNetFailTip
    private RedeemGiftNetFailedTip _redeemGiftNetFailedTipObj;
    public RedeemGiftNetFailedTip redeemGiftNetFailedTipObj
    {
        get
        {
            if (null == _redeemGiftNetFailedTipObj)
            {
                _redeemGiftNetFailedTipObj = RegistTip<RedeemGiftNetFailedTip>("RedeemGiftNetFailedTip");
                _redeemGiftNetFailedTipObj.Init(this);
            }

            return _redeemGiftNetFailedTipObj;
        }
    }
    #endregion

    #region GiftRedeemSuccess
    private GiftAwardLogic _giftAwardLogic;
    private GiftAwardLogic giftAwardLogic
    {
        get
        {
            if (null == _giftAwardLogic)
            {
                // The award view is a component on the success tip, so its first use also loads
                // that tip.
                _giftAwardLogic = redeemGiftSuccessTipObj.GetComponent<GiftAwardLogic>();
            }
            return _giftAwardLogic;
        }
    }
    private RedeemGiftSuccessTip _redeemGiftSuccessTipObj;
    public RedeemGiftSuccessTip redeemGiftSuccessTipObj
    {
        get
        {
            if (null == _redeemGiftSuccessTipObj)
            {
                _redeemGiftSuccessTipObj = RegistTip<RedeemGiftSuccessTip>("RedeemGiftSuccessTip");
                _redeemGiftSuccessTipObj.Init(this);
            }

            return _redeemGiftSuccessTipObj;
        }
    }
    #endregion

    #region Gift Redeem
    private bool bInGiftRedeem = false;

    /// <summary>
    /// Last code sent to the server.
    /// </summary>
    private string cdKey = string.Empty;
    public void Invoke_OpenRedeemPanel()
    {
        redeemGiftTipObj.Show(true);
        SoundController.m_pIns.PlaySoundByName("Button", false);
        // The input is emptied after opening so an earlier code does not remain.
        redeemGiftTipObj.CDK.value = string.Empty;
    }
    /// <summary>
    /// The redeem tip's confirm: the code typed goes to the server, one request at a time.
    /// </summary>
    public void Invoke_RedeemGift()
    {
        // Guard raised until OnRedeemGiftSuccess or OnRedeemGiftFailed clears it; confirms in
        // between are ignored.
        if (bInGiftRedeem)
            return;
        bInGiftRedeem = true;
        cdKey = redeemGiftTipObj.CDK.value;
        SoundController.m_pIns.PlaySoundByName("Button", false);
        Singleton<ServerLogic>.Instance.RedeemGift(cdKey, OnRedeemGiftSuccess, OnRedeemGiftFailed);
    }
    public void Invoke_CloseRedeemPanel()
    {
        redeemGiftTipObj.Show(false);
        SoundController.m_pIns.PlaySoundByName("Button", false);
    }

    public void PopGiftAwardTip(IDictionary<ChipType, int> _map, bool _flag)
    {
        // Bind fills the view with the map before InitShow lays it out; the flag is true from a
        // code redeem and false from AcceptAndPopGiftAward.
        giftAwardLogic.Bind(_map);
        giftAwardLogic.InitShow(_flag);
    }
    public void SetAndPopGiftAwardTip(IDictionary<ChipType, int> _map, bool _flag)
    {
        PopGiftAwardTip(_map, _flag);
        // The success tip opens only after its award view is filled.
        redeemGiftSuccessTipObj.Show(true);
    }

    /// <summary>
    /// Grants an award of "type:count;" and shows it in the award tip.
    /// </summary>
    public void AcceptAndPopGiftAward(string _msg)
    {
        // The message is parsed twice: once into a map that CorrectAward adjusts for display, and
        // once in AnalyseGift, which grants the items.
        SetAndPopGiftAwardTip(PKLogic.m_pIns.CorrectAward(getAwardMap(_msg)), false);
        AnalyseGift(_msg);
    }

    /// <summary>
    /// The expected format is "type:count;type:count;", the type by number or name. Empty segments,
    /// such as the one after a trailing ';', are skipped. Segments without exactly one ':' are
    /// ignored. An unknown type or a non-numeric count throws. A type listed twice makes
    /// Dictionary.Add throw an ArgumentException.
    /// </summary>
    private IDictionary<ChipType, int> getAwardMap(string _msg)
    {
        IDictionary<ChipType, int> _map = new Dictionary<ChipType, int>();
        // Trace: two entries with a trailing ';' split into three strings; the empty third is
        // skipped and each of the other two splits on ':' into a type and a count. A segment such
        // as "a:b:c" splits into three parts and is ignored.
        string[] chips = _msg.Split(';');
        for (int i = 0; i < chips.Length; i++)
        {
            if (chips[i].Equals(String.Empty))
                continue;
            string[] content = chips[i].Split(':');
            if (content.Length == 2)
                _map.Add(content[0].Convert2EnumType<ChipType>(), int.Parse(content[1]));
        }
        return _map;
    }

    private void AnalyseGift(string msg)
    {
        // Rewards are granted from the segments CorrectAward returns, read in the same
        // "type:count" form as getAwardMap; empty and malformed segments are skipped alike, but a
        // type listed twice is granted twice instead of throwing.
        string[] chips = PKLogic.m_pIns.CorrectAward(msg.Split(';'));
        for (int i = 0; i < chips.Length; i++)
        {
            if (chips[i].Equals(String.Empty))
                continue;
            string[] content = chips[i].Split(':');
            if (content.Length == 2)
                GameRunningData.m_pIns.AcceptReward(ExMethod.Convert2EnumType<ChipType>(content[0]), int.Parse(content[1]));
        }
    }

    private void OnRedeemGiftSuccess(string msg)
    {
        // The guard clears first, so a throw while parsing the reward still lets the player
        // confirm again.
        bInGiftRedeem = false;
        PopGiftAwardTip(PKLogic.m_pIns.CorrectAward(getAwardMap(msg)), true);
        AnalyseGift(msg);
        redeemGiftTipObj.Show(false);
        redeemGiftSuccessTipObj.Show(true);
        SoundController.m_pIns.PlaySoundByName("LevelUp", false);
    }

    private void OnRedeemGiftFailed(string msg)
    {
        bInGiftRedeem = false;
        redeemGiftTipObj.Show(false);
        // A message starting with "Error" is shown as a rejected code and anything else as a
        // network failure; both paths close the input tip first.
        if (msg.StartsWith("Error"))
        {
            redeemGiftFailedTipObj.Show(true);
        }
        else
        {
            redeemGiftNetFailedTipObj.Show(true);
        }
    }
    #endregion

    #region Disconter Month
    private DisMonthPackageTip _disMonthTipObj;

    private DisMonthPackageTip disMonthTipObj
    {
        get
        {
            if (null == _disMonthTipObj)
            {
                // Created without Init; in this class it is only reached through MonthTween.
                _disMonthTipObj = RegistTip<DisMonthPackageTip>("DisMonthPackageTip");
            }

            return _disMonthTipObj;
        }
    }
    #endregion

    #region AllHero
    private AllHeroPackageTip _allHeroPackageTipObj;

    private AllHeroPackageTip allHeroPackageTipObj
    {
        get
        {
            if (null == _allHeroPackageTipObj)
            {
                _allHeroPackageTipObj = RegistTip<AllHeroPackageTip>("AllHeroPackageTip");
                _allHeroPackageTipObj.Init(this);
            }

            return _allHeroPackageTipObj;
        }
    }

    private AllHeroPackageSuccessTip _allHeroPackageSuccessTipObj;

    private AllHeroPackageSuccessTip allHeroPackageSuccessTipObj
    {
        get
        {
            if (null == _allHeroPackageSuccessTipObj)
            {
                _allHeroPackageSuccessTipObj = RegistTip<AllHeroPackageSuccessTip>("AllHeroPackageSuccessTip");
                _allHeroPackageSuccessTipObj.Init(this);
            }

            return _allHeroPackageSuccessTipObj;
        }
    }
    #endregion

    #region NewYear
    private NewYearPackageTip _newYearPackageTipObj;

    private NewYearPackageTip newYearPackageTipObj
    {
        get
        {
            if (null == _newYearPackageTipObj)
            {
                _newYearPackageTipObj = RegistTip<NewYearPackageTip>("NewYearPackageTip");
            }
            return _newYearPackageTipObj;
        }
    }
    public void HideNewYearPackage()
    {
        newYearPackageTipObj.Hide();
    }
    public void RefreshNewYearPackageNum(bool _isOver, int _showNum)
    {
        // The tip updates its count first and is hidden afterwards when _isOver is true, so the
        // final count is still set on the closing call.
        newYearPackageTipObj.RefreshNewYearPackageNum(_isOver, _showNum);
        if (_isOver)
        {
            HideNewYearPackage();
        }
    }
    public void Invoke_OpenIconFacePackage()
    {
        // Opens the new-year package tip and starts the activity's package countdown.
        newYearPackageTipObj.Show(true);
        TimeLimitActivityColdDown.instance.StartPackageNumDown();
        SoundController.m_pIns.PlaySoundByName("Button", false);
    }
    public void BuyPreferencePackageSuccess()
    {
        // After a purchase the tip closes, its entry button is hidden and the countdown is marked
        // over.
        newYearPackageTipObj.Show(false);
        SoundController.m_pIns.PlaySoundByName("LevelUp", false);
        TimeLimitView.instance.IconFacePackageBtn_Obj.SetActive(false);
        TimeLimitActivityColdDown.instance.m_bIsCountDownOver = true;
    }
    public void Invoke_CloseDiscountIconFacePackage()
    {
        // Only plays the click sound; Invoke_CloseDisMonth does the same.
        SoundController.m_pIns.PlaySoundByName("Button", false);
    }
    #endregion

    #region Invoke_CloseMonth
    public void Invoke_CloseDisMonth()
    {
        SoundController.m_pIns.PlaySoundByName("Button", false);
    }
    #endregion

    // Tip_LimitActivity
    #region LimitActivity
    private LimitActivityTip _limitActivityTipObj;

    private LimitActivityTip limitActivityTipObj
    {
        get
        {
            if (null == _limitActivityTipObj)
            {
                _limitActivityTipObj = RegistTip<LimitActivityTip>("LimitActivityTip");
            }
            return _limitActivityTipObj;
        }
    }

    public void Invoke_OpenLimitActivityIntro()
    {
        // Opens only while the activity ticks, the view allows entry and both the weekly and
        // flash-award lists have entries; otherwise it returns silently.
        if (!ActivityLogic.m_pIns.TickEnable || !TimeLimitView.instance.AllowEnter)
        {
            return;
        }
        if (ActivityLogic.m_pIns.WeeklyInfoLst.Count == 0 || ActivityLogic.m_pIns.FlashAwardInfoLst.Count == 0)
        {
            return;
        }
        limitActivityTipObj.OpenLimitActivityTip(ActivityLogic.m_pIns);
    }

    public PayingTip PayingTipTipObj
    {
        get
        {
            if (null == _payingTipTipObj)
            {
                // Built with LoadTip, so it stays out of AllPackageParObjLst; VipTip and
                // RequestCacheAnim are built the same way.
                _payingTipTipObj = LoadTip<PayingTip>("PayingTip");
                _payingTipTipObj.Init(this);
            }

            return _payingTipTipObj;
        }
    }
    #endregion




    /// <summary>
    /// Backing field of PayingTipTipObj, declared after the property.
    /// </summary>
    private PayingTip _payingTipTipObj;
    // Tip_VIP
    #region VIP
    private VipTip _vipTipObj;
    public VipTip vipTipObj
    {
        get
        {
            if (null == _vipTipObj)
            {
                _vipTipObj = LoadTip<VipTip>("VipTip");
                _vipTipObj.Init(this);
            }
            return _vipTipObj;
        }
    }
    private GameObject vipLevelInfpLittlePanel;
    public GameObject VipLevelInfpLittlePanel
    {
        get
        {
            if (null == vipLevelInfpLittlePanel)
            {
                // The little info panel is the VIP tip's own GameObject, so asking for it loads
                // the VIP tip.
                vipLevelInfpLittlePanel = vipTipObj.gameObject;
            }
            return vipLevelInfpLittlePanel;
        }
    }

    private VipUpgradeSuccessTip _vipUpgradeSuccessTipObj;
    private VipUpgradeSuccessTip vipUpgradeSuccessTipObj
    {
        get
        {
            if (null == _vipUpgradeSuccessTipObj)
            {
                _vipUpgradeSuccessTipObj = RegistTip<VipUpgradeSuccessTip>("VipUpgradeSuccessTip");
                _vipUpgradeSuccessTipObj.Init(this);
            }

            return _vipUpgradeSuccessTipObj;
        }
    }

    private VipDailyGetAwardTip _vipDailyGetAwardTipObj;
    private VipDailyGetAwardTip vipDailyGetAwardTipObj
    {
        get
        {
            if (null == _vipDailyGetAwardTipObj)
            {
                _vipDailyGetAwardTipObj = RegistTip<VipDailyGetAwardTip>("VipDailyGetAwardTip");
                _vipDailyGetAwardTipObj.Init(this);
            }

            return _vipDailyGetAwardTipObj;
        }
    }
    /// <summary>
    /// Last buff type requested; stored before the tutorial check, so it updates even when the
    /// tutorial suppresses the tip.
    /// </summary>
    private VipBuffType curType;
    public void ShowCurVipTipInfo(VipBuffType _tType, bool isShowOthersAdv = false)
    {
        // Returns before anything is stored when the VIP info panel is open or the level choice
        // panel is current.
        if (null != VipSystemPanelLogic.m_pIns && VipSystemPanelLogic.m_pIns.m_bIsVipInfoPanel)
            return;
        if (UILogic.m_pIns.CurPanelName == PANEL_NAME.CHOICELEVEL_PANEL)
            return;
        curType = _tType;
        if (Singleton<TutorialControl>.Instance.IsTutorialEnable)
            return;
        // The level must be a key of ViplevelTagMap (0 to 3), or the lookup below throws
        // KeyNotFoundException. Info for VIP level 1 is always passed, whatever the current level.
        int _tLevel = Singleton<VipRunningData>.Instance.CurVipLevel;
        Vip _pVipIfo = Singleton<VipRunningData>.Instance.GetVipInfo(1);
        // With isShowOthersAdv the banner ad is shown instead of the tip.
        if (isShowOthersAdv && !Singleton<TutorialControl>.Instance.IsTutorialEnable)
        {
            Singleton<ADStrategy>.Instance.Invoke_ShowBanner();
            return;
        }

        vipTipObj.ShowCurVipTipInfo(_tType, ViplevelTagMap[_tLevel], _tLevel, _pVipIfo);
    }

    /// <summary>
    /// Icon names by VIP level; levels 2 and 3 share one icon.
    /// </summary>
    IDictionary<int, string> ViplevelTagMap = new Dictionary<int, string>() { { 0, "Icon_Gold Vip" }, { 1, "Icon_Platinum Vip" }, { 2, "Icon_Diamonds Vip" }, { 3, "Icon_Diamonds Vip" } };
    public void ShowVipUpgradeSuccess()
    {
        // Clearing the flag lets the new level's award be granted again today once the upgrade tip
        // closes.
        hasAcceptThisDayVipAward = false;
        // Looks up one level below the current one: after rising to level 2 the key is 1, giving
        // the platinum icon name. The current level must be at least 1.
        vipUpgradeSuccessTipObj.ShowVipUpgradeSuccess(ViplevelTagMap[Singleton<VipRunningData>.Instance.CurVipLevel - 1]);
        SoundController.m_pIns.PlaySoundByName("GetProp", false);
    }
    public void Invoke_CloseVipUpVipLevelSuccessPanel()
    {
        vipUpgradeSuccessTipObj.Show(false);
        SoundController.m_pIns.PlaySoundByName("Button", false);
        // Closing the upgrade tip chains straight into the daily award through
        // ShowDailyGetAwardPanel.
        ShowDailyGetAwardPanel();
    }
    public void ShowDailyGetAwardPanel(bool _state = false)
    {
        // The state goes to DailyLogLogic before the award logic runs, since that logic may call
        // its PopAddUpLogAward.
        Singleton<DailyLogLogic>.Instance.GetAwardstate = _state;
        acceptVipAward();
    }
    private VipGoldEXAwardTip _vipGoldEXAwardTipObj;
    private VipGoldEXAwardTip vipGoldEXAwardTipObj
    {
        get
        {
            if (null == _vipGoldEXAwardTipObj)
            {
                _vipGoldEXAwardTipObj = RegistTip<VipGoldEXAwardTip>("VipGoldEXAwardTip");
                _vipGoldEXAwardTipObj.Init(this);
            }

            return _vipGoldEXAwardTipObj;
        }
    }
    public void Invoke_CloseDailyGetAwardPanel()
    {
        SoundController.m_pIns.PlaySoundByName("Button", false);
        // Hands over to DailyLogLogic's accumulated log award after the VIP award closes.
        Singleton<DailyLogLogic>.Instance.PopAddUpLogAward();
    }
    public void Invoke_ButtomVipTipBuy(Action _callback = null)
    {
        // At the top level nothing is bought and no sound plays.
        if (Singleton<VipRunningData>.Instance.IsMaxVipLevel)
        {
            return;
        }
        buyVip(_callback);
        SoundController.m_pIns.PlaySoundByName("Button", false);
    }
    private void buyVip(Action _callback)
    {
        // The collection event is sent before the level switch, so it also fires for a level that
        // only logs an error.
        Singleton<CollectManager>.Instance.BuyVipCollect();
        // Each level buys the next level's product: 0 buys Item31, 1 buys Item32 and 2 buys
        // Item33, with the optional callback passed on to PayManager.
        switch (Singleton<VipRunningData>.Instance.CurVipLevel)
        {
            case 0:
                PayManager.m_pIns.callPluginPurchase(PayType.Item31, _callback);
                break;
            case 1:
                PayManager.m_pIns.callPluginPurchase(PayType.Item32, _callback);
                break;
            case 2:
                PayManager.m_pIns.callPluginPurchase(PayType.Item33, _callback);
                break;
            default:
                Debug.LogError("vip Upgrade Error!!!");
                break;
        }
    }

    private RequestCacheAnim _requestCacheAnimObj;
    public RequestCacheAnim requestCacheAnimObj
    {
        get
        {
            if (null == _requestCacheAnimObj)
            {
                _requestCacheAnimObj = LoadTip<RequestCacheAnim>("RequestCacheAnim");
            }

            return _requestCacheAnimObj;
        }
    }

    /// <summary>
    /// IsCacheAnimShow mirrors the last state passed to ShowRequestCacheAnim; IsCaching starts true
    /// and is not changed in this class.
    /// </summary>
    public bool IsCacheAnimShow = true;
    public bool IsCaching = true;
    public void ShowRequestCacheAnim(bool _state, bool _needMask = false)
    {
        IsCacheAnimShow = _state;
        requestCacheAnimObj.ShowRequestCacheAnim(_state, _needMask);
        // The click sound plays on both show and hide.
        SoundController.m_pIns.PlaySoundByName("Button", false);
    }
    #endregion

    #region NewReqFailTip
    private RequestFailNewTip _requestFailNewTipObj;
    private RequestFailNewTip requestFailNewTipObj
    {
        get
        {
            if (null == _requestFailNewTipObj)
            {
                _requestFailNewTipObj = RegistTip<RequestFailNewTip>("RequestFailNewTip");
                _requestFailNewTipObj.Init(this);
            }

            return _requestFailNewTipObj;
        }
    }
    private RequestFailNewTip _funnyFailNewTipObj;
    private RequestFailNewTip funnyFailNewTipObj
    {
        get
        {
            if (null == _funnyFailNewTipObj)
            {
                // The same tip type built from a different prefab, without Init and without
                // content.
                _funnyFailNewTipObj = RegistTip<RequestFailNewTip>("Tip_FunnyRankNotOpen");
            }

            return _funnyFailNewTipObj;
        }
    }
    public void ShowFunnyFailTip()
    {
        funnyFailNewTipObj.Show(true);
    }

    public void ShowRequestFail(string _str)
    {
        // Content is set before Show so the tip opens with the new message.
        requestFailNewTipObj.SetContent(_str);
        requestFailNewTipObj.Show(true);
    }
    #endregion


    #region Endless
    private FailTip _requestFailEndlessTip;
    private FailTip requestFailEndlessTip
    {
        get
        {
            if (null == _requestFailEndlessTip)
            {
                _requestFailEndlessTip = RegistTip<FailTip>("RequestFailEndlessTip");
                _requestFailEndlessTip.Init(this);
            }

            return _requestFailEndlessTip;
        }
    }

    public void ShowFailTip(string _tip, string _content, string _btn1Content, string _btn2Content, string _btn1Tip, string _btn2Tip,
         Action _btn1CallBack = null, Action _btn2CallBack = null,  FullBoxWarningTip _fullBoxWarningTip=null)
    {
        // All labels and both optional callbacks reach the tip before it opens; what each button
        // does depends on the callbacks.
        requestFailEndlessTip.InitContent(_tip, _content, _btn1Content, _btn2Content, _btn1Tip, _btn2Tip, _btn1CallBack, _btn2CallBack,_fullBoxWarningTip);
        requestFailEndlessTip.Show(true);
    }
    #endregion

    #region BlackLast
    /// <summary>
    /// Assigned in the Inspector rather than loaded like the tips; the two Show methods only toggle
    /// them.
    /// </summary>
    [SerializeField]
    GameObject blackLastRankMask;
    [SerializeField]
    GameObject blackLastFunnyRankMask;

    public void ShowBlackLastRankMask(bool _state)
    {
        blackLastRankMask.SetActive(_state);
    }

    public void ShowBlackLastFunnyRankMask(bool _state)
    {
        blackLastFunnyRankMask.SetActive(_state);
    }
    #endregion

    #region DailyGetAward
    /// <summary>
    /// This flag lives only in memory, so each new session starts with it false.
    /// ShowVipUpgradeSuccess and a date change also reset it.
    /// </summary>
    private bool hasAcceptThisDayVipAward = false;
    private void OnEnable()
    {
        // Adding the handler in OnEnable and removing it in OnDisable keeps the static event from
        // calling this component while it is disabled or after it is destroyed.
        ServerTimeManager.OnDateChangeEvent += onDateChangeGetDailyAwardEventHandler;
    }

    private void OnDisable()
    {
        ServerTimeManager.OnDateChangeEvent -= onDateChangeGetDailyAwardEventHandler;
    }
    private void onDateChangeGetDailyAwardEventHandler(DateTime _newDate)
    {
        // On a new day the VIP flag resets and the award is granted at once; then the month claim
        // flag resets in memory and the daily tip is reconfigured and shown if a package is
        // active.
        hasAcceptThisDayVipAward = false;
        acceptVipAward();
        haveGetTodayMonthPackage = 0;
        ConfigCurMonthPackage();
        ShowMonthPackageToday();
    }
    private void acceptVipAward()
    {
        // VIP level 0 gets nothing, not even the add-up log award.
        if (Singleton<VipRunningData>.Instance.CurVipLevel == 0)
        {
            return;
        }
        // Level 1 also unlocks the Panada hero's fourth suit once; if that hero is current and the
        // main panel is not showing, the running model switches to the suit and re-renders.
        if (Singleton<VipRunningData>.Instance.CurVipLevel == 1 && !Singleton<SuitManager>.Instance.SuitIsUnlock(HeroType.Panada, CLOTH_INDEX_TYPE.FOURTH))
        {
            Singleton<SuitManager>.Instance.UnlockOneSuit(HeroType.Panada, CLOTH_INDEX_TYPE.FOURTH);
            if (UILogic.m_pIns.CurPanelName != PANEL_NAME.MAIN_PANEL
               && GameRunningData.m_pIns.CurHeroType == HeroType.Panada)
            {
                RoleRunLogic.m_pIns.ModelLogicObj.CurrentModel.GetComponent<HeroSuitManager>().ChangeSuit(CLOTH_INDEX_TYPE.FOURTH);
                RoleRunLogic.m_pIns.ModelLogicObj.SetHeroRender();
            }
        }
        // The first call of a day shows the award map in the tip and then adds each pair; later
        // calls that day only pop the add-up log award.
        if (!hasAcceptThisDayVipAward)
        {
            hasAcceptThisDayVipAward = true;
            IDictionary<ChipType, int> _vipAwardMap = Singleton<VipManager>.Instance.GetVipAward(Singleton<VipRunningData>.Instance.GetVipInfo());
            vipDailyGetAwardTipObj.ShowVipAward(_vipAwardMap);
            foreach (KeyValuePair<ChipType, int> _pair in _vipAwardMap)
            {
                GameRunningData.m_pIns.AcceptReward(_pair);
            }
            SoundController.m_pIns.PlaySoundByName("GetProp", false);
        }
        else
            Singleton<DailyLogLogic>.Instance.PopAddUpLogAward();
    }
    #endregion

    #region Godness

    private GoddesPackageTip _goddesPackageTipObj;

    private GoddesPackageTip goddesPackageTipObj
    {
        get
        {
            if (null == _goddesPackageTipObj)
            {
                _goddesPackageTipObj = RegistTip<GoddesPackageTip>("GoddesPackageTip");
            }

            return _goddesPackageTipObj;
        }
    }

    private MrRightPackageTip _mrRightPackageTipObj;

    private MrRightPackageTip mrRightPackageTipObj
    {
        get
        {
            if (null == _mrRightPackageTipObj)
            {
                _mrRightPackageTipObj = RegistTip<MrRightPackageTip>("MrRightPackageTip");
            }

            return _mrRightPackageTipObj;
        }
    }

    public void ShowGodGoddesPackage(bool _autoPop = false)
    {
        // Reads the unlock state of three heroes; each must be a key of LoadedHeroInfoMap or the
        // indexer throws.
        bool _isGoddess = GameRunningData.m_pIns.LoadedHeroInfoMap[HeroType.BHMother].RoleRunningInfoObj.HeroState == HERO_STATE.UNLOCK;
        bool _isMrRight = GameRunningData.m_pIns.LoadedHeroInfoMap[HeroType.BHFather].RoleRunningInfoObj.HeroState == HERO_STATE.UNLOCK;
        bool _isIconFace = GameRunningData.m_pIns.LoadedHeroInfoMap[HeroType.IronFaceMan].RoleRunningInfoObj.HeroState == HERO_STATE.UNLOCK;
        // This branch runs when neither gift state is UNLOCKED; the offer is then picked among the
        // unlocked heroes, and if none of the three is unlocked nothing is shown.
        if (Singleton<RoleGiftManager>.Instance.EnableGodnessGift != GodnessGiftState.UNLOCKED && Singleton<RoleGiftManager>.Instance.EnableGodGift != GodnessGiftState.UNLOCKED)
        {
            if (!_isGoddess && !_isMrRight)
            {
                if (_isIconFace)
                {
                    ShowIconFacePackage(_autoPop);
                }
            }
            else if (_isGoddess && !_isMrRight)
            {
                if (_isIconFace)
                {
                    // Random.Range with ints excludes the maximum, so this yields 0 or 1: an even
                    // chance between the iron face and goddess offers.
                    int index = UnityEngine.Random.Range(0, 2);
                    if (index >= 1)
                    {
                        ShowIconFacePackage(_autoPop);
                    }
                    else
                    {
                        ShowGoddesPackage(_autoPop);
                    }
                }
                else
                {
                    ShowGoddesPackage(_autoPop);
                }
            }
            else if (!_isGoddess && _isMrRight)
            {
                if (_isIconFace)
                {
                    int index = UnityEngine.Random.Range(0, 2);
                    if (index >= 1)
                    {
                        ShowIconFacePackage(_autoPop);
                    }
                    else
                    {
                        ShowMrRightPackage(_autoPop);
                    }
                }
                else
                {
                    ShowMrRightPackage(_autoPop);
                }
            }
            else
            {
                if (_isIconFace)//出玉女，房主，铁面
                {
                    // Yields 0 to 3: values 2 and 3 give the iron face offer (half the time), 0
                    // the goddess offer and 1 the Mr Right offer (a quarter each).
                    int index = UnityEngine.Random.Range(0, 4);
                    if (index >= 2)
                    {
                        ShowIconFacePackage(_autoPop);
                    }
                    else if (index == 0)
                    {
                        ShowGoddesPackage(_autoPop);
                    }
                    else
                    {
                        ShowMrRightPackage(_autoPop);
                    }
                }
                else
                {
                    int index = UnityEngine.Random.Range(0, 2);//出玉女，房主
                    if (index == 0)
                    {
                        ShowGoddesPackage(_autoPop);
                    }
                    else
                    {
                        ShowMrRightPackage(_autoPop);
                    }
                }



            }
        }
        else if (Singleton<RoleGiftManager>.Instance.EnableGodnessGift != GodnessGiftState.UNLOCKED)
        {
            // Reached when only the god gift state is UNLOCKED; when both states are UNLOCKED no
            // branch runs and nothing is shown.
            if (_isGoddess)
            {
                ShowGoddesPackage(_autoPop);
            }
        }
        else if (Singleton<RoleGiftManager>.Instance.EnableGodGift != GodnessGiftState.UNLOCKED)
        {
            // Reached when only the goddess gift state is UNLOCKED.
            if (_isMrRight)
            {
                ShowMrRightPackage(_autoPop);
            }
        }
    }

    public bool ShowMrRightPackage(bool _autoPop = false)
    {
        // Checks the hero again and returns whether the offer opened; the second Show argument
        // carries the auto-pop flag.
        if (GameRunningData.m_pIns.LoadedHeroInfoMap[HeroType.BHFather].RoleRunningInfoObj.HeroState == HERO_STATE.UNLOCK)
        {
            mrRightPackageTipObj.Show(true, _autoPop);
            return true;
        }
        return false;
    }
    public void CloseMrRightPackage()
    {
        // Closing passes false for both arguments.
        mrRightPackageTipObj.Show(false, false);
    }

    public bool ShowGoddesPackage(bool _autoPop = false)
    {
        if (GameRunningData.m_pIns.LoadedHeroInfoMap[HeroType.BHMother].RoleRunningInfoObj.HeroState == HERO_STATE.UNLOCK)
        {
            goddesPackageTipObj.Show(true, _autoPop);
            return true;
        }

        return false;
    }
    public void CloseGoddesPackage()
    {
        goddesPackageTipObj.Show(false, false);
    }
    #endregion

    #region Summer
    private SummerPackageTip _summerPackageTipObj;

    public SummerPackageTip summerPackageTipObj
    {
        get
        {
            if (null == _summerPackageTipObj)
            {
                _summerPackageTipObj = RegistTip<SummerPackageTip>("SummerPackageTip");
            }

            return _summerPackageTipObj;
        }
    }
    public void ShowSummerPackage()
    {
        summerPackageTipObj.Show(true);
    }
    public void CloseSummerPackage()
    {
        summerPackageTipObj.Show(false);
    }

    public void UpdatePackageNumber(string _numStr)
    {
        summerPackageTipObj.UpdatePackageNumber(_numStr);
    }
    private int gameTimes4Summer = 0;
    public int GameTimes4Summer
    {
        get
        {
            return gameTimes4Summer;
        }

        set
        {
            // 如果超过5场则重新开始计数
            if (value >= 5)
            {
                // Trace: assigning 1 to 4 stores the value, while assigning 5 or more stores 0 and
                // lets the summer pack show again; negative values are stored unchanged.
                gameTimes4Summer = 0;
                CharacterPanelLogic.m_pIns.HaveShowSummerPack = false;
            }
            else
            {
                gameTimes4Summer = value;

            }

        }
    }
    #endregion

    #region RankTip
    private RankEndTip _rankEndTipObj;

    public RankEndTip RankEndTipObj
    {
        get
        {
            if (null == _rankEndTipObj)
            {
                // This tip's prefab is named LastEndPop, not after its type.
                _rankEndTipObj = RegistTip<RankEndTip>("LastEndPop");
            }
            return _rankEndTipObj;
        }
    }



    private NewRankOpenTip _newRankOpenTipObj;
    public NewRankOpenTip NewRankOpenTipObj
    {
        get
        {
            if (null == _newRankOpenTipObj)
                _newRankOpenTipObj = RegistTip<NewRankOpenTip>("NewRankOpenTip");

            return _newRankOpenTipObj;
        }
    }
    #endregion

    #region CommonTip
    private CommonTip commonTipObj;
    public CommonTip CommonTipObj
    {
        get
        {
            if (null == commonTipObj)
            {
                commonTipObj = RegistTip<CommonTip>("CommonTip");
                commonTipObj.Init(this);
            }

            return commonTipObj;
        }
    }
    #endregion

    #region ExChangeCoin

    private ExchangeCoinSuccessTip exchangeCoinSuccessTipObj;
    public ExchangeCoinSuccessTip ExchangeCoinSuccessTipObj
    {
        get
        {
            if (null == exchangeCoinSuccessTipObj)
            {
                exchangeCoinSuccessTipObj = RegistTip<ExchangeCoinSuccessTip>("ExchangeCoinSuccessTip");
                exchangeCoinSuccessTipObj.Init(this);
            }

            return exchangeCoinSuccessTipObj;
        }
    }

    public void ExchangeSuccess(int _index)
    {
        // Each GemsMap entry pairs price and product: element 0 is the gem cost taken, element 1
        // the gold added, both cast to int. An index missing from the map throws
        // KeyNotFoundException.
        IDictionary<int, CurrencyTypeValuePair[]> ALLEXCHANGE = Singleton<GameRunningInfo>.Instance.GemsMap;
        GameRunningData.m_pIns.CurrencyInfoMap[CURRENCY_TYPE.GEM].UseCurrency((int)ALLEXCHANGE[_index][0].CurrencyValue);
        GameRunningData.m_pIns.CurrencyInfoMap[CURRENCY_TYPE.GOLD].AddCurrency((int)ALLEXCHANGE[_index][1].CurrencyValue);
        ExchangeCoinSuccessTipObj.ExchangeSuccess(_index, (int)ALLEXCHANGE[_index][1].CurrencyValue);
        SoundController.m_pIns.PlaySoundByName("LevelUp", false);
        // Clearing the flag completes the exchange begun by Invoke_GemExCoin.
        NeedExchangeCoin = false;
        // Two analytics events record the gems spent and the gold received.
        Singleton<CollectManager>.Instance.OnUseItem("棒棒糖", ALLEXCHANGE[_index][0].CurrencyValue.ToString(), "宝石兑换金币", ALLEXCHANGE[_index][1].CurrencyValue.ToString());
        Singleton<CollectManager>.Instance.GoldExchange(ALLEXCHANGE[_index][1].CurrencyValue.ToString());
    }

    public void GemExchangeCoin(int index)
    {
        // On a shortfall nothing is exchanged; this method and GemExchangeCoin4SuitAbout differ
        // only in which currency check they call.
        if (!(GameRunningData.m_pIns.CurrencyInfoMap.IsCurrencyEnough(Singleton<GameRunningInfo>.Instance.GemsMap[index][0])))
        {
            Debug.LogError("Currency Not Enough!!!,index:" + index);
            return;

        }
        ExchangeSuccess(index);
    }
    public void GemExchangeCoin4SuitAbout(int index)
    {
        if (!(GameRunningData.m_pIns.CurrencyInfoMap.IsCurrencyEnoughNoPop(Singleton<GameRunningInfo>.Instance.GemsMap[index][0])))
        {
            Debug.LogError("Currency Not Enough!!!,index:" + index);
            return;
        }
        ExchangeSuccess(index);


    }

    public void Invoke_CloseExchangeSuccessPanel()
    {
        SoundController.m_pIns.PlaySoundByName("Button", false);
        // A pending suit purchase continues and its flag clears; a pending role exchange continues
        // but its flag stays set.
        if (SuitCharacterPanel.m_pInstance.BuySuitIAP)
        {
            SuitCharacterPanel.m_pInstance.Invoke_BuyNewSuitBtn();
            SuitCharacterPanel.m_pInstance.BuySuitIAP = false;
        }
        if (SuitCharacterPanel.m_pInstance.Buy2ExchangeRole)
        {
            SuitCharacterPanel.m_pInstance.Invoke_BuyNewRoleEnough();
        }
    }
    #endregion

    #region CheckPayBox
    private CheckPayBoxTip _checkPayBoxTip;

    private CheckPayBoxTip checkPayBoxTipObj
    {
        get
        {
            if (null == _checkPayBoxTip)
            {
                _checkPayBoxTip = RegistTip<CheckPayBoxTip>("CheckPayBoxTip");
            }

            return _checkPayBoxTip;
        }
    }

    public void ShowCheckPayBoxPop(BOX_TYPE _type, int _levelProgress, PayBox _box)
    {
        checkPayBoxTipObj.Show(_type, _levelProgress, _box);
    }

    public void AutioBuyPayBox()
    {
        // Starts the pay-box purchase through the tip, which is created first if
        // ShowCheckPayBoxPop never ran.
        checkPayBoxTipObj.Invoke_PurchasePayBox();
    }
    #endregion

    #region HighScore
    /// <summary>
    /// Set elsewhere; the iron face and role unlock close handlers resume PK progress once when it
    /// is true.
    /// </summary>
    public bool IsShowPKIF = false;

    private HighScoreShareTip _highScoreShareTipObj;

    public bool HideHighScoreShareTip()
    {
        // Reads the field, so it never creates the tip; it returns true only when a tip exists and
        // is itself active, telling the caller a popup was dismissed.
        if (_highScoreShareTipObj != null && _highScoreShareTipObj.gameObject.activeSelf)
        {
            _highScoreShareTipObj.Hide();
            return true;
        }
        return false;
    }
    public HighScoreShareTip HighScoreShareTipObj
    {
        get
        {
            if (null == _highScoreShareTipObj)
            {
                _highScoreShareTipObj = RegistTip<HighScoreShareTip>("HighScoreShareTip");
            }

            return _highScoreShareTipObj;
        }
    }

    #endregion

    #region RankAward
    private RankAwardTip rankAwardTipObj;
    public RankAwardTip RankAwardTipObj
    {
        get
        {
            if (null == rankAwardTipObj)
            {
                rankAwardTipObj = RegistTip<RankAwardTip>("RankAwardTip");
            }

            return rankAwardTipObj;
        }
    }

    #endregion

    #region SpecialOfferPackage
    private SpecialOfferPackageTip _specialOfferPackageTipObj;
    public SpecialOfferPackageTip SpecialOfferPackageTipObj
    {
        get
        {
            if (null == _specialOfferPackageTipObj)
            {
                // The prefab name differs from the type and no Init is called;
                // ShowSpecialOfferPackage reaches the tip through this getter.
                _specialOfferPackageTipObj = RegistTip<SpecialOfferPackageTip>("SpecialOffer_Package");
            }

            return _specialOfferPackageTipObj;
        }
    }
    #endregion
}
