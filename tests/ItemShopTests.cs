/*
 * Tests buying, using and upgrading items from a fresh start: begin items, in-run items with
 * cooldowns, upgrades, level begin items, the pause panel, and the PK and QinZi starts. The
 * helpers read gold, gems and stock straight from the game's data. NeedMoreShown reports whether
 * the short-of-money tip is among the rendered lines. The money figures follow from the starting
 * 1000 gold and 10 gems that the last test shows.
 */
using System.Linq;
using GameLogicNew.ItemLogic;
using UnityEngine;
using Xunit;

public class ItemShopTests
{
    static int Gold { get { return GameRunningData.m_pIns.CurrencyInfoMap[CURRENCY_TYPE.GOLD].CurrencyValue; } }
    static int Gems { get { return GameRunningData.m_pIns.CurrencyInfoMap[CURRENCY_TYPE.GEM].CurrencyValue; } }
    static int Stock(int _type) { return ItemClassManager.m_pIns.GetItemSurplusNumber(_type); }
    static bool NeedMoreShown() { return Player.Render().Any(l => l.Contains("NeedMoreCoinCandyTip")); }

    [Fact]
    public void BeginItemIsBoughtWithGoldOrCandiesRefusedWhenShortAndUsedOnceBeforeARun()
    {
        Boot.Start();
        Boot.Click("UI Root", "BringIn", "ITEMBEGIN_PANEL");
        Boot.Click("IBPlane", "Invoke_BuyBeginItem");
        Boot.Click("IBDash", "Invoke_BuyBeginItem");
        // From 1000 gold and 10 gems, the plane costs 5 gems and the dash 800 gold, leaving 5 and
        // 200.
        Assert.Equal((5, 200, 1, 1), (Gems, Gold, Stock(ItemType.IBPlane), Stock(ItemType.IBDash)));
        Assert.Contains("UI Root/ITEMBEGIN_PANEL/IBDash/SurplusNumberBg/SurplusNumber: 1", Player.Render());
        // 200 gold is short of the dash's price, so nothing is bought and the tip appears.
        Boot.Click("IBDash", "Invoke_BuyBeginItem");
        Assert.Equal((200, 1), (Gold, Stock(ItemType.IBDash)));
        Assert.True(NeedMoreShown());

        Boot.Click("IBDash", "Invoke_UseBeginItem");
        Assert.Contains("UI Root/ITEMBEGIN_PANEL/itemDesc: 开局向前冲刺一段路", Player.Render());
        // Starting uses up only the chosen dash; the plane was not chosen and stays at 1.
        Boot.Click("ITEMBEGIN_PANEL", "Invoke_StartGame");
        Assert.Equal((0, 1), (Stock(ItemType.IBDash), Stock(ItemType.IBPlane)));
        Boot.Click("MAIN_PANEL", "Return");
        // A second start with nothing chosen leaves the plane at 1.
        Boot.Click("ITEMBEGIN_PANEL", "Invoke_StartGame");
        Assert.Equal(1, Stock(ItemType.IBPlane));
        // A full stock is not charged for a buy it can't take.
        ItemClassManager.m_pIns.GetItem(ItemType.IBPlane, ItemClassManager.MaxItemNum - 1, false);
        Boot.Click("MAIN_PANEL", "Return");
        Boot.Click("IBPlane", "Invoke_BuyBeginItem");
        Assert.Equal((5, ItemClassManager.MaxItemNum), (Gems, Stock(ItemType.IBPlane)));
        Assert.Empty(Player.Exceptions);
    }

