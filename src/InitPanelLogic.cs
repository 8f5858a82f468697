using System.Collections.Generic;
using GameLogicNew;
using GameLogicNew.ItemLogic;
using System;
using System.Globalization;
using System.Reflection;
using System.Collections;
using UnityEngine;

/// <summary>
/// The game's boot, on the init panel of the game scene. It builds the scene's objects in code
/// (the UI root and its panels, the managers) and sets going the parts that nothing else starts.
/// </summary>
public class InitPanelLogic : MonoBehaviour
{
    public static InitPanelLogic m_pIns;

    public GameConfig Config { get; private set; }

    /// <summary>
    /// While set, the cool-down of the free-gold (1) and free-gem (2) video counts down on its label
    /// to the end time PGIAPManager stored; it clears itself at the end.
    /// </summary>
    public bool CountDownIng1 { get; set; }
    public bool CountDownIng2 { get; set; }
    public UILabel CountDownLab1;
    public UILabel CountDownLab2;

    void Awake()
    {
        m_pIns = this;
        buildUI();
        buildManagers();
        buildHeroAndCharacterPanel();
        buildBarsBoxesAndRules();
        buildLottery();
        buildSuitCharacterPanel();
        buildPayCycle();
        buildPayPopups();
        buildLanternShop();
        buildLevelBoxes();
        buildItemShop();
    }

    void Start()
    {
        IProjectConfigInfo projectConfig = Singleton<ProjectConfigInfoControl>.Instance;
        Debug.Log("Project config: collect version " + projectConfig.CollectVersion + ", SSL " + projectConfig.EnableSSL + ", 360 channel " + projectConfig.Is360Channel4Unity4);
        Config = new GameConfig(LocalInfoLogic.m_pIns.GetString("LanguageType", LANGUAGE_TYPE.CHINESE.ToString()).Convert2EnumType<LANGUAGE_TYPE>());
        Debug.Log("Language: " + Config.LanguageType);
        // The buffs follow the active magic box from here on.
        MBSystem mbSystem = MBSystem.m_pIns;
        startServerCalls();
        requestEntityShop();
        bringInMainPanel();
    }

    void Update()
    {
        CountDownIng1 = countDown(CountDownIng1, "Gold1000_CD_EndTime", CountDownLab1);
        CountDownIng2 = countDown(CountDownIng2, "Gem5_CD_EndTime", CountDownLab2);
    }

    /// <summary>
    /// Shows the time left to the stored end; false, with no text, once it is reached or none is stored.
    /// </summary>
    private bool countDown(bool _counting, string _endKey, UILabel _lab)
    {
        if (!_counting)
            return false;
        DateTime end;
        TimeSpan left = DateTime.TryParse(LocalInfoLogic.m_pIns.GetString(_endKey, string.Empty), CultureInfo.InvariantCulture, DateTimeStyles.None, out end) ? end - DateTime.Now : TimeSpan.Zero;
        _lab.text = left > TimeSpan.Zero ? left.ToString(@"mm\:ss") : string.Empty;
        return left > TimeSpan.Zero;
    }

    private void buildUI()
    {
        GameObject uiRoot = new GameObject("UI Root");
        uiRoot.AddComponent<UILogic>();
    }

    private void buildManagers()
    {
        new GameObject("MagicBoxManager").AddComponent<MagicBoxManager>();
        new GameObject("SoundController").AddComponent<SoundController>();
        new GameObject("Hero").AddComponent<RoleRunLogic>();
    }

