/*
 * Drives the game's pop-up tips through Boot clicks and reads them back from Player.Render, which
 * Screen joins into one searchable string. Each test starts the game itself. Tests that touch the
 * network or the clock first point GAME_HOSTS at the shared static GameServer, and may move its
 * ClockOffset forward to reach later days. PaidClick lets a single click be answered as a
 * completed payment. Dispose puts the hosts variable, the clock offset and the Paid flag back
 * after every test, because xUnit builds a new instance for each test while the server is static
 * and shared by all of them.
 */
using System;
using System.Linq;
using Servers;
using UnityEngine;
using Xunit;

/// <summary>The pop-up packages and tips, opened and closed by clicks from the start.</summary>
public class PopupTests : IDisposable
{
    /// <summary>
    /// One server serves the whole class; tests change only its ClockOffset, and Dispose sets that
    /// back to zero.
    /// </summary>
    static readonly GameServer game = new GameServer(0);

    static void Hosts()
    {
        // Maps the game host name to this server's port on the loopback address; tests that skip
        // this, or clear it as the redeem test does, run with no server to reach.
        Environment.SetEnvironmentVariable("GAME_HOSTS", "game-api.example=127.0.0.1:" + game.Port);
    }

    public void Dispose()
    {
        // Clearing the variable sends the next test back to a run with no server, and a zero
        // offset back to the real date; Paid false keeps later plain clicks unpaid.
        Environment.SetEnvironmentVariable("GAME_HOSTS", null);
        game.ClockOffset = TimeSpan.Zero;
        AndroidDevice.Paid = false;
    }

    /// <summary>
    /// Joins every rendered line so that one Contains can search the whole screen for a path and
    /// its text, such as "Tip(Clone)/ContentLabel: text".
    /// </summary>
    static string Screen() { return string.Join("\n", Player.Render()); }

    /// <summary>
    /// Current amount of one currency; tests read it before and after an action and compare the
    /// difference.
    /// </summary>
    static int Cur(CURRENCY_TYPE _type) { return GameRunningData.m_pIns.CurrencyInfoMap[_type].CurrencyValue; }

    /// <summary>A click answered by billing as paid.</summary>
    static void PaidClick(string _obj, string _method)
    {
        // Paid is raised only around this click and one frame, so the purchase the click starts is
        // handled as paid on that frame, while later clicks are not.
        AndroidDevice.Paid = true;
        Boot.Click(_obj, _method);
        Player.Frame();
        AndroidDevice.Paid = false;
    }

    /// <summary>
    /// Each tuple names the PopPackageLogic method that opens a tip, the tip's prefab name, and the
    /// award text its content label must show; the opener and tip names need not match, as the last
    /// entry shows. Invoke_Close on the tip must take it off the screen before the next tip opens.
    /// </summary>
    [Fact]
    public void PackagesOpenShowWhatTheyHoldAndCloseWithTheirClick()
    {
        Boot.Start();
        foreach (var (open, tip, says) in new[] {
            ("ShowFreePackage", "FreePackageTip", "IPDash x1  IPShield x1"), ("ShowSpecialOfferPackage", "SpecialOffer_Package", "Coin x800"),
            ("ShowOverValuePackage", "OverValuePackageTip", "Coin x8000"), ("ShowSuperPackage", "SuperPackageTip", "Coin x45000"),
            ("ShowIconFacePackage", "IronFacePackageTip", "IronFaceManCloth_SS x1"),
            ("ShowMrRightPackage", "MrRightPackageTip", "BHFatherCloth_S x1"), ("ShowGoddesPackage", "GoddesPackageTip", "MotherCloth_S x1"),
            ("ShowSummerPackage", "SummerPackageTip", "Gem x20  Coin x18888"), ("Invoke_OpenIconFacePackage", "NewYearPackageTip", "SonCloth_B x1") })
        {
            Boot.Click("PopPackageLogic", open);
            Assert.Contains(tip + "(Clone)/ContentLabel: " + says, Screen());
            Boot.Click(tip + "(Clone)", "Invoke_Close");
            Assert.DoesNotContain(tip, Screen());
        }
        // The panda's package is its offer on the character panel's unlock button.
        Boot.Click("UI Root", "BringIn", "CHARACTER_PANEL");
        // Panada is the hero type as it is spelled in the code; selecting that hero first is what
        // makes the unlock button show its package tip.
        Boot.Click("SuitCharacterPanel", "SwitchRole", GameLogicNew.RoleLogicNew.HeroType.Panada);
        Boot.Click("CHARACTER_PANEL", "Invoke_UnlockHero");
        Assert.Contains("PandaPackageTip(Clone)/ContentLabel", Screen());
        Boot.Click("PandaPackageTip(Clone)", "Invoke_Close");
        Assert.DoesNotContain("PandaPackageTip", Screen());
        // None of the opens and closes above may have logged an exception.
        Assert.Empty(Player.Exceptions);
    }

