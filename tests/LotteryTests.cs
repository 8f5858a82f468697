using System.Linq;
using UnityEngine;
using Xunit;

public class LotteryTests
{
    static string Text(string path) { return GameObject.Find(path).GetComponent<UILabel>().text; }

    [Fact]
    public void SpinStopsOnTheDrawnItemAndPaysItThenRefusesWithNoSpinsLeft()
    {
        Boot.Start();
        Boot.Click("UI Root", "BringIn", "LOTTERY_PANEL");
        LotteryView view = LotteryView.m_pIns;
        Random.InitState(0); // draws 72: Gold
        Boot.Click("LotteryView", "Invoke_Start_Lottery_Anim");
        Assert.Equal(SLOT_STATE.FAST, view.m_SlotArray[0].m_State);
        Assert.Equal("X2", view.LotteryCountLeft.text);
        Boot.Click("LotteryView", "Invoke_End_Lottery_Anim");
        Assert.Equal(SLOT_STATE.SLOW, view.m_SlotArray[0].m_State);
        Player.Run(0.6f);
        float goldY = LotteryViewData.ITEM_POS_RATE[(int)LotteryItemType.Gold - 1] * LotteryViewData.HEIGHT_ONE + LotteryViewData.OFFSET;
        Assert.All(view.m_SlotArray, reel => Assert.Equal((SLOT_STATE.STAY, goldY), (reel.m_State, reel.transform.localPosition.y)));
        Assert.Equal("恭喜获得50金币！", view.LotteryResultDesc.text);
        Assert.Equal(1050, GameRunningData.m_pIns.CurrencyInfoMap[CURRENCY_TYPE.GOLD].CurrencyValue);
        Assert.Equal(2, LotteryManager.m_pIns.LRunningData.LotteryCount);

        Boot.Restart();
        Boot.Click("UI Root", "BringIn", "LOTTERY_PANEL");
        Assert.True(LotteryManager.m_pIns.LRunningData.Use(2));
        Assert.False(LotteryManager.m_pIns.LRunningData.Use(1));
        Boot.Click("LotteryView", "Invoke_Start_Lottery_Anim");
        Assert.Equal(SLOT_STATE.STAY, LotteryView.m_pIns.m_SlotArray[0].m_State);
        Assert.Equal("乐跑结束", LotteryView.m_pIns.LotteryResultDesc.text);
        Player.Run(2.1f);
        Assert.Null(GameObject.Find("LOTTERY_PANEL"));
        Assert.Empty(Player.Exceptions);
    }

    [Fact]
    public void SettleAllSpendsEverySpinShowsTheCountsAndClosing()
    {
        Boot.Start();
        Boot.Click("UI Root", "BringIn", "LOTTERY_PANEL");
        Random.InitState(2); // draws 77 Gold, 40 CoinAdd, 16 None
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
        Assert.False(GameObject.Find("UI Root").transform.Find("LOTTERY_PANEL").Find("LotteryView").Find("ExistRewardDialog").gameObject.activeSelf);
        Assert.Empty(Player.Exceptions);
    }

    [Fact]
    public void WheelScrollsToARewardOfTheWinnersListAndHandsItToThePanel()
    {
        Boot.Start();
        Boot.Click("UI Root", "BringIn", "QINZI_PANEL");
        QZSlotManager wheel = QZSlotManager.m_pIns;
        foreach (var (childWin, first) in new[] { (true, "★爸爸妈妈帮宝贝买1个玩具★"), (false, "★宝贝周末按时起床1次★") })
        {
            Boot.Click("QZSlotManager", "StartScroll", childWin);
            Assert.Equal(first, wheel.rewardListLab[0].text);
            Boot.Click("QZSlotManager", "Scroll");
            Player.Run(7f);
            string result = QinZiPanelLogic.m_pIns.LottoryResultLab.text;
            Assert.Equal(wheel.GetResult(), result);
            Assert.Contains(result, wheel.rewardListLab.Select(l => l.text));
            Assert.Empty(wheel.item);
        }
        Assert.Equal(10, wheel.SlotRoot.transform.childCount);
        Assert.Empty(Player.Exceptions);
    }
}