    /// <summary>
    /// The hero's model, animation, suit skills and camera, and the character panel with the
    /// skill rows, sweep light and gears; the fireworks.
    /// </summary>
    private void buildHeroAndCharacterPanel()
    {
        GameObject hero = RoleRunLogic.m_pIns.gameObject;
        hero.AddComponent<RoleControl>();
        hero.AddComponent<SpeedManager>();
        hero.AddComponent<SuitSkillLogic>();
        hero.AddComponent<Animation>();
        hero.AddComponent<BoxCollider>();
        new GameObject("CameraController").AddComponent<CameraController>();
        Transform panel = newChild(UILogic.m_pIns.transform, PANEL_NAME.CHARACTER_PANEL.ToString(), true).transform;
        panel.gameObject.AddComponent<CharacterPanelLogic>();

        ModelLogic model = RoleRunLogic.m_pIns.ModelLogicObj = hero.AddComponent<ModelLogic>();
        model.InitRoleModel(GameRunningData.m_pIns.CurHeroType.ToString());
        AnimaController anima = hero.AddComponent<AnimaController>();
        anima.CharacterAudioFromAnimas = new List<CharacterAudioFromAnima>();
        foreach (AnimaStateType type in new[] { AnimaStateType.AnimaStateJump, AnimaStateType.AnimaStateHurt, AnimaStateType.AnimaStateDie })
        {
            anima.CharacterAudioFromAnimas.Add(new CharacterAudioFromAnima { AnimaStateType = type, AudioClip = SoundController.m_pIns.GetSoundClipByName(type.ToString()) });
        }
        anima.Init(model.CurHero);

        // Three skill rows for the hero's level; a row past the skills shows nothing.
        IList<SkillManager.SkillConfig> skills = SkillManager.m_pIns.SkillConfigLst;
        int level = GameRunningData.m_pIns.LoadedHeroInfoMap[GameRunningData.m_pIns.CurHeroType].RoleRunningInfoObj.GetPropertyCurLevel(RolePropertyType.HP);
        for (int i = 0; i < 3; i++)
        {
            SkillItem row = newChild(panel, "SkillItem" + i, true).AddComponent<SkillItem>();
            SkillManager.SkillConfig skill = i < skills.Count ? skills[i] : null;
            row.Init(skill == null ? SkillType.NULL : skill.Skill, skill == null ? 0 : skill.Num, skill == null ? 0 : skill.UnlockLevel, skill != null && level >= skill.UnlockLevel);
        }

        CharPanelSweepLight sweepLight = newChild(panel, "CharPanelSweepLight", true).AddComponent<CharPanelSweepLight>();
        sweepLight.SweepLight = new GameObject[3];
        for (int i = 0; i < sweepLight.SweepLight.Length; i++)
        {
            UISprite light = newChild(sweepLight.transform, "Light" + i, true).AddComponent<UISprite>();
            light.spriteName = "SweepLight_" + (i + 1);
            sweepLight.SweepLight[i] = light.gameObject;
        }
        newChild(panel, "UI_RotateGear", true).AddComponent<UI_RotateGear>();

        newChild(UILogic.m_pIns.transform, "FireworkEffect4PK", true).AddComponent<FireworkEffect4PK>();
        newChild(UILogic.m_pIns.transform, "FireworkEffect4QZ", true).AddComponent<FireworkEffect4QZ>();
    }

    /// <summary>
    /// The power-up bars (one a ProgressType, in a grid on a panel), the obstacle pool, the daily
    /// free and star boxes with their timers, and the lantern shop rule panel.
    /// </summary>
    private void buildBarsBoxesAndRules()
    {
        Transform uiRoot = UILogic.m_pIns.transform;
        GameObject progress = newChild(uiRoot, "ProgressManager", false);
        ProgressManager progressManager = progress.AddComponent<ProgressManager>();
        Transform progressPanel = newChild(progress.transform, "ProgressPanel", true).transform;
        progressManager.UIGridObj.transform.parent = progressPanel;
        progressManager.AttachedItemLst = new List<ProgressItem>();
        foreach (ProgressType type in Enum.GetValues(typeof(ProgressType)))
        {
            if (type == ProgressType.None)
                continue;
            ProgressItem item = new GameObject(type.ToString()).AddComponent<ProgressItem>();
            item.transform.parent = progressManager.UIGridObj.transform;
            item.PT = type;
            item.Icon.spriteName = type.ToString();
            item.SliderObj = item.ItemRoot.AddComponent<NGUISlider>();
            item.SliderObj.Foreground.spriteName = "ProgressBar";
            progressManager.AttachedItemLst.Add(item);
        }
        progress.SetActive(true);

        new GameObject("BaoZhenManager").AddComponent<BaoZhenManager>();

        GameObject dailyBoxes = newChild(uiRoot, "DailyBoxes", true);
        BoxTimerFactory timerFactory = dailyBoxes.AddComponent<BoxTimerFactory>();
        foreach (DailyBoxBase box in new DailyBoxBase[] { new DailyBoxFree(), new DailyBoxStar() })
        {
            TreatureBox view = newChild(dailyBoxes.transform, box.GetType().Name, true).AddComponent<TreatureBox>();
            box.Init(DateTime.Now, view, timerFactory);
        }

        GameObject rulePanel = newChild(uiRoot, PANEL_NAME.LANTERNSHOPRULE_PANEL.ToString(), true);
        rulePanel.AddComponent<LanterShopRuleView>();
        rulePanel.AddComponent<LanternShopRuleLogic>();
        UILabel rule = newChild(rulePanel.transform.Find("uiGridObj"), "Rule", true).AddComponent<UILabel>();
        rule.text = "Collect lanterns in runs and exchange them here for new clothes and gifts.";
        UILogic.m_pIns.RegistPanel(PANEL_NAME.LANTERNSHOPRULE_PANEL);
        rulePanel.SetActive(false);
    }