    /// <summary>
    /// Buying the goddess package as paid activates hero 3, so the combined god-and-goddess offer
    /// then shows the Mr Right package and not the goddess one: the offer falls to the package
    /// whose hero is still locked.
    /// </summary>
    [Fact]
    public void GodGoddessOffersThePackageOfTheHeroStillLocked()
    {
        Boot.Start();
        Boot.Click("PopPackageLogic", "ShowGoddesPackage");
        PaidClick("GoddesPackageTip(Clone)", "Invoke_Buy");
        Assert.Equal(HERO_STATE.ACTIVE, GameRunningData.m_pIns.LoadedHeroInfoMap[3].RoleRunningInfoObj.HeroState);
        Boot.Click("PopPackageLogic", "ShowGodGoddesPackage");
        Assert.Contains("MrRightPackageTip(Clone)/ContentLabel", Screen());
        Assert.DoesNotContain("GoddesPackageTip", Screen());
    }

    [Fact]
    public void MonthPackageIsKeptWhenPaidAndItsBuyerClaimsADayAtATimeForSevenDays()
    {
        Hosts();
        Boot.Start();
        int gold = Cur(CURRENCY_TYPE.GOLD), gem = Cur(CURRENCY_TYPE.GEM);
        // An unpaid purchase, even after a frame has run, must not keep the package, so
        // ShowMonthPackageToday shows nothing.
        Boot.Click("PopPackageLogic", "Invoke_BuyMonthPackageBtn");
        Player.Frame();
        Boot.Click("PopPackageLogic", "ShowMonthPackageToday");
        Assert.DoesNotContain("MonthPackageTodayTip", Screen());
        // The paid purchase keeps the package, and day 1's claim tip must appear from it without
        // another click.
        PaidClick("PopPackageLogic", "Invoke_BuyMonthPackageBtn");
        // Day N sets the server clock N-1 days ahead, so day 8 has an offset of 7 days and falls
        // past the seven-day term; there the tip must be absent and the loop stops.
        for (int day = 1; day <= 8; day++)
        {
            if (day > 1)
            {
                game.ClockOffset = TimeSpan.FromDays(day - 1);
                // On day 2 the game stays open over midnight: the claim comes with the date change.
                if (day == 2) ServerTime.RequestServerTime();
                else Boot.Restart();
            }
            // The label carries the day number, so a tip for the wrong day fails this check just
            // as a missing tip does.
            Assert.Equal(day <= 7, Screen().Contains("MonthPackageTodayTip(Clone)/ContentLabel: 第" + day + "天"));
            if (day > 7) break;
            Boot.Click("MonthPackageTodayTip(Clone)", "Invoke_Close");
            // Reopening on the same day shows nothing, because that day's claim is already taken.
            Boot.Click("PopPackageLogic", "ShowMonthPackageToday");
            Assert.DoesNotContain("MonthPackageTodayTip", Screen());
            if (day == 1)
            {
                // Day 1's claim adds 30000 gold and the purchase adds 100 gems; buying again while
                // the package is kept adds no gems and shows no second tip.
                Assert.Equal((gold + 30000, gem + 100), (Cur(CURRENCY_TYPE.GOLD), Cur(CURRENCY_TYPE.GEM)));
                PaidClick("PopPackageLogic", "Invoke_BuyMonthPackageBtn");
                Assert.Equal(gem + 100, Cur(CURRENCY_TYPE.GEM));
                Assert.DoesNotContain("MonthPackageTodayTip", Screen());
            }
        }
        // Seven claims of 30000 each give gold + 210000, so the day-2 sync and each restart
        // granted exactly once.
        Assert.Equal(gold + 7 * 30000, Cur(CURRENCY_TYPE.GOLD));
    }