    [Fact]
    public void PauseShowsItsPanelWhichPanelsEnteredInTheRunComeBackToUntilItsReturnLeavesTheRun()
    {
        Boot.Start();
        Boot.Click("UI Root", "BringIn", "ITEMBEGIN_PANEL");
        Boot.Click("ITEMBEGIN_PANEL", "Invoke_StartGame");
        Boot.Click("GameUIController", "_invoke_PauseGame");
        Assert.Equal(PANEL_NAME.PAUSE_PANEL, UILogic.m_pIns.CurPanelName);
        Boot.Click("GameUIController", "_invoke_ResumeGame");
        Assert.Equal(PANEL_NAME.MAIN_PANEL, UILogic.m_pIns.CurPanelName);
        Boot.Click("GameUIController", "_invoke_PauseGame");
        // A panel opened from the pause panel returns to it, each of the two times.
        for (int i = 0; i < 2; i++)
        {
            Boot.Click("UI Root", "BringIn", "LANTERNSHOPPANEL");
            Boot.Click("LANTERNSHOPPANEL", "Invoke_Return");
            Assert.Equal(PANEL_NAME.PAUSE_PANEL, UILogic.m_pIns.CurPanelName);
        }
        // Returning from pause leaves the run: the game is no longer paused and the lottery panel
        // opens.
        Boot.Click("PAUSE_PANEL", "Invoke_Return");
        Assert.Equal((PANEL_NAME.MAIN_PANEL, false), (UILogic.m_pIns.CurPanelName, GameUIController.m_pIns.m_PauseGame));
        Assert.NotNull(GameObject.Find("LOTTERY_PANEL"));
        Random.InitState(2); // no Revive: the lottery ends the run
        Boot.Click("LotteryView", "Invoke_SlotAll");
        Boot.Click("LotteryView", "Invoke_CloseLotteryAllPanel");
        Boot.Click("ITEMBEGIN_PANEL", "Invoke_BringLastPanelIn");
        Assert.Equal(PANEL_NAME.ITEMBEGIN_PANEL, UILogic.m_pIns.CurPanelName);
    }

    [Fact]
    public void InRunItemIsUsedCoolsDownWhileTheGameRunsAndIsReadyAgain()
    {
        Boot.Start();
        ItemInMainPanelShop shield = MainPanelLogic.m_pIns.IPShieldInShop;
        Boot.Click("MAIN_PANEL", "Invoke_BuyIPShield");
        // With no stock the shield is paid in gems, from 10 to 7, and its cooldown starts.
        Assert.Equal((7, 0, true), (Gems, Stock(ItemType.IPShield), shield.BInCD));
        Boot.Click("MAIN_PANEL", "Invoke_BuyIPShield");
        Assert.Equal(7, Gems);
        Boot.Click("GameUIController", "_invoke_PauseGame");
        // Ten paused seconds do not end the cooldown; it advances only while the game runs.
        Player.Run(10f);
        Assert.True(shield.BInCD);
        Boot.Click("GameUIController", "_invoke_ResumeGame");
        Player.Run(2f);
        string cd = Player.Render().Single(l => l.StartsWith("UI Root/MAIN_PANEL/IPShieldInShop/cdSpr"));
        // The fill is the number after the last space, parsed with the invariant culture so its
        // decimal point reads the same in any region.
        Assert.InRange(float.Parse(cd.Substring(cd.LastIndexOf(' ') + 1).TrimEnd(']'), System.Globalization.CultureInfo.InvariantCulture), 0.55f, 0.6f);
        Assert.Contains(Player.Render(), l => l.StartsWith("UI Root/ProgressManager/ProgressPanel/UIGridObj/PShield/"));
        Player.Run(3f);
        // Three more seconds finish the cooldown, and the shield's bar leaves the progress panel.
        Assert.False(shield.BInCD);
        Assert.DoesNotContain(Player.Render(), l => l.Contains("UIGridObj/PShield"));
        Boot.Click("MAIN_PANEL", "Invoke_BuyIPShield");
        // Ready again, the shield costs 3 more gems, from 7 to 4.
        Assert.Equal((4, true), (Gems, shield.BInCD));

        // No stock, no candies: nothing used, the item waits.
        Boot.Click("MAIN_PANEL", "Invoke_BuyIPDash");
        Boot.Click("MAIN_PANEL", "Invoke_BuyIPHealHP");
        // The dash took 3 gems, from 4 to 1; the heal, too costly, is kept as the pending buy at
        // index 3.
        Assert.Equal((1, 0, 3), (Gems, Stock(ItemType.IPHealHP), MainPanelLogic.m_pIns.buyItemIndex));
        Assert.True(NeedMoreShown() && MainPanelLogic.m_pIns.buyItem);
        Assert.Empty(Player.Exceptions);
    }