    /// <summary>
    /// The slot machine (three reels, a reward row per item, the result and count labels) and the
    /// parent–child reward wheel, registered with the UI root over the run's main panel (the slot
    /// machine not before a run ends: waking it starts its spins).
    /// </summary>
    private void buildLottery()
    {
        new GameObject("MusicController").AddComponent<MusicController>();
        new GameObject("AudioManager").AddComponent<AudioManager>();
        new GameObject("EffectFactory").AddComponent<EffectFactory>();
        Transform uiRoot = UILogic.m_pIns.transform;
        newChild(uiRoot, PANEL_NAME.MAIN_PANEL.ToString(), true).AddComponent<MainPanelLogic>();
        LotteryView lottery = newChild(newChild(uiRoot, PANEL_NAME.LOTTERY_PANEL.ToString(), false).transform, "LotteryView", true).AddComponent<LotteryView>();
        lottery.m_SlotArray = new SlotItem[3];
        for (int i = 0; i < lottery.m_SlotArray.Length; i++)
        {
            lottery.m_SlotArray[i] = newChild(lottery.transform.Find("slotRoot"), "Slot" + i, true).AddComponent<SlotItem>();
        }
        // The last reel settles last in the frame and reports the stop.
        lottery.m_SlotArray[2].m_bNotifyEnd = true;
        Transform dialog = lottery.transform.Find("ExistRewardDialog");
        List<RewardInfo> rewardLst = new List<RewardInfo>();
        Transform[] rewardPosArr = new Transform[System.Enum.GetNames(typeof(LotteryItemType)).Length - 1];
        for (int i = 0; i < rewardPosArr.Length; i++)
        {
            rewardLst.Add(newChild(dialog, "Reward" + (LotteryItemType)(i + 1), false).AddComponent<RewardInfo>());
            rewardPosArr[i] = newChild(dialog, "RewardPos" + i, true).transform;
            rewardPosArr[i].localPosition = new Vector3(0f, 180f - 60f * i, 0f);
        }
        setSerialized(lottery, "rewardLst", rewardLst);
        setSerialized(lottery, "rewardPosArr", rewardPosArr);

        QinZiPanelLogic qinZi = newChild(uiRoot, PANEL_NAME.QINZI_PANEL.ToString(), false).AddComponent<QinZiPanelLogic>();
        GameObject wheelObj = newChild(qinZi.transform, "QZSlotManager", true);
        wheelObj.AddComponent<AudioSource>();
        QZSlotManager wheel = wheelObj.AddComponent<QZSlotManager>();
        wheel.DecObj = newChild(wheel.transform, "QZItem", false).AddComponent<QZItem>();
        wheel.item = new List<QZItem>();
        wheel.slotSpeed = -1500f;
        wheel.rewardListLab = new UILabel[10];
        for (int i = 0; i < wheel.rewardListLab.Length; i++)
        {
            wheel.rewardListLab[i] = newChild(wheel.RewardListTween.transform, "Reward" + i, true).AddComponent<UILabel>();
        }
        UILogic.m_pIns.RegistPanel(PANEL_NAME.MAIN_PANEL);
        UILogic.m_pIns.RegistPanel(PANEL_NAME.QINZI_PANEL);
    }

    private static GameObject newChild(Transform _parent, string _name, bool _active)
    {
        GameObject child = new GameObject(_name);
        child.SetActive(_active);
        child.transform.parent = _parent;
        return child;
    }

    /// <summary>
    /// Sets a script's private serialized field, as the scene would.
    /// </summary>
    private static void setSerialized(object _script, string _field, object _value)
    {
        _script.GetType().GetField(_field, BindingFlags.Instance | BindingFlags.NonPublic).SetValue(_script, _value);
    }