    /// <summary>
    /// The exchange offered is GEM 200 for GOLD 98000; with no gems, Invoke_Exchange shows the gems
    /// needed and leaves gold at the 1000 held at start.
    /// </summary>
    [Fact]
    public void NeedMoreCoinOffersTheExchangeWhichRefusesWithoutGemsThenMovesGemsToGold()
    {
        Boot.Start();
        Boot.Click("UnLockCharacterWin", "OnEnter", 2);
        Boot.Click("UnLockCharacterWin", "Invoke_IAPBuy");
        Assert.Contains("NeedMoreCoinCandyTip(Clone)/ExchangeLabel: GEM 200 → GOLD 98000", Screen());
        Boot.Click("NeedMoreCoinCandyTip(Clone)", "Invoke_Exchange");
        Assert.Contains("NeedMoreCoinCandyTip(Clone)/ContentLabel: 需要 GEM 200", Screen());
        Assert.Equal(1000, Cur(CURRENCY_TYPE.GOLD));
        // The gems bought from the refusal finish the exchange the coins asked for.
        PaidClick("NeedMoreCoinCandyTip(Clone)", "Invoke_Buy");
        // The 1000 held plus the 98000 exchanged gives 99000, showing that the paid gem purchase
        // went straight on into the exchange.
        Assert.Equal(99000, Cur(CURRENCY_TYPE.GOLD));
        Assert.Contains("ExchangeCoinSuccessTip(Clone)/ContentLabel: GOLD +98000", Screen());
    }

    /// <summary>
    /// The boundaries work as follows. A cost up to 10000 is tier 0 (30 gems, 10000 coins), 10001
    /// to 25000 is tier 1 (60, 25000), 25001 to 55000 is tier 2 (120, 55000), and anything higher
    /// is tier 3 (200, 98000). A negative cost falls to tier 0, and int.MaxValue to tier 3.
    /// </summary>
    [Fact]
    public void ExchangeTiersAgreeOnGemsCoinsAndIndexAtEveryBoundary()
    {
        Boot.Start();
        PopPackageLogic pop = PopPackageLogic.m_pIns;
        foreach (var (cost, gems, coins, index) in new[] { (-5, 30, 10000, 0), (10000, 30, 10000, 0), (10001, 60, 25000, 1),
            (25000, 60, 25000, 1), (25001, 120, 55000, 2), (55000, 120, 55000, 2), (55001, 200, 98000, 3), (int.MaxValue, 200, 98000, 3) })
        {
            Assert.Equal(gems, pop.GetNeedGems(cost));
            // ExchangeIndex is read after GetNeedGems, so the gem lookup must leave the chosen
            // tier stored there.
            Assert.Equal(index, pop.ExchangeIndex);
            Assert.Equal(coins, pop.GetExchangeCoins(cost));
            Assert.Equal(index, pop.ComputeIndexByCoinsNeed(cost));
            // GemsMap holds the same tiers, with gems in slot 0 and coins in slot 1, so the
            // computed values and the table must agree.
            CurrencyTypeValuePair[] exchange = Singleton<GameRunningInfo>.Instance.GemsMap[index];
            Assert.Equal((gems, coins), (exchange[0].CurrencyValue, exchange[1].CurrencyValue));
        }
    }

    /// <summary>
    /// A paid coin purchase shows the purchase-success title. A watched video from the
    /// need-more-coin tip reuses the same SuccessPayTip with another title and GOLD +1000.
    /// </summary>
    [Fact]
    public void SuccessBuyAndVideoRewardTipsShowWhatCameAndClose()
    {
        Hosts();
        Boot.Start();
        PaidClick("PayManager", "Invoke_BuyCoin1");
        Assert.Contains("SuccessPayTip(Clone)/TitleLabel: 购买成功", Screen());
        Boot.Click("SuccessPayTip(Clone)", "Invoke_Close");
        Assert.DoesNotContain("SuccessPayTip", Screen());
        Boot.Click("UnLockCharacterWin", "OnEnter", 2);
        Boot.Click("UnLockCharacterWin", "Invoke_IAPBuy");
        Boot.Click("NeedMoreCoinCandyTip(Clone)", "Invoke_Video");
        // A frame runs before the check, so the reward handled on that frame is already on screen.
        Player.Frame();
        Assert.Contains("SuccessPayTip(Clone)/TitleLabel: 视频奖励", Screen());
        Assert.Contains("SuccessPayTip(Clone)/ContentLabel: GOLD +1000", Screen());
    }

