/*
 * Drives the game through Boot's start, restart and clicks, then checks currency, video counters,
 * rendered lines and device calls. Each test begins with Boot.Start, so saved values start empty.
 * The GameServer is static and outlives every test, but only a test that sets GAME_HOSTS lets
 * requests reach it. deviceCalls counts device calls by capturing standard output around an
 * action. Dispose puts back the shared host map, server clock, device settings and tutorial flag.
 */
using System;
using System.IO;
using System.Text.RegularExpressions;
using GameLogicNew.ItemLogic;
using Servers;
using UnityEngine;
using Xunit;

/// <summary>Incentive videos and their rewards and daily counts; interstitial, banner and video ads.</summary>
public class AdTests : IDisposable
{
    /// <summary>
    /// The field is static, so one server serves the whole class; a test reaches it only by naming
    /// its Port in GAME_HOSTS, since WWW refuses hosts that variable does not map.
    /// </summary>
    static readonly GameServer game = new GameServer(0);

    /// <summary>
    /// xUnit disposes each test's instance after that test, pass or fail. The next test therefore
    /// sees no host map, no clock shift, no missing device methods, video revive on and the
    /// tutorial off.
    /// </summary>
    public void Dispose()
    {
        Environment.SetEnvironmentVariable("GAME_HOSTS", null);
        game.ClockOffset = TimeSpan.Zero;
        AndroidDevice.Missing.Clear();
        AndroidDevice.VideoRevive = true;
        Singleton<TutorialControl>.Instance.IsTutorialEnable = false;
    }

    static int gold { get { return GameRunningData.m_pIns.CurrencyInfoMap[CURRENCY_TYPE.GOLD].CurrencyValue; } }

    static void video(string _id) { Boot.Click("PopPackageLogic", "Invoke_GetMoreCoinCandyAdv", _id); }

    /// <summary>How often the device was asked for _method while _act ran.</summary>
    static int deviceCalls(string _method, Action _act)
    {
        TextWriter was = Console.Out;
        StringWriter log = new StringWriter();
        // Output written while _act runs goes into log; the finally restores the old writer even
        // when _act throws.
        Console.SetOut(log);
        try { _act(); } finally { Console.SetOut(was); }
        // _method enters the pattern unescaped, so a caller may pass Show\w*; the Device: prefix
        // and the escaped parenthesis stop ShowVideoAdv from also counting ShowIncentiveVideoAdv.
        return Regex.Matches(log.ToString(), "Device: " + _method + "\\(").Count;
    }

    [Fact]
    public void FreeGoldAndGemVideosGrantAndCountUpToTheDailyMaxUntilANewServerDay()
    {
        Environment.SetEnvironmentVariable("GAME_HOSTS", "game-api.example=127.0.0.1:" + game.Port);
        Boot.Start();
        int gold0 = gold;
        video("AdvGem5");
        Assert.Contains("UI Root/PopPackageRootTrans/SuccessPayTip(Clone)/ContentLabel: GEM +5", Player.Render());
        Assert.Matches("InitPanel/CountDownLab2: 0[12]:[0-5][0-9]", string.Join("\n", Player.Render()));
        // Eleven gold videos, but only ten pay 1000 each, so gold rises by 10000; the counter's 11
        // matches the gem video plus the ten that paid.
        for (int i = 0; i < 11; i++)
            video("AdvGold1000");
        Assert.Equal(gold0 + 10000, gold);
        Assert.Equal("0 / 10", PGIAPManager.sharedInstance.GetAdvTimeAndMax(IncentiveVideoAdvId.AdvGold1000));
        Assert.Equal(string.Empty, InitPanelLogic.m_pIns.CountDownLab1.text);
        Assert.Equal(11, PGIAPManager.sharedInstance.AllVideoAdvSuccessTime);

        // Restart keeps the saved counts and the server day is unchanged, so one more gold video
        // pays nothing.
        Boot.Restart();
        video("AdvGold1000");
        Assert.Equal(gold0 + 10000, gold);
        // A day's shift of the server clock plus a restart starts a new day: counts return to 0
        // and the next video pays again, giving gold0 + 11000.
        game.ClockOffset = TimeSpan.FromDays(1);
        Boot.Restart();
        Assert.Equal(0, PGIAPManager.sharedInstance.GetAdvTime(IncentiveVideoAdvId.AdvGem5));
        video("AdvGold1000");
        Assert.Equal(gold0 + 11000, gold);
        Assert.Empty(Player.Exceptions);
    }