    /// <summary>
    /// The suit panel, whose hero names the collection events read, part of the character panel.
    /// </summary>
    private void buildSuitCharacterPanel()
    {
        newChild(UILogic.m_pIns.transform.Find(PANEL_NAME.CHARACTER_PANEL.ToString()), "SuitCharacterPanel", true).AddComponent<SuitCharacterPanel>();
    }

    /// <summary>
    /// The pop-ups the pay channel's rewards reach: the options panel (restore result), the add-up
    /// login award, the question panel and the video box.
    /// </summary>
    private void buildPayPopups()
    {
        Transform uiRoot = UILogic.m_pIns.transform;
        newChild(uiRoot, "OptionPanel", true).AddComponent<OptionPanelLogic>();
        newChild(uiRoot, "DailyBoxAdv", true).AddComponent<DailyBoxAdv>();
        GameObject dailyLog = newChild(uiRoot, "DailyLogPanel", true);
        dailyLog.AddComponent<DailyLogPanel>();
        dailyLog.SetActive(false);
        GameObject question = newChild(uiRoot, "QuestionPanel", true);
        question.AddComponent<QuestionPanelLogic>();
        question.SetActive(false);
    }

    /// <summary>
    /// Hands CollectManager its collection client, registers the device when the account has no
    /// UID, starts the start-up server requests, then syncs the server time and keeps it ticking.
    /// </summary>
    private void startServerCalls()
    {
        Singleton<CollectManager>.Instance.Init(PGCollectClient.Instance);
        if (!UserAccount.Instance.IsDeviceRegisted)
        {
            Singleton<ServerLogic>.Instance.RegistDevice(null, (_err) => Debug.LogError("RegistDevice failed: " + _err));
        }
        new ServerLogicClient().Init();
        ServerTimeManager serverTimeManager = Singleton<ServerTimeManager>.Instance;
        ServerTime.RequestServerTime();
        StartCoroutine(tickServerTime(serverTimeManager));
    }

    private IEnumerator tickServerTime(ServerTimeManager _serverTimeManager)
    {
        while (true)
        {
            _serverTimeManager.Tick();
            yield return new WaitForSeconds(1f);
        }
    }

