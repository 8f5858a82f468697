/*
 * Drives the character panel's suit preview by clicks. Preview brings in the panel, picks a hero
 * by number and clicks one of its suit buttons. Shows then searches the rendered lines, and Tex
 * reads a model's texture name to see which suit it wears. Most tests run without a server; the PK
 * lottery test maps the game host itself. Dispose clears the host mapping and turns video ads back
 * on, because two tests switch them off.
 */
using System;
using System.Linq;
using Servers;
using UnityEngine;
using Xunit;

/// <summary>The suit preview: access conditions and locks, dressing, the video unlock and "go to get".</summary>
public class SuitPreviewTests : IDisposable
{
    /// <summary>
    /// Shared by the whole class; only the PK lottery test points the game host at it.
    /// </summary>
    static readonly GameServer game = new GameServer(0);

    public void Dispose()
    {
        Environment.SetEnvironmentVariable("GAME_HOSTS", null);
        // The other tests expect video ads on, so that the video unlock counter shows.
        AndroidDevice.VideoRevive = true;
    }

    /// <summary>
    /// True when any rendered line contains the text anywhere, so it matches a path or a value
    /// alike.
    /// </summary>
    static bool Shows(string _text) { return Player.Render().Any(l => l.Contains(_text)); }

    /// <summary>
    /// Name of the main texture on the model's renderer material, which names the suit being worn,
    /// such as BHSon_Suit2.
    /// </summary>
    static string Tex(GameObject _model) { return _model.GetComponent<Renderer>().material.mainTexture.name; }

    static void Preview(int _hero, int _button)
    {
        Boot.Click("UI Root", "BringIn", "CHARACTER_PANEL");
        Boot.Click("SuitCharacterPanel", "SwitchRole", _hero);
        Boot.Click("SuitButton" + _button, "Invoke_ClickSuitBtn");
    }

    static void GoToGet() { Boot.Click("SuitPreviewLogic", "Invoke_GoToGetCloth"); }

    [Fact]
    public void PreviewShowsEachSuitsConditionAndLockAndTheButtonsFollow()
    {
        Boot.Start();
        Preview(4, 2);
        // Hero 4's second suit is won at level 12, costs 30000 gold, and shows as locked and
        // selected. Its third suit shows 500 on SuitAccessUseLantTxt and no condition, and hero 4
        // has no fifth suit button.
        Assert.True(Shows("SuitAccessConditionTxt: 通关第12关获得") && Shows("SuitCandyPriceNum: 30000") && Shows("CurrencyIcon [Icon_Gold]"));
        Assert.True(Shows("SuitButton2/LockSpr") && Shows("SuitButton2/SelectSpr"));
        Boot.Click("SuitButton3", "Invoke_ClickSuitBtn");
        Assert.True(Shows("SuitAccessUseLantTxt: 500") && !Shows("SuitAccessConditionTxt") && !Shows("SuitButton2/SelectSpr"));
        Assert.Null(GameObject.Find("SuitButton5"));
        Preview(1, 4);
        // Hero 1's fourth suit comes from the copper PK lottery and is priced in candy; hero 5 has
        // a fifth suit button.
        Assert.True(Shows("SuitAccessConditionTxt: PK铜券抽奖获得") && Shows("CurrencyIcon [Icon_Candy]"));
        Boot.Click("SuitCharacterPanel", "SwitchRole", 5);
        Assert.NotNull(GameObject.Find("SuitButton5"));
        Assert.Empty(Player.Exceptions);
    }

    [Fact]
    public void DressingPutsAnUnlockedSuitOnTheRunningHeroAndTheStartKeepsIt()
    {
        Boot.Start();
        // Unlocking suit 2 of hero 1 and previewing it dresses the running hero in that suit.
        Singleton<SuitManager>.Instance.UnlockOneSuit(1, CLOTH_INDEX_TYPE.SECOND, false);
        Preview(1, 2);
        Assert.False(Shows("SuitButton2/LockSpr"));
        Assert.Equal("BHSon_Suit2", Tex(RoleRunLogic.m_pIns.ModelLogicObj.CurrentModel));
        Boot.Click("SuitButton3", "Invoke_ClickSuitBtn");
        // A locked suit is tried on only the panel's model, CharacterManager/1; the running hero
        // keeps Suit2, and a restart keeps it too.
        Assert.Equal("BHSon_Suit3", Tex(GameObject.Find("CharacterManager/1")));
        Assert.Equal("BHSon_Suit2", Tex(RoleRunLogic.m_pIns.ModelLogicObj.CurrentModel));
        Boot.Restart();
        Assert.Equal("BHSon_Suit2", Tex(RoleRunLogic.m_pIns.ModelLogicObj.CurrentModel));
    }