    [Fact]
    public void MaxLevelTipNamesTheHeroAndCloses()
    {
        Boot.Start();
        Boot.Click("PopPackageLogic", "ShowMaxLevel");
        // At a fresh start the label names Son.
        Assert.Contains("MaxLevelTip(Clone)/ContentLabel: Son 已满级", Screen());
        Boot.Click("MaxLevelTip(Clone)", "Invoke_Close");
        Assert.DoesNotContain("MaxLevelTip", Screen());
    }

    [Fact]
    public void RequestFailedAndFailTipsShowTheirTextAndButtonsDoTheirPart()
    {
        Boot.Start();
        Boot.Click("PopPackageLogic", "ShowRequestFailTip");
        Assert.Contains("RequestFailTip(Clone)/ContentLabel: 网络连接失败", Screen());
        Boot.Click("RequestFailTip(Clone)", "Invoke_Close");
        // ShowRequestFail shows whatever text it is given, here busy, in a different tip from the
        // fixed text of ShowRequestFailTip.
        Boot.Click("PopPackageLogic", "ShowRequestFail", "busy");
        Assert.Contains("RequestFailNewTip(Clone)/ContentLabel: busy", Screen());
        Boot.Click("RequestFailNewTip(Clone)", "Invoke_Close");
        // Both fail tips must be gone: no rendered line may still contain Fail.
        Assert.DoesNotContain("Fail", Screen());
        // The full box bar's two-button tip: the first button goes to open the boxes.
        LocalInfoLogic.m_pIns.SetInt("LevelProgress", 3);
        foreach (BOX_INDEX_TYPE slot in System.Enum.GetValues(typeof(BOX_INDEX_TYPE)))
            LocalInfoLogic.m_pIns.SetString("LevelBox_" + slot, "1");
        Boot.Click("UI Root", "BringIn", "CHARACTER_PANEL");
        Boot.Click("SuitButton2", "Invoke_ClickSuitBtn");
        Boot.Click("SuitPreviewLogic", "Invoke_GoToGetCloth");
        Assert.Contains("RequestFailEndlessTip(Clone)/Btn1Label: 去开宝箱", Screen());
        Boot.Click("RequestFailEndlessTip(Clone)", "Invoke_Btn1");
        // Btn1 leads to the level choice panel and closes the tip; Btn2 is checked in the suit
        // preview tests.
        Assert.Equal(PANEL_NAME.CHOICELEVEL_PANEL, UILogic.m_pIns.CurPanelName);
        Assert.DoesNotContain("RequestFailEndlessTip", Screen());
    }

    [Fact]
    public void RedeemCodeTypedInTheTipIsGrantedOnceAndARefusedCodeOrANetFailureSaySo()
    {
        Hosts();
        Boot.Start();
        // Opens the redeem tip, types the code into the CDK input and confirms it, following the
        // same path a player takes.
        void Redeem(string _code)
        {
            Boot.Click("PopPackageLogic", "Invoke_OpenRedeemPanel");
            Boot.Click("CDK", "Insert", _code);
            Boot.Click("RedeemGiftTip(Clone)", "Invoke_Confirm");
        }
        int gold = Cur(CURRENCY_TYPE.GOLD), gems = Cur(CURRENCY_TYPE.GEM);
        // A first valid code grants 1000 coins and 20 gems and lists both.
        Redeem("RUNNER2026");
        Assert.Contains("RedeemGiftSuccessTip(Clone)/AwardLabel: Coin x1000  Gem x20", Screen());
        Assert.Equal((gold + 1000, gems + 20), (Cur(CURRENCY_TYPE.GOLD), Cur(CURRENCY_TYPE.GEM)));
        Boot.Click("RedeemGiftSuccessTip(Clone)", "Invoke_Close");
        // A code that has already been used and an unknown code both get the refusal tip.
        foreach (string code in new[] { "RUNNER2026", "NOPE" })
        {
            Redeem(code);
            Assert.Contains("RedeemGiftFailedTip(Clone)/ContentLabel", Screen());
            Boot.Click("RedeemGiftFailedTip(Clone)", "Invoke_Close");
        }
        // Clearing the hosts partway through the test cuts off the server, so the next code fails
        // on the network and gets its own tip.
        Environment.SetEnvironmentVariable("GAME_HOSTS", null);
        Redeem("LANTERN");
        Assert.Contains("RedeemGiftNetFailedTip(Clone)/ContentLabel", Screen());
        Boot.Click("RedeemGiftNetFailedTip(Clone)", "Invoke_Close");
        Assert.DoesNotContain("Redeem", Screen());
        // Gold is still only 1000 up from the first grant: the refusals and the network failure
        // granted nothing.
        Assert.Equal(gold + 1000, Cur(CURRENCY_TYPE.GOLD));
    }