    /// <summary>
    /// The pay, pop-up and suit-preview cycle: the pay manager and PGIAPManager with its pay
    /// channel, the pop-ups' PopPackageLogic, the character panel's suit preview, preview models and
    /// stage, the hero unlock window, the run's UI controller with its pause panel and guide, the
    /// limited-time view, the PK rival, the level-begin items, and the panels the cycle reaches, each
    /// registered.
    /// </summary>
    private void buildPayCycle()
    {
        Transform uiRoot = UILogic.m_pIns.transform;
        Transform characterPanel = uiRoot.Find(PANEL_NAME.CHARACTER_PANEL.ToString());
        new GameObject("PGIAPManager").AddComponent<PGIAPManager>();
        new GameObject("PayManager").AddComponent<PayManager>();
        GameObject pop = newChild(uiRoot, "PopPackageLogic", false);
        pop.AddComponent<PopPackageLogic>().AllPackageParObjLst = new List<GameObject>();
        pop.SetActive(true);
        SuitPreviewLogic suitPreview = newChild(characterPanel, "SuitPreviewLogic", true).AddComponent<SuitPreviewLogic>();
        Transform condition = suitPreview.SuitAccessConditionObj.transform;
        foreach (Component part in new Component[] { suitPreview.SuitAccessConditionTxt, suitPreview.SuitCandyPriceNum, suitPreview.SuitAccessUseLantObj.transform })
        {
            part.transform.parent = condition;
        }
        suitPreview.SuitAccessUseLantTxt.transform.parent = suitPreview.SuitAccessUseLantObj.transform;
        suitPreview.AdvTimesAndMax.transform.parent = suitPreview.AdvUnlockObj.transform;
        suitPreview.AdvUnlockAchieveBtn.transform.parent = suitPreview.AdvUnlockObj.transform;
        suitPreview.CurrencyIconLst = new List<UISprite> { newChild(condition, "CurrencyIcon", true).AddComponent<UISprite>() };
        foreach (GameObject box in new[] { suitPreview.UnlockBoxObj, suitPreview.UnlockIconFaceBoxObj, suitPreview.AdvUnlockAchieveBtn })
        {
            box.AddComponent<UISprite>();
        }
        SuitButtonItem[] suitButtons = new SuitButtonItem[4];
        for (int i = 0; i < suitButtons.Length; i++)
        {
            suitButtons[i] = newChild(suitPreview.transform, "SuitButton" + (i + 2), true).AddComponent<SuitButtonItem>();
            suitButtons[i].SuitIndex = (CLOTH_INDEX_TYPE)(2 << i);
        }
        setSerialized(suitPreview, "suitButtonItem", suitButtons);
        List<Component> built = new List<Component>
        {
            suitPreview,
            newChild(characterPanel, "CharacterManager", true).AddComponent<CharacterManager>(),
            newChild(characterPanel, "RoleModel", true).AddComponent<RoleModel>(),
            newChild(uiRoot, "UnLockCharacterWin", true).AddComponent<UnLockCharacterWin>(),
            new GameObject("GameUIController").AddComponent<GameUIController>(),
            newChild(uiRoot, "DialogManager", true).AddComponent<DialogManager>(),
            newChild(uiRoot, "TimeLimitView", true).AddComponent<TimeLimitView>(),
            SuitCharacterPanel.m_pInstance,
        };
        TimeLimitView.instance.IconFacePackageBtn_Obj.AddComponent<UISprite>();
        // The labels inside the windows they belong to, as in the scene.
        CharacterPanelLogic.m_pIns.UnlockHeroName.transform.parent = CharacterPanelLogic.m_pIns.UnlockPanel.transform;
        MainPanelLogic.m_pIns.VipReliveBtn.transform.parent = MainPanelLogic.m_pIns.ResurrectTip.transform;
        SuitCharacterPanel.m_pInstance.SuitPriceLab.transform.parent = SuitCharacterPanel.m_pInstance.BuySuitPop.transform;
        UnLockCharacterWin.m_pInstance.RoleNameLab.transform.parent = UnLockCharacterWin.m_pInstance.Window.transform;
        UnLockCharacterWin.m_pInstance.PriceLab.transform.parent = UnLockCharacterWin.m_pInstance.Window.transform;
        PKLogic.m_pIns.Npc = newChild(newChild(uiRoot, PANEL_NAME.PKENTERANCEPANEL.ToString(), true).transform, "PKNpc", true);
        PKLogic.m_pIns.Npc.AddComponent<UISprite>();
        built.Add(PKLogic.m_pIns.Npc.transform.parent.gameObject.AddComponent<PKEntrancePanelLogic>());
        PKEntrancePanelLogic.m_pIns.PKSeasonLab.transform.parent = PKEntrancePanelLogic.m_pIns.PKProgress.transform;
        built.Add(newChild(uiRoot, PANEL_NAME.POWERUPS_PANEL.ToString(), true).AddComponent<PowerupsPanelLogic>());
        built.Add(newChild(uiRoot, PANEL_NAME.CHOICELEVEL_PANEL.ToString(), true).AddComponent<LevelChoicePanelLogic>());
        built.Add(newChild(uiRoot, PANEL_NAME.PKLOTTERY_PANEL.ToString(), true).AddComponent<PKLotteryPanel>());
        built.Add(newChild(uiRoot, PANEL_NAME.REGIST_PANEL.ToString(), true).AddComponent<RegistPanel>());
        built.Add(newChild(uiRoot, PANEL_NAME.VIPSYSTEM_PANEL.ToString(), true).AddComponent<VipSystemPanelLogic>());
        built.Add(newChild(uiRoot, PANEL_NAME.RANKDETAIL_PANEL.ToString(), true).AddComponent<RankDetailPanel>());
        built.Add(newChild(uiRoot, PANEL_NAME.FUNNYRANKDETAIL_PANEL.ToString(), true).AddComponent<FunnyRankDetailPanel>());
        built.Add(newChild(uiRoot, PANEL_NAME.LEVELINFO_PANEL.ToString(), true).transform);
        built.Add(newChild(uiRoot, PANEL_NAME.PAUSE_PANEL.ToString(), true).AddComponent<UISprite>().gameObject.AddComponent<PausePanelLogic>());
        Transform itemBegin = newChild(uiRoot, PANEL_NAME.ITEMBEGIN_PANEL.ToString(), true).transform;
        foreach (LEVEL_IB_ITEM type in Enum.GetValues(typeof(LEVEL_IB_ITEM)))
        {
            GameObject item = newChild(itemBegin, "LevelBeginItem_" + type, false);
            item.AddComponent<LevelBeginItem>().CurItemType = type;
            item.transform.Find("frameSpr").gameObject.AddComponent<NGUIButton>();
            item.transform.Find("addObj").gameObject.AddComponent<UISprite>();
            item.SetActive(true);
        }
        built.Add(itemBegin);
        built.Add(CharacterPanelLogic.m_pIns);
        built.Add(MainPanelLogic.m_pIns);
        foreach (Component part in built)
        {
            showArt(part.transform);
            PANEL_NAME panel;
            if (Enum.TryParse(part.name, out panel))
            {
                UILogic.m_pIns.RegistPanel(panel);
            }
        }
        int hero = CharacterPanelLogic.m_pIns.PreSeeRoleType;
        // The hero, shown and running, wears the suit it was left in.
        suitPreview.DressThisSuit(hero, Singleton<SuitManager>.Instance.PreviewSuit(hero));
    }

