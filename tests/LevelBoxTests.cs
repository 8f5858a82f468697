/*
 * Tests the level box bar on the level choice panel: which columns show boxes, the check tip a
 * click opens, timing, opening with gems and the network hint. StartWith boots once to reach the
 * box store and local settings, writes the boxes, gems and level progress, then restarts so
 * everything is loaded from those saved values, and brings the panel in. Paid answers come from
 * AndroidDevice.Paid, which the tests set true only around the click and frame that need it and
 * reset straight after.
 */
using System;
using PG;
using UnityEngine;
using Xunit;

public class LevelBoxTests
{
    /// <summary>
    /// Path prefix of the box columns in rendered lines.
    /// </summary>
    const string Bar = "UI Root/CHOICELEVEL_PANEL/BoxPanel/";

    static BoxInfoManager.LevelBoxRunningInfo Boxes { get { return Singleton<BoxInfoManager>.Instance.BoxRunningInfo; } }

    /// <summary>Starts on the level choice panel with these gems, level progress and boxes (their levels; 0: none).</summary>
    static void StartWith(int gems, int levelProgress, params int[] levels)
    {
        Boot.Start();
        // Slot i takes levels[i], so StartWith(0, 1, 3, 0, 5) fills the first and third slots with
        // levels 3 and 5 and leaves the second empty.
        for (int i = 0; i < levels.Length; i++)
            Boxes.SetBox((BOX_INDEX_TYPE)i, levels[i] == 0 ? null : new BoxData { LevelId = levels[i] });
        LocalInfoLogic.m_pIns.SetInt("Currency_GEM", gems);
        LocalInfoLogic.m_pIns.SetInt("LevelProgress", levelProgress);
        // Restart after the writes so the panel, boxes and gems are built from what was saved.
        Boot.Restart();
        Boot.Click("UI Root", "BringIn", "CHOICELEVEL_PANEL");
    }

    [Fact]
    public void ColumnsShowTheirBoxesAndAClickShowsItsCheckTip()
    {
        StartWith(0, 1, 3, 0, 5);
        Assert.Contains(Bar + "BoxColumn0/BoxSprite [GOLD]", Player.Render());
        // A level 5 box waits 120 min; the empty second slot renders no column at all.
        Assert.Contains(Bar + "BoxColumn2/TimeLabel: 120 min", Player.Render());
        Assert.DoesNotContain(Player.Render(), l => l.StartsWith(Bar + "BoxColumn1"));
        Boot.Click("BoxColumn2", "Invoke_ClickBox");
        Assert.Contains("UI Root/PopPackageRootTrans/CheckLevelBoxTip(Clone)/ContentLabel: JEWEL 第5关  Coin x800  Gem x10  IPDash x1  GEM 12", Player.Render());
        Assert.Equal(5, LevelChoicePanelLogic.m_pIns.BoxPanel.GetLevelBoxData(BOX_INDEX_TYPE.THIRD).LevelId);
        // An empty slot gives null from the panel as well as from the store.
        Assert.Null(LevelChoicePanelLogic.m_pIns.BoxPanel.GetLevelBoxData(BOX_INDEX_TYPE.SECOND));
        Assert.Empty(Player.Exceptions);
    }

    [Fact]
    public void OneBoxTimesAtATimeAndABoughtVipLevelStartsTheNextItself()
    {
        StartWith(0, 1, 3, 4);
        Boot.Click("BoxColumn0", "Invoke_ClickBox");
        Boot.Click("CheckLevelBoxTip(Clone)", "Invoke_StartTimingBtn");
        // A level 3 box shows under 30 minutes left; only the minute is checked, since seconds
        // pass while the test runs.
        Assert.Contains(Render(), l => l.StartsWith(Bar + "BoxColumn0/TimeLabel: 00:29:"));
        Boot.Click("BoxColumn1", "Invoke_ClickBox");
        Boot.Click("CheckLevelBoxTip(Clone)", "Invoke_StartTimingBtn");
        Player.Frame();
        // A second start while the first box is timing is refused: its EndTime stays null.
        Assert.Null(Boxes.GetBox(BOX_INDEX_TYPE.SECOND).EndTime);
        // Paying turns the refused start into a VIP purchase; at VIP level 1 the second box starts
        // timing as well.
        AndroidDevice.Paid = true;
        Boot.Click("BoxColumn1", "Invoke_ClickBox");
        Boot.Click("CheckLevelBoxTip(Clone)", "Invoke_StartTimingBtn");
        Player.Frame();
        AndroidDevice.Paid = false;
        Assert.Equal(1, Singleton<VipRunningData>.Instance.CurVipLevel);
        Assert.Contains(Render(), l => l.StartsWith(Bar + "BoxColumn1/TimeLabel: 00:29:"));
        Boot.Restart();
        // The first box's end time is kept across a restart.
        Assert.NotNull(Boxes.GetBox(BOX_INDEX_TYPE.FIRST).EndTime);
        Assert.Empty(Player.Exceptions);
    }