    [Fact]
    public void OtherVideoIdsGrantTheirRewards()
    {
        Boot.Start();
        Boot.Click("UI Root", "BringIn", "ITEMBEGIN_PANEL");
        Boot.Click("LevelBeginItem_EX_HP", "Invoke_ClickThisItem");
        Assert.Equal(1, LevelIBItemManager.Instance.GetItemSurplusNumber(LEVEL_IB_ITEM.EX_HP));
        Assert.True(LevelBeginItem.instance_hp.UseThisItem);

        // The first revive of the day is free; the next one plays a video and is counted.
        RoleRunLogic.m_pIns.CurHP = 0;
        Boot.Click("PayManager", "Invoke_BuyRevive");
        // HP is zeroed again so the second revive has something to restore; it ends at ReviveHP.
        RoleRunLogic.m_pIns.CurHP = 0;
        Assert.Equal(1, deviceCalls("ShowIncentiveVideoAdv", () => Boot.Click("PayManager", "Invoke_BuyRevive")));
        Assert.Equal(MainPanelLogic.ReviveHP, RoleRunLogic.m_pIns.CurHP);
        Assert.Equal(1, GamePlayerPrefsData.Instance.VideoReviveTimes);

        int gold0 = gold;
        // These ids go straight to the reward handler with no video; the success total of 6 also
        // counts the videos earlier in this test.
        foreach (int id in new[] { 6, 10, 16, 17 })
            Boot.Click("PGIAPManager", "DistributeIncentiveVideoAdv", id);
        Assert.Equal(MainPanelLogic.ReviveHP + 1, RoleRunLogic.m_pIns.CurHP);
        Assert.Equal(1, ItemClassManager.m_pIns.GetItemSurplusNumber(ItemType.IBPlane));
        Assert.Equal(1, QuestionPanelLogic.m_pIns.AnswerTimes);
        Assert.Equal(gold0 + DailyBoxAdv.instance.AwardGold, gold);
        Assert.Equal(6, PGIAPManager.sharedInstance.AllVideoAdvSuccessTime);
        Assert.Empty(Player.Exceptions);
    }

    [Fact]
    public void VideoAnswersOtherThanSuccessGrantNothing()
    {
        Boot.Start();
        // A device without the video SDK: the answers come from the host.
        AndroidDevice.Missing.Add("ShowIncentiveVideoAdv");
        // Neither a FAILED answer nor a StartVideoAdv answer gives plane stock or moves off
        // MAIN_PANEL.
        Boot.Click("PGIAPManager", "DistributeIncentiveVideoAdv", 10);
        Boot.Click("PGIAPManager", "SMSInVideoAdvResult", "FAILED");
        Boot.Click("PGIAPManager", "SMSInVideoAdvResult", "StartVideoAdv");
        Assert.Equal(0, ItemClassManager.m_pIns.GetItemSurplusNumber(ItemType.IBPlane));
        Assert.Equal(PANEL_NAME.MAIN_PANEL, UILogic.m_pIns.CurPanelName);
        // Id 9 leaves the run, for the lottery, as soon as its video starts.
        Boot.Click("PGIAPManager", "DistributeIncentiveVideoAdv", 9);
        Boot.Click("PGIAPManager", "SMSInVideoAdvResult", "StartVideoAdv");
        Assert.NotNull(GameObject.Find("LOTTERY_PANEL"));
        Assert.Equal(0, PGIAPManager.sharedInstance.AllVideoAdvSuccessTime);
        Assert.Empty(Player.Exceptions);
    }

    [Fact]
    public void WithoutAServerDayGoldIsRefusedButInTheTutorialRewardsComeWithoutAVideoOrAds()
    {
        Boot.Start();
        int gold0 = gold;
        ADStrategy ad = Singleton<ADStrategy>.Instance;
        // With no GAME_HOSTS the server-day request fails, so the game neither asks the device for
        // the video nor pays gold.
        Assert.Equal(0, deviceCalls("ShowIncentiveVideoAdv", () => video("AdvGold1000")));
        Assert.Equal(gold0, gold);
        Singleton<TutorialControl>.Instance.IsTutorialEnable = true;
        // Show\w* matches any device call starting with Show; in the tutorial none is made, yet
        // the gold video still pays 1000.
        Assert.Equal(0, deviceCalls("Show\\w*", () =>
        {
            video("AdvGold1000");
            ad.Invoke_ShowChaping(100);
            ad.Invoke_ShowBanner();
            ad.Invoke_ShowVideoAdv();
        }));
        Assert.Equal(gold0 + 1000, gold);
    }

