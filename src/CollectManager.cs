/*
 * Collects gameplay, purchase and PK analytics behind one singleton: each public method hands off
 * to a private one, which sends a record through the injected IPGCollect, through the static and
 * instance members of CollectInfoManager, or through both. The private methods build their labels
 * from live game state, such as the current level id, the run distance, the current hero's name
 * and HP level, and the VIP level, so they are only meaningful while that state is loaded. The one
 * piece of shared state is the IPGCollect set by Init. Init has to run before any call that
 * reaches it (OnSelfItem, OnUseItem, OnSelfItemOnce, UserIdInit, and every private method that
 * calls them), or those calls throw a NullReferenceException. The other calls go only to
 * CollectInfoManager.
 */
using UnityEngine;
using System.Collections.Generic;
using GameLogicNew.RoleLogicNew;

public class CollectManager : Singleton<CollectManager>
{
    /// <summary>
    /// Receiver for the id-and-label and item-use records. It stays null until Init assigns it, and
    /// every call through it depends on that.
    /// </summary>
    protected IPGCollect CurPGCollect;

    /// <summary>
    /// The private constructor stops outside code from creating extra instances with new, so
    /// callers go through Singleton&lt;CollectManager&gt;.Instance.
    /// </summary>
    private CollectManager(){ }

    /// <summary>
    /// Sends a record made of an id and an optional label. The label defaults to an empty string,
    /// so callers that pass only an id still produce a valid call.
    /// </summary>
    public void OnSelfItem(string _id, string _label = "")
    {
        onSelfItem(_id, _label);
    }

    /// <summary>
    /// Records a trade: the item or currency spent and its amount, then the item received and its
    /// count. All four values are passed as strings.
    /// </summary>
    public void OnUseItem(string _useItemName, string _userItemNum, string _getItemName, string _getItemNum)
    {
        onUseItem(_useItemName, _userItemNum, _getItemName, _getItemNum);
    }

    /// <summary>
    /// The counterpart of OnSelfItem whose receiver is meant to record a given id only once. The
    /// private methods use it for tutorial milestones that must not be counted twice.
    /// </summary>
    public void OnSelfItemOnce(string _id, string _label = "")
    {
        onSelfItemOnce(_id,_label);
    }

    /// <summary>
    /// Forwards the user's unique id to the IPGCollect receiver, so Init has to run before this
    /// call.
    /// </summary>
    public void UserIdInit(string _uid)
    {
        userIdInit(_uid);
    }
    #region //TDA事件统计
    //玩家登陆
    public void GameLogin()
    {
        gameLogin();
    }

    //有效用户
    public void EffectiveUser()
    {
        effectiveUser();
    }

    //宝箱打开
    public void BoxOpen(string _boxType)
    {
        boxOpen(_boxType);
    }

    //分享按钮点击
    public void ClickShareBtn()
    {
        clickShareBtn();
    }

    //点击问号按钮
    public void QuestionClick()
    {
        questionClick();
    }

    //道具购买
    public void ItemBuy(string _itemName)
    {
        this.itemBuy(_itemName);
    }

    //角色解锁成功
    public void RoleUnlockSuccess(string _roleName)
    {
        roleUnlockSuccess(_roleName);
    }

    //角色购买成功
    public void RoleBuySuccess(string _roleName)
    {
        roleBuySuccess(_roleName);
    }

    //获取到奖励箱子
    public void GetChests(LevelRewards _box)
    {
        getChests(_box);
    }

    //关卡统计信息
    public void CollectLevelInfo(bool _win, int _totalGetNum)
    {
        collectLevelInfo(_win, _totalGetNum);
    }

    //跑酷冲刺
    public void DistanceCollect()
    {
        distanceCollect();
    }

    //转盘统计
    public void CollectInfo(TICKET_TYPE tTy)
    {
        collectInfo(tTy);
    }

    //不同死亡类型
    public void DeadTypeCollect(DEATH_TYPE _type)
    {
        deadTypeCollect(_type);
    }

    //购买道具
    public void ItemCollect(int _curType, int _coinNeed, int _num)
    {
        itemCollect(_curType, _coinNeed, _num);
    }

    // 道具相关
    public void PayItemCollectInfo(PayType _payType)
    {
        payItemCollectInfo(_payType);
    }

