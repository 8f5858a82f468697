/*
 * Checks the game's server calls, account, server time, PK tickets and analytics against the
 * in-process GameServer and CollectServer. Hosts maps both host names to these servers. Tests that
 * skip Hosts run with no server and take the failure paths. Dispose clears the mapping and the
 * game clock offset after each test. CollectServer.Records holds each received record as a map of
 * fields, which tests read to check what a call sent.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Servers;
using TalkingData;
using UnityEngine;
using Xunit;

/// <summary>The server calls, account, server time, PK tickets and analytics, with the server stand-ins in-process.</summary>
public class ServerTests : IDisposable
{
    static readonly GameServer game = new GameServer(0);
    static readonly CollectServer collect = new CollectServer(0);

    static void Hosts()
    {
        // Both host names go in one comma-separated list, each written as name=address:port.
        Environment.SetEnvironmentVariable("GAME_HOSTS", "game-api.example=127.0.0.1:" + game.Port + ",collect.example=127.0.0.1:" + collect.Port);
    }

    public void Dispose()
    {
        Environment.SetEnvironmentVariable("GAME_HOSTS", null);
        game.ClockOffset = TimeSpan.Zero;
    }

    [Fact]
    public void StartFetchesSeasonsPKInfoAndActivityCentre()
    {
        Hosts();
        Boot.Start();
        Assert.Empty(Player.Exceptions);
        // Season ids, the silver wheel's daily limit, the PK activity, the single activity-centre
        // entry and the lantern page URL all come from the server's answers at start.
        Assert.Equal(2, Singleton<ClientRankLogic>.Instance.CurSeasonInfo.ID);
        Assert.Equal(3, Singleton<FunnyRankLogic>.Instance.CurSeasonInfo.ID);
        Assert.Equal(2, Singleton<PKLotteryManager>.Instance.WheelMap[TICKET_TYPE.Ag].MaxLotteryCountDaily);
        Assert.True(Singleton<PKActivityManager>.Instance.IsActive());
        Assert.Equal(4, Singleton<ActivityItemManager>.Instance.ActivityLst.Single().ID);
        Assert.Equal("http://game-api.example/lantern.html", Singleton<LanternLogic>.Instance.LanternActivityUrl);
        // A device whose region counts years in another calendar reads the server's date the same,
        // and dates its records in the common one.
        Boot.RestartIn("th-TH", () => Singleton<CollectManager>.Instance.OnSelfItem("48", "th-TH"));
        Assert.True(Singleton<PKActivityManager>.Instance.IsActive());
        // The latest record's time must start with the common calendar's year followed by a dash.
        Assert.StartsWith(DateTime.Now.Year + "-", collect.Records.Last()["time"]);
    }

    [Fact]
    public void ServerTimeSyncsAndANewDayRefreshesSpinsLeft()
    {
        Hosts();
        Boot.Start();
        // With the server reached, the time tick is on; without it the tick stays off, as the last
        // test checks.
        Assert.True(Singleton<ServerTimeManager>.Instance.TickEnable);
        // There are three copper spins a day. One spent spin survives a restart, leaving 2, and
        // moving the server a day ahead refreshes the count to 3.
        Assert.Equal(3, Singleton<PKLotteryManager>.Instance.GetPKLotteryRemainNumber(TICKET_TYPE.Cu));
        Singleton<PKLotteryManager>.Instance.PKLotteryOnce(TICKET_TYPE.Cu);
        Boot.Restart();
        Assert.Equal(2, Singleton<PKLotteryManager>.Instance.GetPKLotteryRemainNumber(TICKET_TYPE.Cu));
        game.ClockOffset = TimeSpan.FromDays(1);
        Boot.Restart();
        Assert.Equal(3, Singleton<PKLotteryManager>.Instance.GetPKLotteryRemainNumber(TICKET_TYPE.Cu));
        // The game stays open over the server's midnight: the new day's spins come once, not again
        // with a sync later that day.
        game.ClockOffset = DateTime.Today.AddDays(2).AddSeconds(-1) - DateTime.Now;
        Boot.Restart();
        Singleton<PKLotteryManager>.Instance.PKLotteryOnce(TICKET_TYPE.Cu);
        // Two real seconds carry the server clock past midnight, and running one game second lets
        // the tick see the new day and refresh the count to 3.
        System.Threading.Thread.Sleep(2000);
        Player.Run(1f);
        Assert.Equal(3, Singleton<PKLotteryManager>.Instance.GetPKLotteryRemainNumber(TICKET_TYPE.Cu));
        Singleton<PKLotteryManager>.Instance.PKLotteryOnce(TICKET_TYPE.Cu);
        // A spin followed by a later sync on the same day leaves 2, so the refresh happened only
        // once.
        ServerTime.RequestServerTime();
        Assert.Equal(2, Singleton<PKLotteryManager>.Instance.GetPKLotteryRemainNumber(TICKET_TYPE.Cu));
    }

    [Fact]
    public void RankAndPKEntrancePanelsShowTheSeasonAsTheyComeInOrAsAPopUpOverThemCloses()
    {
        Hosts();
        Boot.Start();
        SeasonInfo pk = Singleton<PKActivityManager>.Instance.CurSeasonInfo;
        // Season dates are written as month-day, and the panel line must end with begin ~ end.
        string dates = "PKSeasonLab: " + pk.BeginTime.ToString("MM-dd") + " ~ " + pk.EndTime.ToString("MM-dd");
        Boot.Click("UI Root", "BringIn", "PKENTERANCEPANEL");
        Assert.Contains(Player.Render(), l => l.EndsWith(dates));
        Boot.Click("UI Root", "BringIn", "RANKDETAIL_PANEL");
        // While the season runs, the rank detail panel shows its enter button and not the not-open
        // tip.
        Assert.True(GameObject.Find("EnterBtn") != null && GameObject.Find("NotOpenTip") == null);
        Boot.Click("PopPackageLogic", "ShowIconFacePackage");
        Boot.Click("UI Root", "BringIn", "PKENTERANCEPANEL");
        // With a package tip over it, the PK panel does not show the season label; closing the tip
        // brings the label back.
        Assert.Null(GameObject.Find("PKSeasonLab"));
        Boot.Click("IronFacePackageTip(Clone)", "Invoke_Close");
        Assert.Contains(Player.Render(), l => l.EndsWith(dates));
    }

    [Fact]
    public void TicketsAreGainedAndSpentAndSurviveARestart()
    {
        Hosts();
        Boot.Start();
        PKLotteryManager pk = Singleton<PKLotteryManager>.Instance;
        Boot.Click("UI Root", "BringIn", "PKLOTTERY_PANEL");
        Boot.Click("PKLOTTERY_PANEL", "Invoke_SwitchAuLottery");
        Boot.Click("PKLOTTERY_PANEL", "Invoke_Lottery");
        // With no gold tickets the spin grants nothing, but it still sends a SELF_ITEM record with
        // id 48.
        Assert.Equal(0, pk.GetPKLotteryNumber(TICKET_TYPE.Au));
        Assert.Equal("48", collect.Records.Last(r => r["opc"] == "SELF_ITEM")["id"]);
        pk.GetAndSave(TICKET_TYPE.Au);
        Boot.Click("PKLOTTERY_PANEL", "Invoke_Lottery");
        // With one gold ticket the spin is refused with -2 and the ticket is kept.
        Assert.Equal(-2, pk.CanPKLotteryOnce(TICKET_TYPE.Au));
        Assert.Equal(1, pk.GetPKLotteryNumber(TICKET_TYPE.Au));
        Boot.Click("PKLOTTERY_PANEL", "Invoke_SwitchAgLottery");
        Boot.Click("PKLOTTERY_PANEL", "Invoke_Lottery");
        Boot.Click("PKLOTTERY_PANEL", "Invoke_Lottery");
        // Two silver spins end at -1 with the no-ticket label, and switching to copper clears that
        // label.
        Assert.Equal(-1, pk.CanPKLotteryOnce(TICKET_TYPE.Ag));
        Assert.Contains(Player.Render(), l => l.EndsWith("StateLab: 没有奖券"));
        Boot.Click("PKLOTTERY_PANEL", "Invoke_SwitchCuLottery");
        Assert.DoesNotContain(Player.Render(), l => l.EndsWith("StateLab: 没有奖券"));
        // Two silver tickets added by name are saved: after a restart there are 2 and
        // CanPKLotteryOnce gives 1, while gold still gives -2.
        pk.GetAndSave("Ag", 2);
        Boot.Restart();
        pk = Singleton<PKLotteryManager>.Instance;
        Assert.Equal(2, pk.GetPKLotteryNumber(TICKET_TYPE.Ag));
        Assert.Equal(1, pk.CanPKLotteryOnce(TICKET_TYPE.Ag));
        Assert.Equal(-2, pk.CanPKLotteryOnce(TICKET_TYPE.Au));
    }

    /// <summary>
    /// Sums gold, gems, dash items and 1 if hero 1's fourth suit is unlocked, so any prize the
    /// server draws raises the total; for example, 1000 gold and nothing else gives 1000.
    /// </summary>
    static int Worth()
    {
        var held = GameRunningData.m_pIns.CurrencyInfoMap;
        return held[CURRENCY_TYPE.GOLD].CurrencyValue + held[CURRENCY_TYPE.GEM].CurrencyValue + ItemClassManager.m_pIns.GetItemSurplusNumber(GameLogicNew.ItemLogic.ItemType.IPDash)
            + (Singleton<SuitManager>.Instance.SuitIsUnlock(1, CLOTH_INDEX_TYPE.FOURTH) ? 1 : 0);
    }

    [Fact]
    public void PKSpinGrantsAndShowsWhatTheServerDrewAndSpendsNothingWhenTheRequestFails()
    {
        Boot.Start();
        PKLotteryManager pk = Singleton<PKLotteryManager>.Instance;
        pk.GetAndSave(TICKET_TYPE.Cu);
        Boot.Click("UI Root", "BringIn", "PKLOTTERY_PANEL");
        int left = pk.GetPKLotteryRemainNumber(TICKET_TYPE.Cu), worth = Worth();
        Boot.Click("PKLOTTERY_PANEL", "Invoke_Lottery");
        // Without a server the spin fails: tickets stay at 2, daily spins left and worth are
        // unchanged, and the failure message shows.
        Assert.Equal((2, left, worth), (pk.GetPKLotteryNumber(TICKET_TYPE.Cu), pk.GetPKLotteryRemainNumber(TICKET_TYPE.Cu), Worth()));
        Assert.Contains(Player.Render(), l => l.EndsWith("ContentLabel: 网络请求失败，请稍后重试！"));
        Hosts();
        for (int spin = 1; spin <= 2; spin++)
        {
            worth = Worth();
            Boot.Click("PKLOTTERY_PANEL", "Invoke_Lottery");
            Assert.True(Worth() > worth);
            // Each served spin takes one ticket and one daily spin: after spin 1 there is 1 ticket
            // and left-1 spins, and after spin 2 there are 0 tickets and left-2 spins.
            Assert.Equal((2 - spin, left - spin), (pk.GetPKLotteryNumber(TICKET_TYPE.Cu), pk.GetPKLotteryRemainNumber(TICKET_TYPE.Cu)));
            Assert.Contains(Player.Render(), l => l.EndsWith("TitleLabel: 恭喜获得"));
        }
    }

    [Fact]
    public void DeviceRegistrationSavesUidAndName()
    {
        Hosts();
        Boot.Start();
        string uid = UserAccount.Instance.UID;
        // The registered UID is kept over a restart, the name is Player followed by the UID, and
        // the USER_ID_INIT record carries it.
        Assert.NotEmpty(uid);
        Boot.Restart();
        Assert.Equal(uid, UserAccount.Instance.UID);
        Assert.Equal("Player" + uid, UserAccount.Instance.UName);
        Assert.Equal(uid, collect.Records.Last(r => r["opc"] == "USER_ID_INIT")["uid"]);
    }

    [Fact]
    public void CollectManagerEventReachesTheCollectionServerWithItsFields()
    {
        Hosts();
        Boot.Start();
        Singleton<CollectManager>.Instance.CollectInfo(TICKET_TYPE.Ag);
        var record = collect.Records.Last();
        // The silver wheel's record carries opc, id 48, its label, uid, device id, and the collect
        // version from the project config; the same label goes to the TalkingData event under
        // Wheel.
        Assert.Equal(new[] { "SELF_ITEM", "48", "银转盘", UserAccount.Instance.UID, CollectInfoManager.deviceId, "_1.4" },
            new[] { record["opc"], record["id"], record["label"], record["uid"], record["device"], record["version"] });
        Assert.Equal("银转盘", TalkingDataGA.Events.Last().Value["Wheel"]);
    }

    [Fact]
    public void WithoutServersTheFailurePathsRunAndAFailedRecordIsSentLater()
    {
        Boot.Start();
        Assert.Empty(Player.Exceptions);
        // With no server, the lantern URL is empty, the tick is off and no exception is logged.
        Assert.Equal(string.Empty, Singleton<LanternLogic>.Instance.LanternActivityUrl);
        Assert.False(Singleton<ServerTimeManager>.Instance.TickEnable);
        Singleton<CollectManager>.Instance.OnSelfItem("99", "kept");
        Assert.Empty(Player.Exceptions);
        Hosts();
        Boot.Restart();
        // The record that could not be sent is kept, and is sent at the next start that reaches
        // the collector.
        Assert.Contains(collect.Records, r => r.GetValueOrDefault("label") == "kept");
    }
}
