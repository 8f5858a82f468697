/*
 * Boots the game and checks the pay setup and its clicks. The second test first clicks every
 * public Invoke_ method of PayManager and PopPackageLogic found by reflection and expects no
 * exception. It then boots again and follows single flows: a free package, an unpaid coin buy, a
 * suit's access condition, role 5 through Invoke_AdvUnlockAchieve, and a begin item.
 */
using System.Linq;
using GameLogicNew.ItemLogic;
using UnityEngine;
using Xunit;

public class PayCycleTests
{
    [Fact]
    public void StartBuildsThePayCycleAndOpensOnTheMainPanelAlone()
    {
        Boot.Start();
        Assert.Empty(Player.Exceptions);
        Assert.Equal(PANEL_NAME.MAIN_PANEL, UILogic.m_pIns.CurPanelName);
        Assert.NotNull(GameObject.Find("MAIN_PANEL"));
        Assert.Null(GameObject.Find("CHARACTER_PANEL"));
        Assert.Null(GameObject.Find("LOTTERY_PANEL"));
        Assert.IsType<PayThreeNet>(PGIAPManager.sharedInstance.payInfo);
        Assert.False(PGIAPManager.sharedInstance.debugMode);
        Assert.NotNull(PopPackageLogic.m_pIns);
        Assert.NotNull(PayManager.m_pIns);
    }

    [Fact]
    public void EveryClickOfTheCycleRunsWithoutAnExceptionAndDoesItsPart()
    {
        Boot.Start();
        // GetMethods lists public methods only, so only public Invoke_ methods are clicked.
        foreach (System.Type type in new[] { typeof(PayManager), typeof(PopPackageLogic) })
            foreach (var m in type.GetMethods().Where(m => m.Name.StartsWith("Invoke_")))
                Boot.Click(type.Name, m.Name);
        Player.Run(0.1f);
        Assert.Empty(Player.Exceptions);

        // A fresh boot so the clicks above do not change the counts below.
        Boot.Start();
        Boot.Click("PayManager", "Invoke_BuyFreePackage");
        Assert.Equal(1, ItemClassManager.m_pIns.GetItemSurplusNumber(ItemType.IPDash));
        Boot.Click("PayManager", "Invoke_BuyCoin1");
        Player.Frame();
        // Without Paid set the coin buy grants nothing, so gold stays at its starting 1000.
        Assert.Equal(1000, GameRunningData.m_pIns.CurrencyInfoMap[CURRENCY_TYPE.GOLD].CurrencyValue);

        Boot.Click("UI Root", "BringIn", "CHARACTER_PANEL");
        Boot.Click("SuitButton2", "Invoke_ClickSuitBtn");
        Assert.Contains("UI Root/CHARACTER_PANEL/SuitPreviewLogic/SuitAccessConditionObj/SuitAccessConditionTxt: 通关第3关获得", Player.Render());
        Boot.Click("SuitPreviewLogic", "Invoke_GoToGetCloth");
        Assert.NotNull(GameObject.Find("LevelNotGoTip(Clone)"));
        Boot.Click("SuitCharacterPanel", "SwitchRole", 5);
        Boot.Click("SuitPreviewLogic", "Invoke_AdvUnlockAchieve");
        Assert.Equal(HERO_STATE.ACTIVE, GameRunningData.m_pIns.LoadedHeroInfoMap[5].RoleRunningInfoObj.HeroState);

        Boot.Click("UI Root", "BringIn", "ITEMBEGIN_PANEL");
        Boot.Click("LevelBeginItem_EX_HP", "Invoke_ClickThisItem");
        Player.Frame();
        // Clicking the EX_HP begin item leaves one in stock and marks it for use.
        Assert.Equal(1, LevelIBItemManager.Instance.GetItemSurplusNumber(LEVEL_IB_ITEM.EX_HP));
        Assert.True(LevelBeginItem.instance_hp.UseThisItem);
        Assert.Empty(Player.Exceptions);
    }
}