    /// <summary>
    /// The box purchase is recorded only for the jewel and gold box types. The price is read from
    /// _tNeed.CurrencyValue.
    /// </summary>
    public void CollectBox(PayBox _pb, CurrencyTypeValuePair _tNeed)
    {
        collectBox(_pb, _tNeed);

    }

    /// <summary>
    /// _roomIndex picks the label. Values 1 to 3 map to named rooms, and any other value falls to
    /// the fourth label.
    /// </summary>
    public void DJSEvent(int _roomIndex)
    {
        dJSEvent(_roomIndex);
    }

    public void TimeOutCollect()
    {
        timeOutCollect();
    }

    public void BuyVipCollect()
    {
        buyVipCollect();
    }
    #endregion

    /// <summary>
    /// 进入pk模式
    /// </summary>
    /// <param name="_curModeId">进入的模式</param>
    /// <param name="_currency">花费</param>
    public void EnterPKFee(int _curModeId, CurrencyTypeValuePair _currency)
    {
        this.enterPKFee(_curModeId, _currency);
    }

    /// <summary>
    /// 统计用户选取比赛后进入比赛
    /// </summary>
    public void ColletEnterPK(int _curModeId)
    {
        this.colletEnterPK(_curModeId);
    }

    /// <summary>
    /// 进行支付后的统计
    /// </summary>
    public void CollectInfoForPayment(string _result, PayItem _payItem)
    {
        this.collectInfoForPayment(_result, _payItem);
    }

    public void RoleChipBuySuccess(string _roleName, string _chipNum)
    {
        this.roleChipBuySuccess(_roleName, _chipNum);
    }

    public void RoleUpgradeSuccess(string _roleName, string _roleLevel, string _costType)
    {
        this.roleUpgradeSuccess(_roleName, _roleLevel, _costType);
    }

    public void SuitBuySuccess(string _roleName, string _suitName)
    {
        this.suitBuySuccess(_roleName, _suitName);
    }
    public void PKEnter(string _dec)
    {
        this.pkEnter(_dec);
    }

    public void GoldExchange(string _coinNum)
    {
        this.goldExchange(_coinNum);
    }

    /// <summary>
    /// 通用事件统计；统计前先写对应的 CollectType  类型。
    /// </summary>
    /// <param name="_type">统计的类型</param>
    /// <param name="_Array">根据统计类型，数组内依次填写统计值</param>
    public void CommonEvent(CollectType _type, string[] _Array)
    {
        this.commonEvent(_type, _Array);
    }

    /// <summary>
    /// 注册成功用户相关的统计
    /// </summary>
    public void RegisteredUser()
    {
        this.registerdUser();
    }

    #region RegisterMethod
    /// <summary>
    /// Stores the receiver that the OnSelfItem, OnUseItem, OnSelfItemOnce and UserIdInit calls go
    /// to. Calling Init again replaces it for every later call.
    /// </summary>
    public void Init(IPGCollect _pgCollect)
    {
        this.CurPGCollect = _pgCollect;
    }

    /// <summary>
    /// 道具和关卡相关统计
    /// </summary>
    private void onSelfItem(string _id, string _label = "")
    {
        CurPGCollect.OnSelfItem(_id, _label);
    }

    /// <summary>
    /// 道具消耗统计
    /// </summary>
    private void onUseItem(string _useItemName, string _userItemNum, string _getItemName, string _getItemNum)
    {
        CurPGCollect.OnUseItem(_useItemName, _userItemNum, _getItemName, _getItemNum);
    }

    /// <summary>
    /// 只统计一次
    /// </summary>
    private void onSelfItemOnce(string _id, string _label)
    {
        CurPGCollect.OnSelfItemOnce(_id, _label);
    }

    /// <summary>
    /// 初始化用户唯一Id
    /// </summary>
    private void userIdInit(string _uid)
    {
        CurPGCollect.UserIdInit(_uid);
    }

    /// <summary>
    /// 分享按钮点击
    /// </summary>
    private void clickShareBtn()
    {
        // Unlike most calls here, this one goes through the CollectInfoManager instance rather
        // than a static member.
        CollectInfoManager.instance.ClickShareBtn();
    }

    /// <summary>
    /// 角色解锁成功
    /// </summary>
    private void roleUnlockSuccess(string _roleName)
    {
        CollectInfoManager.RoleUnlockSuccess(_roleName);
    }

    /// <summary>
    /// 角色购买成功
    /// </summary>
    private void roleBuySuccess(string _roleName)
    {
        CollectInfoManager.RoleBuySuccess(_roleName);
    }