    [Fact]
    public void UpgradeRaisesLevelAndPriceToTheMaximumAndIsRefusedWhenShort()
    {
        Boot.Start();
        Boot.Click("UI Root", "BringIn", "POWERUPS_PANEL");
        Boot.Click("UpgradeICPMagnet", "Invoke_UpgradeItem");
        Boot.Click("UpgradeICPMagnet", "Invoke_UpgradeItem");
        // Two upgrades take the magnet from level 1 to 3 for 600 of the 1000 gold, and the next
        // price shows 800.
        Assert.Equal((3, 400), (ItemClassManager.m_pIns.GetCurLevel(ItemType.ICPMagnet), Gold));
        Assert.Contains("UI Root/POWERUPS_PANEL/UpgradeICPMagnet/CurrencyObj/IconGOLD/Price: 800", Player.Render());
        // 400 gold is short of 800, so level and gold stay as they were.
        Boot.Click("UpgradeICPMagnet", "Invoke_UpgradeItem");
        Assert.Equal((3, 400), (ItemClassManager.m_pIns.GetCurLevel(ItemType.ICPMagnet), Gold));
        Assert.True(NeedMoreShown());

        GameRunningData.m_pIns.UpdateGold(2000);
        Boot.Restart();
        Boot.Click("UI Root", "BringIn", "POWERUPS_PANEL");
        // The level is kept over the restart and gold is now 2400. The first upgrade pays 800 to
        // reach level 4; the second, at the maximum, takes nothing and leaves 1600.
        Boot.Click("UpgradeICPMagnet", "Invoke_UpgradeItem");
        Boot.Click("UpgradeICPMagnet", "Invoke_UpgradeItem");
        Assert.Equal((4, 1600), (ItemClassManager.m_pIns.GetCurLevel(ItemType.ICPMagnet), Gold));
        UpgradeItemInShop row = PowerupsPanelLogic.m_pIns.UpgradeItemLst.Single(r => r.CurItemType == ItemType.ICPMagnet);
        Assert.True(row.FullLevelObj.activeSelf && !row.ButtonObj.activeSelf);

        Boot.Click("UpgradeICPBoxFever", "Invoke_UpgradeItem");
        Assert.Equal(2, MagicBoxManager.m_pIns.MBRunningData.CommonCurLevel);
        Assert.Empty(Player.Exceptions);
    }

    [Fact]
    public void UpgradeTutorialTakesTheMagnetThenThePlaneOnly()
    {
        Boot.Start();
        LevelTutorialManager.m_pIns.GetCurLevelTutorial(TUTORIAL_STAGE.LV_2).DialogIndex = 6;
        Boot.Click("UI Root", "BringIn", "POWERUPS_PANEL");
        // Before the magnet, the plane upgrade is refused and the plane stays at level 1.
        Boot.Click("UpgradeIBPlane", "Invoke_UpgradeItem");
        Assert.Equal(1, ItemClassManager.m_pIns.GetCurLevel(ItemType.IBPlane));
        Boot.Click("UpgradeICPMagnet", "Invoke_UpgradeItem");
        Boot.Click("UpgradeIBPlane", "Invoke_UpgradeItem");
        Boot.Click("UpgradeIBPlane", "Invoke_UpgradeItem");
        // One magnet step and one plane step are paid from 1000 gold, leaving 500; the second
        // plane click is refused.
        Assert.Equal((2, 2, 500), (ItemClassManager.m_pIns.GetCurLevel(ItemType.ICPMagnet), ItemClassManager.m_pIns.GetCurLevel(ItemType.IBPlane), Gold));
        Assert.Equal(new Vector3(-160, 980, 0), DialogManager.m_pIns.Finger.transform.localPosition);
        Assert.Empty(Player.Exceptions);
    }

    [Fact]
    public void LevelBeginItemIsBoughtForItsPriceOrGivenByAVideo()
    {
        Boot.Start();
        Boot.Click("UI Root", "BringIn", "ITEMBEGIN_PANEL");
        // With video revive off, the score item is bought for 5 gems; the finally turns video
        // revive back on even if the click throws.
        AndroidDevice.VideoRevive = false;
        try
        {
            Boot.Click("LevelBeginItem_EX_SCORE", "Invoke_ClickThisItem");
        }
        finally
        {
            AndroidDevice.VideoRevive = true;
        }
        Assert.Equal((5, 1, true), (Gems, LevelIBItemManager.Instance.GetItemSurplusNumber(LEVEL_IB_ITEM.EX_SCORE), LevelBeginItem.instance_score.UseThisItem));
        // With video revive on, the HP item comes by video and gems stay at 5.
        Boot.Click("LevelBeginItem_EX_HP", "Invoke_ClickThisItem");
        Player.Frame();
        Assert.Equal((5, 1, true), (Gems, LevelIBItemManager.Instance.GetItemSurplusNumber(LEVEL_IB_ITEM.EX_HP), LevelBeginItem.instance_hp.UseThisItem));
        Assert.Empty(Player.Exceptions);
    }