    /// <summary>
    /// The item shop: the item-begin panel's begin items, beside its level-begin items, and its
    /// run's currencies; the run's item buttons and PK progress bar on the main panel; the upgrade
    /// rows and the gold and candy pages on the power-ups panel; the music's fader.
    /// </summary>
    private void buildItemShop()
    {
        new GameObject("SoundPlayerController").AddComponent<SoundPlayerController>();
        GameObject itemBegin = UILogic.m_pIns.transform.Find(PANEL_NAME.ITEMBEGIN_PANEL.ToString()).gameObject;
        itemBegin.SetActive(false);
        ItemBeginPanelLogic panel = itemBegin.AddComponent<ItemBeginPanelLogic>();
        panel.IBMoreHPInShop = newItemInShop<BeginItemInShop>(itemBegin.transform, ItemType.IBMoreHP, "IBMoreHP");
        panel.IBDashInShop = newItemInShop<BeginItemInShop>(itemBegin.transform, ItemType.IBDash, "IBDash");
        panel.IBPlaneInShop = newItemInShop<BeginItemInShop>(itemBegin.transform, ItemType.IBPlane, "IBPlane");
        foreach (BeginItemInShop item in new[] { panel.IBMoreHPInShop, panel.IBDashInShop, panel.IBPlaneInShop })
        {
            item.transform.Find("bgSprite").gameObject.AddComponent<NGUIButton>();
            // The count's holder, hidden at zero.
            item.SurplusNumber.transform.parent = newChild(item.transform, "SurplusNumberBg", true).transform;
        }
        itemBegin.transform.Find("magicBoxEffect").gameObject.AddComponent<UISprite>();
        itemBegin.SetActive(true);
        panel.BindCurStatisticsInfoShow(GameRunningData.m_pIns.CurrencyInfoMap);
        panel.InitShow();

        MainPanelLogic main = MainPanelLogic.m_pIns;
        main.IPDashInShop = newItemInShop<ItemInMainPanelShop>(main.transform, ItemType.IPDash, "IPDashInShop");
        main.IPShieldInShop = newItemInShop<ItemInMainPanelShop>(main.transform, ItemType.IPShield, "IPShieldInShop");
        main.IPHealHPInShop = newItemInShop<ItemInMainPanelShop>(main.transform, ItemType.IPHealHP, "IPHealHPInShop");
        newChild(main.transform, "PKProgressbar", true).AddComponent<PKProgressbar>().gameObject.AddComponent<UISprite>().gameObject.SetActive(false);
        main.InitShow();

        PowerupsPanelLogic powerups = PowerupsPanelLogic.m_pIns;
        foreach (int type in Singleton<PowerupLogic>.Instance.ItemInfoMap.Keys)
        {
            UpgradeItemInShop row = newItemInShop<UpgradeItemInShop>(powerups.transform, type, "Upgrade" + ItemType.GetNameByType(type));
            foreach (Component currency in row.CurrencyIconLst.ToArray())
            {
                currency.transform.parent = row.CurrencyObj.transform;
            }
            row.ButtonObj.AddComponent<UISprite>();
            powerups.UpgradeItemLst.Add(row);
        }
        powerups.GoldOption.AddComponent<UISprite>();
        powerups.CandyOption.AddComponent<UISprite>();
        powerups.InitShow();
        foreach (Component part in new Component[] { panel, main, powerups })
        {
            showArt(part.transform);
        }
    }