    /// <summary>
    /// 获得箱子
    /// </summary>
    private void getChests(LevelRewards _box)
    {
        // Sends through both channels with the box type's enum description as the label, before
        // any level-specific tutorial events.
        Singleton<CollectManager>.Instance.OnSelfItem("22", EnumTool.GetDesc(_box.BoxType));
        CollectInfoManager.BoxGet(EnumTool.GetDesc(_box.BoxType));

        // On level 1 the first chest completes two tutorial steps. Each step sends a once-only id
        // and then the matching guide-finish event, in that order.
        if (Singleton<LevelRoadConfigManager>.Instance.CurLevelId == 1)
        {
            OnSelfItemOnce("2", string.Empty);
            CollectInfoManager.Guide1Finish();
            OnSelfItemOnce("3", string.Empty);
            CollectInfoManager.Guide2Finish();
        }

        // This is a separate if, not an else, but CurLevelId cannot be both 1 and 2, so at most
        // one of the two tutorial blocks runs.
        if (Singleton<LevelRoadConfigManager>.Instance.CurLevelId == 2)
        {
            OnSelfItemOnce("4", string.Empty);
            CollectInfoManager.Guide3Finish();
        }
    }

    /// <summary>
    /// 关卡通关统计
    /// </summary>
    private void collectLevelInfo(bool _win, int _totalGetNum)
    {
        // On a win, the first-pass event is sent once per level id and the completion event is
        // sent on every win. On a loss, a failure event records the hero and its HP level.
        if (_win)
        {
            // Local storage returns -1 when the "FirstPass" + level id key has never been written.
            // Level 5, for example, checks "FirstPass5".
            if (LocalInfoLogic.m_pIns.GetInt("FirstPass" + Singleton<LevelRoadConfigManager>.Instance.CurLevelId, -1) == -1)
            {
                // Writes 999 (any value other than -1 would work) before sending, so later wins of
                // the same level skip this block even if the sends below fail.
                LocalInfoLogic.m_pIns.SetInt("FirstPass" + Singleton<LevelRoadConfigManager>.Instance.CurLevelId, 999);
                Singleton<CollectManager>.Instance.OnSelfItem("18",
                    Singleton<LevelRoadConfigManager>.Instance.CurLevelId + string.Empty);

                CollectInfoManager.LevelCompleteUser(Singleton<LevelRoadConfigManager>.Instance.CurLevelId +
                                                           string.Empty);
            }
            // The label joins the level id, a plus sign and the star count. Level 3 cleared with 2
            // stars gives "3+2星".
            Singleton<CollectManager>.Instance.OnSelfItem("16", Singleton<LevelRoadConfigManager>.Instance.CurLevelId + "+" + _totalGetNum + "星");

            CollectInfoManager.LevelComplete(Singleton<LevelRoadConfigManager>.Instance.CurLevelId + string.Empty, Singleton<LevelRoadConfigManager>.Instance.CurLevelId + "+" + _totalGetNum + "星");
            
        }
        else
        {
            // Reads the current hero's runtime info from the loaded hero map. The current hero
            // type has to be present there, or the indexer throws.
            RoleRunningInfoBase roleInfo = GameRunningData.m_pIns.LoadedHeroInfoMap[GameRunningData.m_pIns.CurHeroType]
                .RoleRunningInfoObj;

            int heroLevel = roleInfo.GetPropertyCurLevel(RolePropertyType.HP);

            // The failure label is level id + hero name + HP level. Level 4 lost with a hero at HP
            // level 2 gives "4+<name>+2".
            Singleton<CollectManager>.Instance.OnSelfItem("17", Singleton<LevelRoadConfigManager>.Instance.CurLevelId + "+" + SuitCharacterPanel.m_pInstance.RoleNameMap[GameRunningData.m_pIns.CurHeroType] + "+" + heroLevel);

            CollectInfoManager.LevelFailed(Singleton<LevelRoadConfigManager>.Instance.CurLevelId + string.Empty, Singleton<LevelRoadConfigManager>.Instance.CurLevelId + "+" + SuitCharacterPanel.m_pInstance.RoleNameMap[GameRunningData.m_pIns.CurHeroType] + "+" + heroLevel);
        }
    }