    [Fact]
    public void InterstitialsShowOnEveryThirdTapAndByChance()
    {
        Boot.Start();
        GameUIController run = GameUIController.m_pIns;
        // A chance of 0 leaves only the every-third-tap rule; a Hengping chance of 100 makes the
        // pause ad certain.
        run.ChapingAdPro = 0;
        run.HengpingAdPro = 100;
        // Seven starts: the third and the sixth give the two interstitials.
        Assert.Equal(2, deviceCalls("ShowChapingAdv", () =>
        {
            for (int i = 0; i < 7; i++)
            {
                Boot.Click("UI Root", "BringIn", "ITEMBEGIN_PANEL");
                Boot.Click("ITEMBEGIN_PANEL", "Invoke_StartGame");
                Boot.Click("MAIN_PANEL", "Invoke_Return");
            }
        }));
        Assert.Equal(1, deviceCalls("ShowChapingAdv", () => { for (int i = 0; i < 3; i++) Boot.Click("GameUIController", "_invoke_PauseGame"); }));
        Assert.Equal(1, deviceCalls("ShowHengpingAd", () => Boot.Click("GameUIController", "_invoke_PauseGame")));
        Assert.Equal(1, deviceCalls("DisHengpingAd", () => Boot.Click("GameUIController", "_invoke_ResumeGame")));
        run.ChapingAdPro = 30;
        // The seed makes the draws repeat between runs; 40 to 80 brackets 60, which is 30 percent
        // of 200 starts.
        UnityEngine.Random.InitState(9);
        Assert.InRange(deviceCalls("ShowChapingAdv", () => { for (int i = 0; i < 200; i++) run._invoke_StartGame(); }), 40, 80);
        // The tutorial blocks interstitials even at a 100 percent chance.
        Singleton<TutorialControl>.Instance.IsTutorialEnable = true;
        run.ChapingAdPro = 100;
        Assert.Equal(0, deviceCalls("ShowChapingAdv", () => Boot.Click("GameUIController", "_invoke_StartGame")));
    }

    [Fact]
    public void BannerAndVideoAdsGoToTheDevice()
    {
        Boot.Start();
        ADStrategy ad = Singleton<ADStrategy>.Instance;
        Assert.Equal(1, deviceCalls("ShowBanner", () => PopPackageLogic.m_pIns.ShowCurVipTipInfo(default(VipBuffType), true)));
        ad.isShowBannerAdv = false;
        // With the flag cleared, two banner requests reach the device only once.
        Assert.Equal(1, deviceCalls("ShowBanner", () => { ad.Invoke_ShowBanner(); ad.Invoke_ShowBanner(); }));
        Assert.Equal(1, deviceCalls("ShowVideoAdv", ad.Invoke_ShowVideoAdv));
        Assert.Equal(1, deviceCalls("closeBannerAdv", ad.closeBannerAdv));
    }

    [Fact]
    public void UIVersionAndVideoReviveAnswerTheDeviceOrTheirDefaults()
    {
        Boot.Start();
        AndroidDevice.VideoRevive = false;
        Boot.Click("UI Root", "BringIn", "ITEMBEGIN_PANEL");
        Assert.Contains("UI Root/ITEMBEGIN_PANEL/LevelBeginItem_EX_HP/addObj [Pic_Add]", Player.Render());
        Assert.Equal(AndroidDevice.UIVersion, Singleton<ADStrategy>.Instance.getUIVersion());
        // Once the device lacks both methods, the game falls back to true and 1.0.
        AndroidDevice.Missing.UnionWith(new[] { "isVideoRevive", "getUIVersion" });
        Assert.True(Singleton<ADStrategy>.Instance.isVideoRevive());
        Assert.Equal("1.0", Singleton<ADStrategy>.Instance.getUIVersion());
    }
}