    [Fact]
    public void OpeningAtOnceSpendsGemsGrantsTheAwardShownAtTheCardHookAndOpensItselfOnceGemsAreBought()
    {
        StartWith(5, 1, 3, 5);
        Boot.Click("BoxColumn0", "Invoke_ClickBox");
        Boot.Click("CheckLevelBoxTip(Clone)", "Invoke_OpenImmediately");
        // Opening the level 3 box at once costs one gem, 5 to 4, and adds its 300 gold to 1000.
        Assert.Equal(4, GameRunningData.m_pIns.CurrencyInfoMap[CURRENCY_TYPE.GEM].CurrencyValue);
        Assert.Equal(1000 + 300, GameRunningData.m_pIns.CurrencyInfoMap[CURRENCY_TYPE.GOLD].CurrencyValue);
        Assert.Equal(PANEL_NAME.OPENBOX_PANEL, UILogic.m_pIns.CurPanelName);
        // The award label is filled only once the card animation reaches ShowAward.
        Boot.Click("CardAnim", "Invoke_ShowAward");
        Assert.Contains("UI Root/OPENBOX_PANEL/AwardLabel: Coin x300  Gem x2", Player.Render());
        Boot.Click("OPENBOX_PANEL", "Invoke_Return");
        // Returning removes the opened box from the store and its column from the bar.
        Assert.Null(Boxes.GetBox(BOX_INDEX_TYPE.FIRST));
        Assert.DoesNotContain(Player.Render(), l => l.StartsWith(Bar + "BoxColumn0"));

        Boot.Click("BoxColumn1", "Invoke_ClickBox");
        // With 4 gems the level 5 box, priced at 12 gems in its tip, cannot be opened, so the buy
        // tip shows; once paid, the box opens itself and adds its 800 gold.
        Boot.Click("CheckLevelBoxTip(Clone)", "Invoke_OpenImmediately");
        AndroidDevice.Paid = true;
        Boot.Click("NeedMoreCoinCandyTip(Clone)", "Invoke_Buy");
        Player.Frame();
        AndroidDevice.Paid = false;
        Boot.Click("SuccessPayTip(Clone)", "Invoke_Close");
        Assert.Null(Boxes.GetBox(BOX_INDEX_TYPE.SECOND));
        Assert.Equal(1300 + 800, GameRunningData.m_pIns.CurrencyInfoMap[CURRENCY_TYPE.GOLD].CurrencyValue);
        Assert.Equal(PANEL_NAME.OPENBOX_PANEL, UILogic.m_pIns.CurPanelName);
        Assert.Empty(Player.Exceptions);
    }

    [Fact]
    public void AReadyBoxOpensFreeAndNoLongerHoldsTheTimerAndTheWaitLeftSetsTheGems()
    {
        StartWith(0, 1, 3, 3);
        // Replaces the first box with one whose end passed a second ago, then rebuilds the bar so
        // it shows Open.
        Boxes.SetBox(BOX_INDEX_TYPE.FIRST, new BoxData { LevelId = 3, EndTime = DateTime.Now.AddSeconds(-1) });
        LevelChoicePanelLogic.m_pIns.BoxPanel.InitShow();
        Assert.Contains(Bar + "BoxColumn0/TimeLabel: Open", Render());
        Boot.Click("BoxColumn1", "Invoke_ClickBox");
        // The second box can start because a ready box no longer holds the timer; at a full wait
        // its open price is 3 gems.
        Boot.Click("CheckLevelBoxTip(Clone)", "Invoke_StartTimingBtn");
        BoxData timing = Boxes.GetBox(BOX_INDEX_TYPE.SECOND);
        Assert.True(timing.EndTime > DateTime.Now);
        Assert.Equal(3, timing.OpenGems);
        Boot.Click("BoxColumn0", "Invoke_ClickBox");
        Boot.Click("CheckLevelBoxTip(Clone)", "Invoke_OpenImmediately");
        Assert.Null(Boxes.GetBox(BOX_INDEX_TYPE.FIRST));
        // A ready box opens free: gems go from 0 to the 2 its level 3 award gives.
        Assert.Equal(2, GameRunningData.m_pIns.CurrencyInfoMap[CURRENCY_TYPE.GEM].CurrencyValue);
    }

    [Fact]
    public void NeedNetworkHintShowsAfterTheTutorialWhileTimeIsNotSyncedAndHidesTheFinger()
    {
        const string hint = Bar + "needNetTip: Connect to the network to unlock boxes";
        // Progress 2 shows no hint; at 3, with the finger forced, the hint shows and the finger is
        // hidden, and turning on the server-time tick removes the hint.
        StartWith(0, 2);
        Assert.DoesNotContain(hint, Render());
        StartWith(0, 3);
        DialogManager.m_pIns.ForceClick(Vector3.zero, "Finger");
        Assert.Contains(hint, Render());
        Assert.False(DialogManager.m_pIns.Finger.gameObject.activeSelf);
        Singleton<ServerTimeManager>.Instance.TickEnable = true;
        Assert.DoesNotContain(hint, Render());
    }

    /// <summary>
    /// Runs a frame first so changes made outside clicks reach the rendered lines.
    /// </summary>
    static System.Collections.Generic.List<string> Render()
    {
        Player.Frame();
        return Player.Render();
    }
}