    /// <summary>
    /// Sorts the last run's distance into seven ranges and sends both channels. Rank mode and
    /// endless mode use different ids and label prefixes, and any other mode sends nothing.
    /// </summary>
    private void distanceCollect()
    {
        if (Singleton<GameModeControl>.Instance.IsInRankMode())
        {
            // The cast to int drops the fraction, so a run of 999.9 counts as 999 and lands in the
            // first range.
            int curRunDistance = (int)RoleRunLogic.m_pIns.CurStatisticsInfo.Length;

            // The extra label is the hero's name, a plus sign and its HP property level, taken
            // from RolePropertyManager rather than from the running info used in collectLevelInfo.
            string extra = SuitCharacterPanel.m_pInstance.RoleNameMap[GameRunningData.m_pIns.CurHeroType] + "+" + RolePropertyManager.m_pIns.GetHeroPropertyLevelMap(GameRunningData.m_pIns.CurHeroType)[RolePropertyType.HP];

            // The ranges have inclusive lower and exclusive upper bounds. A distance of 2500 fails
            // the first two tests and matches 2000 to 2999, so it sends id "41" with label
            // "Championship2001-3000".
            if (curRunDistance >= 0 && curRunDistance < 1000)
            {
                Singleton<CollectManager>.Instance.OnSelfItem("39", extra);

                CollectInfoManager.ChampionshipRunDistance("Championship0-1000", extra);
            }
            else if (curRunDistance >= 1000 && curRunDistance < 2000)
            {
                Singleton<CollectManager>.Instance.OnSelfItem("40", extra);

                CollectInfoManager.ChampionshipRunDistance("Championship1001-2000", extra);
            }
            else if (curRunDistance >= 2000 && curRunDistance < 3000)
            {
                Singleton<CollectManager>.Instance.OnSelfItem("41", extra);

                CollectInfoManager.ChampionshipRunDistance("Championship2001-3000", extra);
            }
            else if (curRunDistance >= 3000 && curRunDistance < 4000)
            {
                Singleton<CollectManager>.Instance.OnSelfItem("42", extra);

                CollectInfoManager.ChampionshipRunDistance("Championship3001-4000", extra);
            }
            else if (curRunDistance >= 4000 && curRunDistance < 6000)
            {
                Singleton<CollectManager>.Instance.OnSelfItem("43", extra);

                CollectInfoManager.ChampionshipRunDistance("Championship4001-6000", extra);
            }
            else if (curRunDistance >= 6000 && curRunDistance < 10000)
            {
                Singleton<CollectManager>.Instance.OnSelfItem("44", extra);

                CollectInfoManager.ChampionshipRunDistance("Championship6001-10000", extra);
            }
            else
            {
                Singleton<CollectManager>.Instance.OnSelfItem("45", extra);

                CollectInfoManager.ChampionshipRunDistance("Championship10000+", extra);
            }

        }
        else if (Singleton<GameModeControl>.Instance.IsInEndlessMode())
        {
            // Endless mode repeats the rank-mode ranges, but with its own ids and the "Endless"
            // prefix on the labels.
            int curRunDistance = (int)RoleRunLogic.m_pIns.CurStatisticsInfo.Length;

            string extra = SuitCharacterPanel.m_pInstance.RoleNameMap[GameRunningData.m_pIns.CurHeroType] + "+" + RolePropertyManager.m_pIns.GetHeroPropertyLevelMap(GameRunningData.m_pIns.CurHeroType)[RolePropertyType.HP];

            if ((curRunDistance >= 0) && (curRunDistance < 1000))
            {
                Singleton<CollectManager>.Instance.OnSelfItem("31", extra);

                CollectInfoManager.EndlessRunDistance("Endless0-1000", extra);
            }
            else if (curRunDistance >= 1000 && curRunDistance < 2000)
            {
                Singleton<CollectManager>.Instance.OnSelfItem("32", extra);

                CollectInfoManager.EndlessRunDistance("Endless1001-2000", extra);
            }
            else if (curRunDistance >= 2000 && curRunDistance < 3000)
            {
                Singleton<CollectManager>.Instance.OnSelfItem("33", extra);

                CollectInfoManager.EndlessRunDistance("Endless2001-3000", extra);
            }
            else if (curRunDistance >= 3000 && curRunDistance < 4000)
            {
                Singleton<CollectManager>.Instance.OnSelfItem("34", extra);

                CollectInfoManager.EndlessRunDistance("Endless3001-4000", extra);
            }
            else if (curRunDistance >= 4000 && curRunDistance < 6000)
            {
                Singleton<CollectManager>.Instance.OnSelfItem("35", extra);

                CollectInfoManager.EndlessRunDistance("Endless4001-6000", extra);
            }
            else if (curRunDistance >= 6000 && curRunDistance < 10000)
            {
                Singleton<CollectManager>.Instance.OnSelfItem("36", extra);

                CollectInfoManager.EndlessRunDistance("Endless6001-10000", extra);
            }
            else
            {
                Singleton<CollectManager>.Instance.OnSelfItem("37", extra);

                CollectInfoManager.EndlessRunDistance("Endless10000+", extra);
            }
        }
    }

