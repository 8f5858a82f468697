/*
 * Checks four areas, each from a fresh start. Item types share progress bars and show or hide
 * their panel; the obstacle pool draws and reuses pieces; daily boxes keep their countdown over a
 * restart in another culture; the rule panel's return leads back to the pushed panel.
 */
using System;
using System.Globalization;
using System.Linq;
using GameLogicNew.ItemLogic;
using UnityEngine;
using Xunit;

public class BarsBoxesRuleTests
{
    [Fact]
    public void ItemTypesOfOneBarShareItAndTheLastDetachHidesThePanel()
    {
        Boot.Start();
        ProgressManager bars = ProgressManager.m_pIns;
        GameObject panel = bars.UIGridObj.transform.parent.gameObject;
        Assert.False(panel.activeSelf);
        ProgressItem shield = bars.AttachChild(ItemType.IPShield);
        Assert.True(panel.activeSelf);
        Assert.Same(bars.UIGridObj.transform, shield.transform.parent);
        // The bar draws the remaining part, so a value of 0.25 renders as 0.75.
        shield.SetValue(0.25f);
        Assert.Contains(Player.Render(), l => l.EndsWith("PShield/ItemRoot/Foreground [ProgressBar 0.75]"));
        // The combo shield shares the plain shield's bar, so the same item comes back and the bar
        // renders with no value.
        Assert.Same(shield, bars.AttachChild(ItemType.ICPShield));
        Assert.Contains(Player.Render(), l => l.EndsWith("PShield/ItemRoot/Foreground [ProgressBar]"));
        // The lottery type has no bar, so nothing is attached.
        Assert.Null(bars.AttachChild(ItemType.ICPLottery));
        // Detaching through the other type removes the shared bar, and with no bar left the panel
        // hides.
        bars.DetachChild(ItemType.ICPShield);
        Assert.False(panel.activeSelf);
    }

    [Fact]
    public void PoolDrawsDifferentObstaclesCandySecondToLastAndReusesRecycledOnes()
    {
        Boot.Start();
        var first = BaoZhenManager.m_pIns.GetFirst2BaoZhen();
        Assert.NotEqual(first.Key.BZType, first.Value.BZType);
        BaoZhenType[] totem = BaoZhenManager.m_pIns.GetBaoZhen4Tuteng().Select(b => b.BZType).ToArray();
        Assert.Equal(4, totem.Distinct().Count());
        // Four distinct pieces, with the candy second to last at index 2.
        Assert.Equal(BaoZhenType.Candy, totem[2]);
        BaoZhenManager.m_pIns.CacheRecycle(first.Key);
        Assert.False(first.Key.gameObject.activeSelf);
        // A recycled piece is hidden, and the next draw of its type returns that same object,
        // active again.
        Assert.Same(first.Key, BaoZhenManager.m_pIns.GetFromPool(first.Key.BZType));
        Assert.True(first.Key.gameObject.activeSelf);
    }

    [Fact]
    public void DailyBoxesStartReadyCountDownAfterAClaimAndKeepItOverARestart()
    {
        Boot.Start();
        Assert.Contains("UI Root/DailyBoxes/DailyBoxFree/TimeLabel: Ready", Player.Render());
        Assert.Contains("UI Root/DailyBoxes/DailyBoxStar/TimeLabel: Ready", Player.Render());
        Boot.Click("DailyBoxFree", "Invoke_Open");
        Assert.Contains(Player.Render(), l => l.StartsWith("UI Root/DailyBoxes/DailyBoxFree/TimeLabel: 03:59:"));
        // The star box's last claim is saved five hours back in the invariant format; the restart
        // then reads it under en-GB.
        LocalInfoLogic.m_pIns.SetString("StarBox_LastTime", DateTime.Now.AddHours(-5).ToString(CultureInfo.InvariantCulture));
        // The device's region changes between the sessions.
        Boot.RestartIn("en-GB");
        Assert.Empty(Player.Exceptions);
        Assert.Contains(Player.Render(), l => l.StartsWith("UI Root/DailyBoxes/DailyBoxFree/TimeLabel: 03:59:"));
        DailyBoxBase star = GameObject.Find("DailyBoxStar").GetComponent<TreatureBox>().Box;
        // The star box opens three times while ready, and only then starts timing.
        for (int i = 0; i < 3; i++)
        {
            Assert.Equal(DAILY_BOX_STATE.READY, star.CurBoxState);
            Boot.Click("DailyBoxStar", "Invoke_Open");
        }
        Assert.Equal(DAILY_BOX_STATE.TIMING, star.CurBoxState);
    }

    [Fact]
    public void RulePanelReturnBringsBackTheLastPanel()
    {
        Boot.Start();
        UILogic.m_pIns.BringIn(PANEL_NAME.LANTERNSHOPRULE_PANEL);
        // MAIN_PANEL is pushed as the panel the rule panel returns to.
        UILogic.m_pIns.PushPanel(PANEL_NAME.MAIN_PANEL);
        LanternShopRuleLogic.m_pIns.RefreshShow();
        Assert.Contains(Player.Render(), l => l.StartsWith("UI Root/LANTERNSHOPRULE_PANEL/uiGridObj/Rule: "));
        Boot.Click("LANTERNSHOPRULE_PANEL", "Invoke_Return");
        Assert.Equal(PANEL_NAME.MAIN_PANEL, UILogic.m_pIns.CurPanelName);
        Assert.DoesNotContain(Player.Render(), l => l.Contains("LANTERNSHOPRULE_PANEL"));
        Assert.Empty(Player.Exceptions);
    }
}