    [Fact]
    public void ChosenLevelBeginItemsAreUsedAsTheRunStarts()
    {
        Boot.Start();
        foreach (LEVEL_IB_ITEM type in new[] { LEVEL_IB_ITEM.EX_HP, LEVEL_IB_ITEM.EX_SCORE, LEVEL_IB_ITEM.EX_COIN })
            LevelIBItemManager.Instance.GetItem(type, 2, false);
        Boot.Click("UI Root", "BringIn", "ITEMBEGIN_PANEL");
        Boot.Click("LevelBeginItem_EX_HP", "Invoke_ClickThisItem");
        Boot.Click("LevelBeginItem_EX_SCORE", "Invoke_ClickThisItem");
        int hp = RoleRunLogic.m_pIns.CurHP;
        // Each chosen item is used once, from 2 to 1; the unchosen coin item stays at 2, and the
        // HP item adds 1 HP.
        Boot.Click("ITEMBEGIN_PANEL", "Invoke_StartGame");
        Assert.Equal((1, 1, 2, hp + 1), (LevelIBItemManager.Instance.GetItemSurplusNumber(LEVEL_IB_ITEM.EX_HP), LevelIBItemManager.Instance.GetItemSurplusNumber(LEVEL_IB_ITEM.EX_SCORE),
            LevelIBItemManager.Instance.GetItemSurplusNumber(LEVEL_IB_ITEM.EX_COIN), RoleRunLogic.m_pIns.CurHP));
    }

    [Fact]
    public void ItemBeginPanelShowsTheCurrenciesAndStartsTheRunInLevelPKAndQinZiModes()
    {
        Boot.Start();
        Boot.Click("UI Root", "BringIn", "ITEMBEGIN_PANEL");
        // The labels show 1000 + 50 = 1050 gold and 10 gems.
        GameRunningData.m_pIns.UpdateGold(50);
        Assert.Contains("UI Root/ITEMBEGIN_PANEL/TotalCoinsTxt: 1050", Player.Render());
        Assert.Contains("UI Root/ITEMBEGIN_PANEL/TotalGemsTxt: 10", Player.Render());
        Boot.Click("ITEMBEGIN_PANEL", "Invoke_StartGame");
        Assert.Equal(PANEL_NAME.MAIN_PANEL, UILogic.m_pIns.CurPanelName);

        Boot.Click("UI Root", "BringIn", "PKENTERANCEPANEL");
        Boot.Click("PKENTERANCEPANEL", "Invoke_EnterPK");
        Boot.Click("ITEMBEGIN_PANEL", "Invoke_StartGame");
        // In PK mode the rival wears a suit other than the hero's, with a PK bar and an end point
        // at 2250.
        GameObject rival = GameObject.FindGameObjectWithTag("Rival");
        Assert.NotEqual(rival.GetComponent<HeroSuitManager>().CurSuit, RoleRunLogic.m_pIns.ModelLogicObj.CurrentModel.GetComponent<HeroSuitManager>().CurSuit);
        Assert.NotNull(GameObject.Find("PKProgressbar"));
        Assert.Equal((8, 2250f), (SceneBuilder.RoadNumberToChange, PKRunningLogic.m_pIns.EndPointDis));

        Boot.Click("UI Root", "BringIn", "QINZI_PANEL");
        Boot.Click("QINZI_PANEL", "Invoke_EnterQinZi");
        Boot.Click("ITEMBEGIN_PANEL", "Invoke_StartGame");
        // QinZi mode plays as the child and removes the PK bar.
        Assert.True(QinZiLogic.m_pIns.IsChildPlay);
        Assert.Null(GameObject.Find("PKProgressbar"));
        Assert.Empty(Player.Exceptions);
    }
}