    /// <summary>
    /// 转盘统计信息
    /// </summary>
    private void collectInfo(TICKET_TYPE tTy)
    {
        // All three ticket tiers share id "48" and differ only in their label. Any other ticket
        // type logs an error and sends nothing.
        switch (tTy)
        {
            case TICKET_TYPE.Cu:
                {
                    Singleton<CollectManager>.Instance.OnSelfItem("48", "铜转盘");
                    CollectInfoManager.PKSlot("铜转盘");
                    break;
                }
            case TICKET_TYPE.Ag:
                {
                    Singleton<CollectManager>.Instance.OnSelfItem("48", "银转盘");
                    CollectInfoManager.PKSlot("银转盘");
                    break;

                }
            case TICKET_TYPE.Au:
                {
                    Singleton<CollectManager>.Instance.OnSelfItem("48", "金转盘");
                    CollectInfoManager.PKSlot("金转盘");
                    break;

                }
            default:
                {
                    Debug.LogError("CollectInfo zhuanPan Error");
                    break;

                }
        }
    }

    /// <summary>
    /// 死亡类型统计
    /// </summary>
    private void deadTypeCollect(DEATH_TYPE _type)
    {
        // Each handled death type sends the same id "19" with the label level id + whole-number
        // distance + reason. Death types other than these three send nothing.
        if (_type.Equals(DEATH_TYPE.BLOCK))
        {
            Singleton<CollectManager>.Instance.OnSelfItem("19", Singleton<LevelRoadConfigManager>.Instance.CurLevelId + "+" + (int)RoleRunLogic.m_pIns.CurStatisticsInfo.Length + "+撞到障碍物");
            CollectInfoManager.LevelFailedResult(Singleton<LevelRoadConfigManager>.Instance.CurLevelId + "+" + (int)RoleRunLogic.m_pIns.CurStatisticsInfo.Length + "+撞到障碍物");

        }
        else if (_type.Equals(DEATH_TYPE.MONSTER))
        {
            Singleton<CollectManager>.Instance.OnSelfItem("19", Singleton<LevelRoadConfigManager>.Instance.CurLevelId + "+" + (int)RoleRunLogic.m_pIns.CurStatisticsInfo.Length + "+被Boss打死");
            CollectInfoManager.LevelFailedResult(Singleton<LevelRoadConfigManager>.Instance.CurLevelId + "+" + (int)RoleRunLogic.m_pIns.CurStatisticsInfo.Length + "+被Boss打死");

        }
        else if (_type.Equals(DEATH_TYPE.BURN))
        {
            Singleton<CollectManager>.Instance.OnSelfItem("19", Singleton<LevelRoadConfigManager>.Instance.CurLevelId + "+" + (int)RoleRunLogic.m_pIns.CurStatisticsInfo.Length + "+掉下沟壑");
            CollectInfoManager.LevelFailedResult(Singleton<LevelRoadConfigManager>.Instance.CurLevelId + "+" + (int)RoleRunLogic.m_pIns.CurStatisticsInfo.Length + "+掉下沟壑");
        }

    }

    /// <summary>
    /// 购买道具统计
    /// </summary>
    private void itemCollect(int _curType, int _coinNeed, int _num)
    {
        // Matches the item type against three constants from ItemLogic.ItemType. Every match
        // records coins spent as the cost and _num as the count, and any other type sends nothing.
        if (_curType == GameLogicNew.ItemLogic.ItemType.IBPlane)
        {
            // Adding string.Empty turns the int count into its decimal text, so 3 becomes "3".
            OnUseItem("金币", _coinNeed.ToString(), "购买梦想起航", _num + string.Empty);
            CollectInfoManager.ItemBuy("购买梦想起航");

        }
        else if (_curType == GameLogicNew.ItemLogic.ItemType.IBMoreHP)
        {
            OnUseItem("金币", _coinNeed.ToString(), "购买爱心鼓励", _num + string.Empty);
            CollectInfoManager.ItemBuy("购买爱心鼓励");

        }
        else if (_curType == GameLogicNew.ItemLogic.ItemType.IBDash)
        {
            OnUseItem("金币", _coinNeed.ToString(), "购买极限冲刺", _num + string.Empty);
            CollectInfoManager.ItemBuy("购买极限冲刺");

        }
    }