    [Fact]
    public void ABoughtHeroRunsAndHisSuitsBuyPopUpSellsOnceAndDressesHimAlone()
    {
        Boot.Start();
        // The gold is added on top of the 1000 held, 120000 in all; the hero costs 60000 and the
        // second click charges nothing, leaving 60000.
        GameRunningData.m_pIns.UpdateGold(119000);
        GameRunningData.m_pIns.UpdateGem(290);
        Preview(2, 4);
        Boot.Click("SuitCharacterPanel", "Invoke_BuyNewRoleEnough");
        Boot.Click("SuitCharacterPanel", "Invoke_BuyNewRoleEnough");
        GameObject father = RoleRunLogic.m_pIns.ModelLogicObj.CurrentModel;
        Assert.Equal(("2(Clone)", 60000), (father.name, GameRunningData.m_pIns.CurrencyInfoMap[CURRENCY_TYPE.GOLD].CurrencyValue));
        GoToGet();
        Boot.Click("SuitCharacterPanel", "Invoke_BuyNewSuitBtn");
        // Buying from the pop-up closes it and dresses the father in suit 4.
        Assert.True(!Shows("BuySuitPop") && Tex(father) == "BHFather_Suit4");
        GoToGet();
        Boot.Click("SuitCharacterPanel", "Invoke_CloseBuySuitPop");
        // After the sale the button opens no pop-up and charges nothing: gems stay at 150.
        Boot.Click("SuitCharacterPanel", "Invoke_BuyNewSuitBtn");
        Assert.False(Shows("BuySuitPop"));
        Assert.Equal(150, GameRunningData.m_pIns.CurrencyInfoMap[CURRENCY_TYPE.GEM].CurrencyValue);
        Boot.Click("SuitCharacterPanel", "SwitchRole", 1);
        // Switching to hero 1 leaves the father's model in suit 4, so only he was dressed.
        Assert.Equal("BHFather_Suit4", Tex(father));
    }

    [Fact]
    public void SuitPopUpGoesWithTheCharacterPanelWhoseButtonsAndRunningHeroShowASuitWonElsewhere()
    {
        Boot.Start();
        GameRunningData.m_pIns.UpdateGold(79000);
        // 79000 gold on top of the 1000 held buys hero 3, and the 300 lanterns pay for the suit in
        // the lantern shop.
        GameRunningData.m_pIns.AcceptReward(ChipType.Lantern, 300);
        Preview(3, 4);
        Boot.Click("SuitCharacterPanel", "Invoke_BuyNewRoleEnough");
        GoToGet();
        Assert.True(Shows("BuySuitPop") && Shows("RoleNameLab: Mother") && Shows("SuitButton3/LockSpr"));
        Boot.Click("UI Root", "BringIn", "LANTERNSHOPPANEL");
        // Bringing in the lantern shop removes the suit pop-up and the whole character panel.
        Assert.True(!Shows("BuySuitPop") && !Shows("RoleNameLab") && GameObject.Find("SuitCharacterPanel") == null);
        Boot.Click("ClothItem0", "Invoke_Exchange");
        // The suit exchanged in the shop goes straight onto the running hero, and the character
        // panel then shows it unlocked.
        Assert.Equal("BHMother_Suit3", Tex(RoleRunLogic.m_pIns.ModelLogicObj.CurrentModel));
        Boot.Click("UI Root", "BringIn", "CHARACTER_PANEL");
        Assert.False(Shows("SuitButton3/LockSpr"));
    }

    [Fact]
    public void VideoUnlockCountsWatchedVideosAndUnlocksAtTheMaximum()
    {
        Boot.Start();
        Preview(2, 4);
        // The counter starts at 0 of 50, with no achieve button.
        Assert.True(Shows("AdvTimesAndMax: 0 / 50"));
        Assert.Null(GameObject.Find("AdvUnlockAchieveBtn"));
        for (int i = 0; i < 50; i++)
        {
            // Each video of kind 3 counts one toward the suit, and a frame runs after each so it
            // is handled before the next.
            Boot.Click("PGIAPManager", "DistributeIncentiveVideoAdv", 3);
            Player.Frame();
        }
        // Clicking the suit again refreshes the counter to 50 of 50 and shows the achieve button.
        Boot.Click("SuitButton4", "Invoke_ClickSuitBtn");
        Assert.True(Shows("AdvTimesAndMax: 50 / 50"));
        Assert.NotNull(GameObject.Find("AdvUnlockAchieveBtn"));
        Boot.Click("SuitPreviewLogic", "Invoke_AdvUnlockAchieve");
        Assert.True(Singleton<SuitManager>.Instance.SuitIsUnlock(2, CLOTH_INDEX_TYPE.FOURTH));
        // Once the suit is unlocked, both the counter and the lock disappear.
        Assert.False(Shows("AdvTimesAndMax") || Shows("SuitButton4/LockSpr"));
        // With video ads off the suit shows how it is got instead.
        AndroidDevice.VideoRevive = false;
        Preview(3, 4);
        Assert.True(Shows("SuitAccessConditionTxt: 女神礼包获得") && !Shows("AdvTimesAndMax"));
    }

