/*
 * Plays the run lottery and the wheel panel through clicks and simulated time. LeaveARun enters a
 * run and returns from it, which brings up LOTTERY_PANEL over MAIN_PANEL. Each test seeds Unity's
 * Random just before the click that draws, so the draws are fixed, then checks reels, texts, gold
 * and the spin count. Player.Run advances the given seconds so animations and timers play out.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class LotteryTests
{
    /// <summary>
    /// Throws when the object or its UILabel is missing, which fails the test.
    /// </summary>
    static string Text(string path) { return GameObject.Find(path).GetComponent<UILabel>().text; }

    static void LeaveARun()
    {
        Boot.Click("UI Root", "BringIn", "ITEMBEGIN_PANEL");
        Boot.Click("ITEMBEGIN_PANEL", "Invoke_StartGame");
        Boot.Click("MAIN_PANEL", "Invoke_Return");
        Assert.Equal(PANEL_NAME.MAIN_PANEL, UILogic.m_pIns.CurPanelName);
        Assert.NotNull(GameObject.Find("LOTTERY_PANEL"));
    }

    [Fact]
    public void ALeftRunEndsInTheLotteryWhichSpendsEachSpinOnTheDrawnItemPaysItThenGoesBack()
    {
        Boot.Start();
        Player.Run(3f);
        // The three seconds of running leave three spins counted.
        Assert.Equal(3, LotteryManager.m_pIns.LRunningData.LotteryCount);
        LeaveARun();
        LotteryView view = LotteryView.m_pIns;
        Player.Run(2.1f);
        // After 2.1 s the first reel spins fast and the label shows the two spins left.
        Assert.Equal((SLOT_STATE.FAST, "X2"), (view.m_SlotArray[0].m_State, view.LotteryCountLeft.text));
        Random.InitState(0); // draws 72, 81, 76: Gold each
        Boot.Click("LotteryView", "Invoke_End_Lottery_Anim");
        Player.Run(0.6f);
        // Resting y of a Gold reel: its ITEM_POS_RATE entry, indexed by enum value minus one,
        // times one item height plus the offset.
        float goldY = LotteryViewData.ITEM_POS_RATE[(int)LotteryItemType.Gold - 1] * LotteryViewData.HEIGHT_ONE + LotteryViewData.OFFSET;
        Assert.All(view.m_SlotArray, reel => Assert.Equal((SLOT_STATE.STAY, goldY), (reel.m_State, reel.transform.localPosition.y)));
        Assert.Equal("恭喜获得50金币！", view.LotteryResultDesc.text);
        // Samples the result text every half second for 20 seconds, so the end text is caught
        // whenever it shows.
        var texts = Enumerable.Range(0, 40).Select(i => { Player.Run(0.5f); return view.LotteryResultDesc.text; }).ToList();
        Assert.Contains("乐跑结束", texts);
        // Three Gold draws of 50 each: 1000 + 150 = 1150, and the panel closes back to
        // ITEMBEGIN_PANEL with no spins left.
        Assert.Equal(1150, GameRunningData.m_pIns.CurrencyInfoMap[CURRENCY_TYPE.GOLD].CurrencyValue);
        Assert.Equal((0, PANEL_NAME.ITEMBEGIN_PANEL), (LotteryManager.m_pIns.LRunningData.LotteryCount, UILogic.m_pIns.CurPanelName));
        Assert.Null(GameObject.Find("LOTTERY_PANEL"));
        Assert.Empty(Player.Exceptions);
    }

    [Fact]
    public void SettleAllShowsTheCountsAndClosesBackAndAReviveGoesOnWithTheRun()
    {
        Boot.Start();
        LeaveARun();
        Random.InitState(2); // draws 77 Gold, 40 CoinAdd, 16 None
        // Settling all uses every spin at once: Gold pays 50 to reach 1050, CoinAdd stores 5 for
        // the next run, and no ScoreAdd row shows since none was drawn.
        Boot.Click("LotteryView", "Invoke_SlotAll");
        Assert.Equal(0, LotteryManager.m_pIns.LRunningData.LotteryCount);
        Assert.Equal("50", Text("RewardGold/CountDescTxt"));
        Assert.Equal("下局+", Text("RewardCoinAdd/NameTxt"));
        Assert.Equal("5%", Text("RewardCoinAdd/CountDescTxt"));
        Assert.Null(GameObject.Find("RewardScoreAdd"));
        Assert.Equal(1050, GameRunningData.m_pIns.CurrencyInfoMap[CURRENCY_TYPE.GOLD].CurrencyValue);
        Assert.Equal(5, LocalInfoLogic.m_pIns.GetInt("LotteryCoinAdd", 0));
        Assert.NotNull(GameObject.Find("LotteryView/confirmBtn"));
        Boot.Click("LotteryView", "Invoke_CloseLotteryAllPanel");
        Assert.Null(GameObject.Find("LOTTERY_PANEL"));
        Assert.Equal(PANEL_NAME.ITEMBEGIN_PANEL, UILogic.m_pIns.CurPanelName);

        // Gives three spins again without running.
        LotteryManager.m_pIns.LRunningData.LotteryCount = 3;
        LeaveARun();
        Player.Run(2.1f);
        Random.InitState(13); // draws 51: Revive
        Boot.Click("LotteryView", "Invoke_End_Lottery_Anim");
        Player.Run(5f);
        Assert.Null(GameObject.Find("LOTTERY_PANEL"));
        Assert.NotNull(GameObject.Find("MAIN_PANEL"));
        // A Revive draw closes the lottery and goes back to the run on MAIN_PANEL with two spins
        // still counted.
        Assert.Equal((2, PANEL_NAME.MAIN_PANEL), (LotteryManager.m_pIns.LRunningData.LotteryCount, UILogic.m_pIns.CurPanelName));
        Assert.Empty(Player.Exceptions);
    }

    [Fact]
    public void SettleAllWhileAReelSpinsGrantsEachWinOfItsSummaryOnce()
    {
        Boot.Start();
        LeaveARun();
        Player.Run(2.1f);
        Random.InitState(0); // draws 72, 81, 76: Gold each
        Boot.Click("LotteryView", "Invoke_End_Lottery_Anim");
        Player.Run(3.4f);
        // After 3.4 s one reel still spins and only the first Gold is paid, 1050.
        Assert.Equal((MACHINE_STATE.SLOT_SPIN, 1050), (LotteryView.m_pIns.m_State, GameRunningData.m_pIns.CurrencyInfoMap[CURRENCY_TYPE.GOLD].CurrencyValue));
        Boot.Click("LotteryView", "Invoke_SlotAll");
        Player.Run(1f);
        Assert.Equal("150", Text("RewardGold/CountDescTxt"));
        // Settling all shows 150 in total yet pays only the two missing wins: 1050 + 100 = 1150.
        Assert.Equal(1150, GameRunningData.m_pIns.CurrencyInfoMap[CURRENCY_TYPE.GOLD].CurrencyValue);
    }

    [Fact]
    public void WheelScrollsToARewardOfTheWinnersListAndHandsItToThePanel()
    {
        Boot.Start();
        Boot.Click("UI Root", "BringIn", "QINZI_PANEL");
        QZSlotManager wheel = QZSlotManager.m_pIns;
        // Each round passes its flag to StartScroll and checks the list it shows by the first
        // line.
        foreach (var (childWin, first) in new[] { (true, "★爸爸妈妈帮宝贝买1个玩具★"), (false, "★宝贝周末按时起床1次★") })
        {
            Boot.Click("QZSlotManager", "StartScroll", childWin);
            Assert.Equal(first, wheel.rewardListLab[0].text);
            Boot.Click("QZSlotManager", "Scroll");
            // Seven seconds let the wheel stop and hand its result to the panel.
            Player.Run(7f);
            string result = QinZiPanelLogic.m_pIns.LottoryResultLab.text;
            Assert.Equal(wheel.GetResult(), result);
            Assert.Contains(result, wheel.rewardListLab.Select(l => l.text));
            Assert.Empty(wheel.item);
        }
        // After two rounds the slot root still holds 10 children, so a new round does not add
        // more.
        Assert.Equal(10, wheel.SlotRoot.transform.childCount);
        Assert.Empty(Player.Exceptions);
    }
}