    /// <summary>
    /// Only the three listed pay types produce records. The other values reach the empty default
    /// branch.
    /// </summary>
    private void payItemCollectInfo(PayType _payType)
    {
        switch (_payType)
        {
            case PayType.Item12:
                {
                    Singleton<CollectManager>.Instance.OnSelfItem("12", "购买铁面侠");
                    // Besides its own purchase record, this pay type also records the role as both
                    // unlocked and bought.
                    Singleton<CollectManager>.Instance.RoleUnlockSuccess("铁面侠");
                    Singleton<CollectManager>.Instance.roleBuySuccess("铁面侠");
                    break;
                }
            // Item13 and Item14 are handled the same way. Each records a successful revive for the
            // current level, and only in level mode.
            case PayType.Item13:
                {
                    if (Singleton<GameModeControl>.Instance.IsInLevelMode())
                    {
                        Singleton<CollectManager>.Instance.OnSelfItem("20", Singleton<LevelRoadConfigManager>.Instance.CurLevelId + string.Empty);

                        CollectInfoManager.LevelReviveSuccess(Singleton<LevelRoadConfigManager>.Instance.CurLevelId + string.Empty);
                    }
                    break;
                }
            case PayType.Item14:
                {
                    if (Singleton<GameModeControl>.Instance.IsInLevelMode())
                    {
                        Singleton<CollectManager>.Instance.OnSelfItem("20", Singleton<LevelRoadConfigManager>.Instance.CurLevelId + string.Empty);

                        CollectInfoManager.LevelReviveSuccess(Singleton<LevelRoadConfigManager>.Instance.CurLevelId + string.Empty);
                    }
                    break;
                }
            default:
                {
                    break;
                }
        }
    }

    private void collectBox(PayBox _pb, CurrencyTypeValuePair _tNeed)
    {
        if (_pb.BoxTypeID.Equals(BOX_TYPE.JEWEL))
        {
            // A box purchase is recorded as a trade that spends the gem currency for a count of
            // exactly one box.
            OnUseItem("棒棒糖", _tNeed.CurrencyValue.ToString(), "购买钻石宝箱", 1 + string.Empty);
            CollectInfoManager.BoxBuySuccess("购买钻石宝箱");
        }
        else if (_pb.BoxTypeID.Equals(BOX_TYPE.GOLD))
        {
            OnUseItem("棒棒糖", _tNeed.CurrencyValue.ToString(), "购买黄金宝箱", 1 + string.Empty);
            CollectInfoManager.BoxBuySuccess("购买黄金宝箱");
        }
    }

    /// <summary>
    /// The four room labels match the ones in colletEnterPK, but this method uses id "47" where
    /// that one uses "46".
    /// </summary>
    private void dJSEvent(int _roomIndex)
    {
        if (_roomIndex == 1)
        {
            OnSelfItem("47", "轻松的赛跑");
            CollectInfoManager.PK_Champion("轻松的赛跑");

        }
        else if (_roomIndex == 2)
        {
            OnSelfItem("47", "普通的运动会");
            CollectInfoManager.PK_Champion("普通的运动会");
        }
        else if (_roomIndex == 3)
        {
            OnSelfItem("47", "困难的长跑");
            CollectInfoManager.PK_Champion("困难的长跑");
        }
        else
        {
            OnSelfItem("47", "地狱的马拉松");
            CollectInfoManager.PK_Champion("地狱的马拉松");
        }
    }

    private void timeOutCollect()
    {
        // Uses the same id and label format as deadTypeCollect, with a countdown-ended reason, and
        // records the failure in both channels.
        OnSelfItem("19", Singleton<LevelRoadConfigManager>.Instance.CurLevelId + "+" + (int)RoleRunLogic.m_pIns.CurStatisticsInfo.Length + "+倒计时结束");
        CollectInfoManager.LevelFailedResult(Singleton<LevelRoadConfigManager>.Instance.CurLevelId + "+" + (int)RoleRunLogic.m_pIns.CurStatisticsInfo.Length + "+倒计时结束");
    }