    /// <summary>
    /// An item's shop entry, shown; its icon and price label a currency, in the currencies' order.
    /// </summary>
    private static T newItemInShop<T>(Transform _parent, int _type, string _name) where T : ItemInShopBase
    {
        GameObject obj = newChild(_parent, _name, false);
        T item = obj.AddComponent<T>();
        item.CurItemType = _type;
        item.CurrencyIconLst = new List<UISprite>();
        item.CurrencyValueLst = new List<UILabel>();
        foreach (CURRENCY_TYPE currency in Enum.GetValues(typeof(CURRENCY_TYPE)))
        {
            UISprite icon = newChild(obj.transform, "Icon" + currency, true).AddComponent<UISprite>();
            item.CurrencyIconLst.Add(icon);
            item.CurrencyValueLst.Add(newChild(icon.transform, "Price", true).AddComponent<UILabel>());
        }
        obj.SetActive(true);
        return item;
    }

    /// <summary>
    /// The art the scene would give: each blank sprite shows its object's name.
    /// </summary>
    private static void showArt(Transform _root)
    {
        UISprite sprite = _root.GetComponent<UISprite>();
        if (sprite != null && sprite.spriteName == string.Empty)
        {
            sprite.spriteName = _root.name;
        }
        for (int i = 0; i < _root.childCount; i++)
        {
            showArt(_root.GetChild(i));
        }
    }

    /// <summary>
    /// The lantern shop: its contents (clothes, gift and entity tabs, one row each thing) and its two
    /// tab bars, the second with the entity tab and its count-down; the mail panel it enters.
    /// </summary>
    private void buildLanternShop()
    {
        GameObject panel = newChild(UILogic.m_pIns.transform, PANEL_NAME.LANTERNSHOPPANEL.ToString(), false);
        panel.AddComponent<TweenPosition>();
        LanternShopPanelLogic shop = panel.AddComponent<LanternShopPanelLogic>();
        string[] tabs = Enum.GetNames(typeof(LanTernOptionItems));
        shop.OptionItems = new GameObject[tabs.Length];
        for (int i = 0; i < tabs.Length; i++)
        {
            shop.OptionItems[i] = newChild(panel.transform, tabs[i], true);
        }
        // The bars' cards with their names, shown as a label when up and as a picture when down.
        GameObject[] bars = new GameObject[2];
        UISprite[][] cards = new UISprite[2][];
        GameObject[][] labels = new GameObject[2][], pics = new GameObject[2][];
        for (int b = 0; b < bars.Length; b++)
        {
            bars[b] = newChild(panel.transform, "OptionBar" + b, true);
            cards[b] = new UISprite[tabs.Length];
            labels[b] = new GameObject[tabs.Length];
            pics[b] = new GameObject[tabs.Length];
            for (int i = 0; i < tabs.Length; i++)
            {
                // The first bar has no entity tab.
                cards[b][i] = newChild(bars[b].transform, "Card" + i, b == 1 || i != (int)LanTernOptionItems.Entity).AddComponent<UISprite>();
                cards[b][i].gameObject.AddComponent<NGUIButton>();
                labels[b][i] = newChild(cards[b][i].transform, "Name", true);
                labels[b][i].AddComponent<UILabel>().text = tabs[i];
                pics[b][i] = newChild(cards[b][i].transform, "NamePic", true);
                pics[b][i].AddComponent<UISprite>().spriteName = tabs[i];
            }
        }
        shop.OptionCards = cards[0];
        shop.OptionNamesLabel = labels[0];
        shop.OptionNamesPic = pics[0];
        setSerialized(shop, "option2Cards", cards[1]);
        setSerialized(shop, "option2NamesLabel", labels[1]);
        setSerialized(shop, "option2NamesPic", pics[1]);
        setSerialized(shop, "OptionArr", bars);
        panel.transform.Find("entityDateTxt").parent = bars[1].transform;
        panel.transform.Find("entityTxt").parent = bars[1].transform;

        Transform clothes = panel.transform.Find("clothesGrid");
        clothes.parent = shop.OptionItems[(int)LanTernOptionItems.NewClothes].transform;
        shop.NewSuitIsMakeObj.transform.parent = clothes.parent;
        shop.NewSuitIsMakeObj.AddComponent<UISprite>().spriteName = "NewSuitIsMake";
        shop.SuitItemInLanternShop = new SuitItemInLanternShop[LanternShopInfo.Instance.GetLanternShopClothLst().Count];
        for (int i = 0; i < shop.SuitItemInLanternShop.Length; i++)
        {
            shop.SuitItemInLanternShop[i] = newChild(clothes, "ClothItem" + i, true).AddComponent<SuitItemInLanternShop>();
        }
        Transform gifts = panel.transform.Find("giftGrid");
        gifts.parent = shop.OptionItems[(int)LanTernOptionItems.SpringFestivalGift].transform;
        shop.GiftItemInLanternShop = new GiftInLanternShop[LanternShopInfo.Instance.GetLanternShopGiftLst().Count];
        for (int i = 0; i < shop.GiftItemInLanternShop.Length; i++)
        {
            shop.GiftItemInLanternShop[i] = newChild(gifts, "GiftItem" + i, true).AddComponent<GiftInLanternShop>();
        }
        // Hidden until the entity reply fills them.
        EntityInLanternShop[] entities = new EntityInLanternShop[3];
        for (int i = 0; i < entities.Length; i++)
        {
            entities[i] = newChild(shop.OptionItems[(int)LanTernOptionItems.Entity].transform, "EntityItem" + i, false).AddComponent<EntityInLanternShop>();
        }
        setSerialized(shop, "EntityInLanternShopArr", entities);
        UILogic.m_pIns.RegistPanel(PANEL_NAME.LANTERNSHOPPANEL);

        GameObject mail = newChild(UILogic.m_pIns.transform, PANEL_NAME.MAIL_PANEL.ToString(), true);
        mail.AddComponent<UISprite>().spriteName = PANEL_NAME.MAIL_PANEL.ToString();
        mail.AddComponent<MailPanelLogic>();
        UILogic.m_pIns.RegistPanel(PANEL_NAME.MAIL_PANEL);
    }