    [Fact]
    public void GoToGetALevelIsRefusedPastProgressOrWithoutTheStarAndAsksWhenTheBoxBarIsFull()
    {
        Boot.Start();
        Preview(1, 2);
        // At a fresh start the suit's level lies past the player's progress, so the not-go tip
        // shows.
        GoToGet();
        Assert.True(Shows("LevelNotGoTip(Clone)/ContentLabel"));
        Boot.Click("LevelNotGoTip(Clone)", "Invoke_Close");
        LocalInfoLogic.m_pIns.SetInt("LevelProgress", 2);
        GoToGet();
        // Progress 2 is still refused, because level 2 has no star yet.
        Assert.True(Shows("LevelNotGoTip(Clone)/ContentLabel"));
        Boot.Click("LevelNotGoTip(Clone)", "Invoke_Close");
        LocalInfoLogic.m_pIns.SetInt("LevelStar_2", (int)STAR_TYPE.STAR_1);
        foreach (BOX_INDEX_TYPE slot in System.Enum.GetValues(typeof(BOX_INDEX_TYPE)))
            LocalInfoLogic.m_pIns.SetString("LevelBox_" + slot, "1");
        GoToGet();
        // With a star and a full box bar, the two-button tip asks first and the character panel
        // stays.
        Assert.True(Shows("ContentLabel: 先打开宝箱，再来闯关吧"));
        Assert.Equal(PANEL_NAME.CHARACTER_PANEL, UILogic.m_pIns.CurPanelName);
        Boot.Click("RequestFailEndlessTip(Clone)", "Invoke_Btn2");
        Assert.Equal(PANEL_NAME.LEVELINFO_PANEL, UILogic.m_pIns.CurPanelName);
        // Btn2 goes on to level 3's info regardless, and BringLastPanelIn returns to the character
        // panel.
        Assert.Equal(3, Singleton<LevelRoadConfigManager>.Instance.CurLevelId);
        Boot.Click("UI Root", "BringLastPanelIn");
        Assert.Equal(PANEL_NAME.CHARACTER_PANEL, UILogic.m_pIns.CurPanelName);
        Assert.Empty(Player.Exceptions);
    }

    [Fact]
    public void GoToGetThePKLotteryNeedsTheSeasonAndRegistrationAndOpensTheClothsTicket()
    {
        Boot.Start();
        Preview(1, 4);
        GoToGet();
        // With no server the PK activity is closed, and a tip says so.
        Assert.True(Shows("ContentLabel: PK活动暂未开启"));
        Environment.SetEnvironmentVariable("GAME_HOSTS", "game-api.example=127.0.0.1:" + game.Port);
        // Boot.Start runs again with the host mapped, so the season is fetched.
        Boot.Start();
        Preview(2, 3);
        GoToGet();
        Assert.Equal(PANEL_NAME.PKLOTTERY_PANEL, UILogic.m_pIns.CurPanelName);
        // Hero 2's third suit opens the lottery on the silver ticket.
        Assert.True(Shows("TicketTypeLab: Ag"));
        // An empty saved name leaves the player unregistered, so go-to-get leads to registration
        // first; a random name followed by Invoke_Regist registers the player and goes on to the
        // PK entrance.
        LocalInfoLogic.m_pIns.SetString("UName", string.Empty);
        Boot.Restart();
        Preview(1, 4);
        GoToGet();
        Assert.Equal(PANEL_NAME.REGIST_PANEL, UILogic.m_pIns.CurPanelName);
        Assert.True(Shows("REGIST_PANEL/TitleLab: 加入PK赛"));
        Boot.Click("REGIST_PANEL", "Invoke_RndUserName");
        Boot.Click("REGIST_PANEL", "Invoke_Regist");
        Assert.True(UserAccount.Instance.IsRegisted && UserAccount.Instance.UName.StartsWith("玩家"));
        Assert.Equal(PANEL_NAME.PKENTERANCEPANEL, UILogic.m_pIns.CurPanelName);
    }

    [Fact]
    public void GoToGetOpensTheLanternShopTheVipPanelOrTheHerosSuitOrPackage()
    {
        Boot.Start();
        Preview(3, 3);
        GoToGet();
        // Hero 3's suit 3 leads to the lantern shop, and hero 4's suit 4 leads to the VIP panel.
        Assert.Equal(PANEL_NAME.LANTERNSHOPPANEL, UILogic.m_pIns.CurPanelName);
        Preview(4, 4);
        GoToGet();
        Assert.Equal(PANEL_NAME.VIPSYSTEM_PANEL, UILogic.m_pIns.CurPanelName);
        AndroidDevice.VideoRevive = false;
        Preview(5, 5);
        GoToGet();
        // With videos off and hero 5 locked, his fifth suit leads to the iron face package rather
        // than the suit pop-up.
        Assert.True(Shows("IronFacePackageTip(Clone)") && !Shows("BuySuitPop"));
        GameRunningData.m_pIns.LoadedHeroInfoMap[5].RoleRunningInfoObj.ChangeState(HERO_STATE.ACTIVE);
        Preview(5, 3);
        // Once hero 5 is active, suit 3 is won at level 15 and suit 5 is bought outright, with its
        // go-to-get showing a 200-gem price.
        Assert.True(Shows("SuitAccessConditionTxt: 通关第15关获得"));
        Boot.Click("SuitButton5", "Invoke_ClickSuitBtn");
        Assert.True(Shows("SuitAccessConditionTxt: 直接购买"));
        GoToGet();
        Assert.True(Shows("SuitPriceLab: GEM 200"));
    }
}