    private void buyVipCollect()
    {
        // Reads the VIP level at call time, so it records the level current at that moment, before
        // or after any change the caller has already made.
        OnSelfItem("24", Singleton<VipRunningData>.Instance.CurVipLevel + string.Empty);
        CollectInfoManager.VIPClick(Singleton<VipRunningData>.Instance.CurVipLevel + string.Empty);
    }

    private void enterPKFee(int _curModeId, CurrencyTypeValuePair _currency)
    {
        // Only gem entry fees go through OnUseItem as well. Entries paid in any other currency
        // reach CollectInfoManager alone, with a coin label.
        if (_currency.CurrencyType.Equals(CURRENCY_TYPE.GEM))
        {
            // The received-item name has the mode id appended, so mode 2 gives "进入pk房间2".
            OnUseItem("棒棒糖", _currency.CurrencyValue.ToString(), "进入pk房间" + _curModeId, 1 + string.Empty);

            CollectInfoManager.PKEnter("花费棒棒糖" + _currency.CurrencyValue.ToString() + "进入pk比赛");
        }
        else
        {
            CollectInfoManager.PKEnter("花费金币" + _currency.CurrencyValue.ToString() + "进入pk比赛");
        }
    }

    private void colletEnterPK(int _curModeId)
    {
        // Mode ids 1 to 3 map to named labels, and any other id, including 0 or a negative one,
        // gets the fourth label.
        if (_curModeId == 1)
        {
            OnSelfItem("46", "轻松的赛跑");

            CollectInfoManager.PK_Start("轻松的赛跑");
        }
        else if (_curModeId == 2)
        {
            OnSelfItem("46", "普通的运动会");
            CollectInfoManager.PK_Start("普通的运动会");
        }
        else if (_curModeId == 3)
        {
            OnSelfItem("46", "困难的长跑");
            CollectInfoManager.PK_Start("困难的长跑");
        }
        else
        {
            OnSelfItem("46", "地狱的马拉松");
            CollectInfoManager.PK_Start("地狱的马拉松");
        }
    }

    private void collectInfoForPayment(string _result, PayItem _payItem)
    {
        // _result is expected to hold ';'-separated fields, and only the second field is read.
        string[] temp = _result.Split(';');
        // With no ';' in the result there is no second field, so nothing is sent. The input "abc"
        // returns here.
        if (temp.Length < 2)
        {
            return;
        }

        // "-1" in the second field counts as a cancellation, and any other value is passed on as a
        // failure code. "x;-1" records a cancel, while "x;3" calls PayFailed("3") and then records
        // the pay item's name.
        if (temp[1] == "-1")
        {
            CollectInfoManager.instance.PayCancel();
            OnSelfItem("7", string.Empty);
        }
        else
        {
            CollectInfoManager.instance.PayFailed(temp[1]);
            OnSelfItem("10", _payItem.name);
        }
    }

    private void roleChipBuySuccess(string _roleName, string _chipNum)
    {
        CollectInfoManager.RoleChipBuySucess(_roleName, _chipNum);
    }

    private void roleUpgradeSuccess(string _roleName, string _roleLevel, string _costType)
    {
        CollectInfoManager.RoleUpgradeSuccess(_roleName, _roleLevel, _costType);
    }

    private void suitBuySuccess(string _roleName, string _suitName)
    {
        CollectInfoManager.SuitBuySuccess(_roleName, _suitName);
    }
    private void pkEnter(string _dec)
    {
        CollectInfoManager.PKEnter(_dec);
    }

    private void goldExchange(string _coinNum)
    {
        CollectInfoManager.GoldExchange(_coinNum);
    }

    /// <summary>
    /// 收费道具统计
    /// </summary>
    private void itemBuy(string _itemName)
    {
        CollectInfoManager.ItemBuy(_itemName);
    }

    private void boxOpen(string _boxType)
    {
        CollectInfoManager.BoxOpen(_boxType);
    }

    private void questionClick()
    {
        CollectInfoManager.QuestionClick();
    }

    private void registerdUser()
    {
        CollectInfoManager.RegisteredUser();
    }

	//玩家登陆
	private void gameLogin(){
		CollectInfoManager.GameLogin();
	}
	//有效用户
	private void effectiveUser(){
		CollectInfoManager.EffectiveUser();
	}