    /// <summary>
    /// Whether the lantern shop's entity exchange is on, and its week, from the entity reply.
    /// </summary>
    private void requestEntityShop()
    {
        Singleton<ServerLogic>.Instance.GetEntityInfo((_reply) => EntityDetailInfoManager.Instance.Init(LitJson.JsonMapper.ToObject(_reply.Split('|')[1])),
            (_err) => Debug.LogError("GetEntityInfo failed: " + _err));
    }

    /// <summary>
    /// The level choice panel's box bar, a column a slot, with its need-network hint, and the
    /// open-box panel with its card animation, registered.
    /// </summary>
    private void buildLevelBoxes()
    {
        BoxPanelLogic boxPanel = LevelChoicePanelLogic.m_pIns.BoxPanel = newChild(LevelChoicePanelLogic.m_pIns.transform, "BoxPanel", true).AddComponent<BoxPanelLogic>();
        boxPanel.BoxColumn = new PG.LevelBoxColumnView[BoxInfoManager.LevelBoxRunningInfo.MaxBoxNum];
        for (int i = 0; i < boxPanel.BoxColumn.Length; i++)
        {
            boxPanel.BoxColumn[i] = newChild(boxPanel.transform, "BoxColumn" + i, true).AddComponent<PG.LevelBoxColumnView>();
            boxPanel.BoxColumn[i].CurIndex = (BOX_INDEX_TYPE)i;
        }
        GameObject needNetTip = boxPanel.transform.Find("needNetTip").gameObject;
        needNetTip.AddComponent<UILabel>().text = "Connect to the network to unlock boxes";
        needNetTip.SetActive(false);
        boxPanel.InitShow();
        GameObject openBox = newChild(UILogic.m_pIns.transform, PANEL_NAME.OPENBOX_PANEL.ToString(), true);
        openBox.AddComponent<OpenBoxPanelLogic>();
        newChild(openBox.transform, "CardAnim", true).AddComponent<CardAnimControl>();
        UILogic.m_pIns.RegistPanel(PANEL_NAME.OPENBOX_PANEL);
    }

    /// <summary>
    /// The game opens on the main panel, every other panel hidden.
    /// </summary>
    private void bringInMainPanel()
    {
        UILogic.m_pIns.BringIn(PANEL_NAME.MAIN_PANEL);
        UILogic.m_pIns.ExPanel();
    }
}