    [Fact]
    public void GiftAwardTipAppliesAnAwardMessageByIdOrName()
    {
        Boot.Start();
        // An award message is a list of currency and amount pairs separated by colons and
        // semicolons. The currency may be given by id (here 0 is Coin and 1 is Gem) or by name,
        // and a trailing semicolon is accepted. Both forms must grant and list Coin 100 and Gem 5.
        foreach (string message in new[] { "0:100;1:5;", "Coin:100;Gem:5" })
        {
            int gold = Cur(CURRENCY_TYPE.GOLD), gems = Cur(CURRENCY_TYPE.GEM);
            Boot.Click("PopPackageLogic", "OnRedeemGiftSuccess", message);
            Assert.Contains("RedeemGiftSuccessTip(Clone)/AwardLabel: Coin x100  Gem x5", Screen());
            Assert.Equal((gold + 100, gems + 5), (Cur(CURRENCY_TYPE.GOLD), Cur(CURRENCY_TYPE.GEM)));
            Boot.Click("RedeemGiftSuccessTip(Clone)", "Invoke_Close");
        }
        Assert.Empty(Player.Exceptions);
    }

    [Fact]
    public void VipTipUpgradeAndTheDailyAwardGrantedOnceADay()
    {
        Hosts();
        Boot.Start();
        // The tip opens at VIP level 0; a paid buy raises the level to 1 and shows the upgrade tip
        // with the gold VIP icon.
        Boot.Click("PopPackageLogic", "ShowCurVipTipInfo", 0);
        Assert.Contains("VipTip(Clone)/ContentLabel: VIP0", Screen());
        PaidClick("VipTip(Clone)", "Invoke_Buy");
        Assert.Equal(1, Singleton<VipRunningData>.Instance.CurVipLevel);
        Assert.Contains("VipUpgradeSuccessTip(Clone)/VipIcon [Icon_Gold Vip]", Screen());
        // Gems are read before the upgrade tip closes, because closing it is what brings up the
        // daily award.
        int gems = Cur(CURRENCY_TYPE.GEM);
        Boot.Click("VipUpgradeSuccessTip(Clone)", "Invoke_Close");
        Assert.Contains("VipDailyGetAwardTip(Clone)/ContentLabel: Gem x10  Coin x2000", Screen());
        Boot.Click("VipDailyGetAwardTip(Clone)", "Invoke_Close");
        // Asking again on the same day grants nothing more: gems stay 10 up and no tip shows.
        Boot.Click("PopPackageLogic", "ShowDailyGetAwardPanel");
        Assert.Equal(gems + 10, Cur(CURRENCY_TYPE.GEM));
        Assert.DoesNotContain("VipDailyGetAwardTip", Screen());
        // The next day comes while the game runs: that day's award is granted.
        game.ClockOffset = TimeSpan.FromDays(1);
        ServerTime.RequestServerTime();
        Assert.Contains("VipDailyGetAwardTip(Clone)/ContentLabel: Gem x10  Coin x2000", Screen());
        // The second day's award adds 10 more gems, 20 in all.
        Assert.Equal(gems + 20, Cur(CURRENCY_TYPE.GEM));
    }

    [Fact]
    public void RequestCacheAnimShowsWhileARequestRuns()
    {
        Boot.Start();
        // true shows the loading animation, and false removes it.
        Boot.Click("PopPackageLogic", "ShowRequestCacheAnim", true);
        Assert.Contains("RequestCacheAnim(Clone)/ContentLabel: 加载中...", Screen());
        Boot.Click("PopPackageLogic", "ShowRequestCacheAnim", false);
        Assert.DoesNotContain("RequestCacheAnim", Screen());
    }

    [Fact]
    public void LimitActivityIntroIsRefusedWhileTheActivityIsClosed()
    {
        Boot.Start();
        // With no server the activity counts as closed and the intro is not shown; after mapping
        // the hosts and restarting, it opens with its reward label.
        Boot.Click("PopPackageLogic", "Invoke_OpenLimitActivityIntro");
        Assert.DoesNotContain("LimitActivityTip", Screen());
        Hosts();
        Boot.Restart();
        Boot.Click("PopPackageLogic", "Invoke_OpenLimitActivityIntro");
        Assert.Contains("LimitActivityTip(Clone)/FlashLabel: 限时奖励 1", Screen());
    }
}