    /// <summary>
    /// 新的事件统计
    /// </summary>
    private void commonEvent(CollectType _type, string[] _Array)
    {
        // A new dictionary is built for every call, and each branch fills in only the keys that
        // its event name expects.
        Dictionary<string, string> infos = new Dictionary<string, string>();
        string deviceId = CollectInfoManager.deviceId;

        // The keys read from _Array at fixed positions, so the caller must supply at least as many
        // elements as the case reads (three for RoleUpgradeSuccess), or the indexer throws. Types
        // not listed reach the default branch and send nothing.
        switch (_type)
        {
            case CollectType.RoleUpgradeSuccess:
            {
                infos.Add("DeviceID", deviceId);
                infos.Add("RoleName", _Array[0]);
                infos.Add("RoleLevel", _Array[1]);
                infos.Add("CostType", _Array[2]);

                CollectInfoManager.onEvent("RoleUpgradeSuccess", infos);
            }
                break;

            // This case leaves out the DeviceID key, and the event name sent ("Suit_Unlock")
            // differs from the enum member's name.
            case CollectType.BuyNewClotheEvent:
            {
                infos.Add("ClothName", _Array[0]);
                infos.Add("BuyWay", _Array[1]);

                CollectInfoManager.onEvent("Suit_Unlock", infos);
            }
                break;

            case CollectType.SuitUnlockSuccess:
            {
                infos.Add("DeviceID", deviceId);
                infos.Add("SuitName", _Array[0]);

                CollectInfoManager.onEvent("SuitUnlockSuccess", infos);
            }
                break;

            case CollectType.DollClick:
            {
                infos.Add("DeviceID", deviceId);
                infos.Add("WawaId", _Array[0]);

                CollectInfoManager.onEvent("DollClick", infos);
            }
                break;

            case CollectType.PKSlotTicket:
            {
                infos.Add("DeviceID", deviceId);
                infos.Add("TicketType", _Array[0]);

                CollectInfoManager.onEvent("PKSlotTicket", infos);
            }
                break;

            // The sent event name "Share_Finish" is not the enum name, so any search by event name
            // has to use this string.
            case CollectType.ShareSuccess:
            {
                infos.Add("DeviceID", deviceId);

                CollectInfoManager.onEvent("Share_Finish", infos);
            }
                break;

            case CollectType.ChampionshipStart:
            {
                infos.Add("DeviceID", deviceId);

                CollectInfoManager.onEvent("ChampionshipStart", infos);
            }
                break;

            case CollectType.QuestionDone:
            {
                infos.Add("DeviceID", deviceId);

                CollectInfoManager.onEvent("QuestionDone", infos);
            }
                break;

            case CollectType.SuitBoxUnlockSuccess:
            {
                infos.Add("DeviceID", deviceId);
                infos.Add("Dec", _Array[0]);

                CollectInfoManager.onEvent("SuitBoxUnlockSuccess", infos);
            }
                break;

            case CollectType.ItemUpgrade:
            {
                infos.Add("DeviceID", deviceId);
                infos.Add("ItemName", _Array[0]);
                infos.Add("ItemLevel", _Array[1]);

                CollectInfoManager.onEvent("ItemUpgrade", infos);
            }
                break;

            case CollectType.QuestionWrong:
            {
                infos.Add("DeviceID", deviceId);

                CollectInfoManager.onEvent("QuestionWrong", infos);
            }
                break;

            case CollectType.QuestionTime:
            {
                infos.Add("DeviceID", deviceId);
                infos.Add("CostGem", _Array[0]);

                CollectInfoManager.onEvent("QuestionTime", infos);
            }
                break;

            case CollectType.SuitIceUnlockSuccess:
            {
                infos.Add("DeviceID", deviceId);
                infos.Add("SuitName", _Array[0]);

                CollectInfoManager.onEvent("SuitIceUnlockSuccess", infos);
            }
                break;

            case CollectType.BoxUnlockOpen:
            {
                infos.Add("DeviceID", deviceId);
                infos.Add("BoxType", _Array[0]);

                CollectInfoManager.onEvent("BoxUnlockOpen", infos);             
            }
                break;

			// Sends only the device id, like the other no-argument cases, so _Array may be empty
			// here.
			case CollectType.EndlessStart:
			{
				infos.Add("DeviceID", deviceId);
				
				CollectInfoManager.onEvent("EndlessStart", infos);
			}
			break;
		

            default:

                break;
        }
    }
    #endregion
}
