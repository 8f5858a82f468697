/*
 * Exercises the purchase paths of PayManager and PopPackageLogic against a CollectServer in the
 * same process, which records what the game reports. The constructor points GAME_HOSTS at that
 * server and boots for each test; Dispose clears the variable. Held snapshots currencies, hero
 * states, VIP level and dash items as one string, so a test can assert nothing was granted.
 * PaidClick sets AndroidDevice.Paid for one click and its frame and resets it in finally, so a
 * throwing click cannot leave later clicks paid.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using GameLogicNew.ItemLogic;
using Servers;
using TalkingData;
using UnityEngine;
using Xunit;

/// <summary>Pay for packages, coins and candies through billing, with the collection server in-process.</summary>
public class PayTests : IDisposable
{
    /// <summary>
    /// Shared by every test in the class; the constructor builds the host mapping from its Port.
    /// </summary>
    static readonly CollectServer collect = new CollectServer(0);

    public PayTests()
    {
        Environment.SetEnvironmentVariable("GAME_HOSTS", "collect.example=127.0.0.1:" + collect.Port);
        Boot.Start();
    }

    public void Dispose()
    {
        Environment.SetEnvironmentVariable("GAME_HOSTS", null);
    }

    /// <summary>
    /// Two snapshots taken in the same boot are equal when no currency, hero, VIP level or dash
    /// count changed.
    /// </summary>
    static string Held()
    {
        var heroes = GameRunningData.m_pIns.LoadedHeroInfoMap.Values.Select(h => h.RoleRunningInfoObj.HeroState);
        return string.Join(",", GameRunningData.m_pIns.CurrencyInfoMap.Values.Select(c => c.CurrencyValue)) + "|" + string.Join(",", heroes)
            + "|" + Singleton<VipRunningData>.Instance.CurVipLevel + "|" + ItemClassManager.m_pIns.GetItemSurplusNumber(ItemType.IPDash);
    }

    static int Gold { get { return GameRunningData.m_pIns.CurrencyInfoMap[CURRENCY_TYPE.GOLD].CurrencyValue; } }
    static int Gem { get { return GameRunningData.m_pIns.CurrencyInfoMap[CURRENCY_TYPE.GEM].CurrencyValue; } }

    /// <summary>A click that the device's billing takes the money for, then the frame of its answer.</summary>
    static void PaidClick(string _obj, string _method)
    {
        AndroidDevice.Paid = true;
        try { Boot.Click(_obj, _method); Player.Frame(); }
        finally { AndroidDevice.Paid = false; }
    }

    /// <summary>
    /// The four pending-purchase flags; SetFlags raises them all before an unpaid click, and
    /// AnyFlag checks that the failure path lowered each one.
    /// </summary>
    static bool AnyFlag()
    {
        return SuitCharacterPanel.m_pInstance.m_bIsBuying || UnLockCharacterWin.m_pInstance.buyRoleIAP || PopPackageLogic.m_pIns.NeedExchangeCoin || PayManager.m_pIns.NeedAutoUnlockBox;
    }

    static void SetFlags()
    {
        SuitCharacterPanel.m_pInstance.m_bIsBuying = UnLockCharacterWin.m_pInstance.buyRoleIAP = PopPackageLogic.m_pIns.NeedExchangeCoin = PayManager.m_pIns.NeedAutoUnlockBox = true;
    }

    [Fact]
    public void EveryPurchaseClickGoesToBillingAndTheUnpaidAnswerRunsTheFailurePath()
    {
        string[] clicks = { "SpecialOfferPackage", "OverValuePackage", "SuperPackage", "MonthPackage", "Coin1", "Coin2", "Coin3", "Coin4", "Candy1", "Candy2", "Candy3",
            "Candy4", "IronMan", "AllHeroPackage", "PreferencePackage", "SuperRevive", "GoddesPackage", "MrRightPackage", "SummerPackage" };
        string held = Held();
        int failed = TalkingDataGA.Events.Count(e => e.Key == "PayFailed"), recorded = collect.Records.Count(r => r.GetValueOrDefault("id") == "10");
        // The 19 buys plus upgrade-all and the VIP tip buy make 21 clicks, so each count below
        // grows by clicks.Length + 2.
        foreach (string click in clicks.Select(c => "PayManager Invoke_Buy" + c).Append("PayManager Invoke_UpgradeAllByOneClick").Append("PopPackageLogic Invoke_ButtomVipTipBuy"))
        {
            SetFlags();
            // Each entry is the object and method, split at the space.
            Boot.Click(click.Split(' ')[0], click.Split(' ')[1]);
            Player.Frame();
            Assert.False(AnyFlag(), click);
        }
        Assert.Equal(clicks.Length + 2, TalkingDataGA.Events.Count(e => e.Key == "PayFailed") - failed);
        // Every failure also sends one record with id 10 to the collection server.
        Assert.Equal(clicks.Length + 2, collect.Records.Count(r => r.GetValueOrDefault("id") == "10") - recorded);
        Assert.Equal(held, Held());
        Assert.Empty(Player.Exceptions);
    }

    [Fact]
    public void BeginItemBoughtWithGoldIsRecordedWithItsGoldPrice()
    {
        Boot.Click("UI Root", "BringIn", "ITEMBEGIN_PANEL");
        Boot.Click("IBDash", "Invoke_BuyBeginItem");
        var record = collect.Records.Last(r => r["opc"] == "USE_ITEM");
        // Buying IBDash with gold sends a USE_ITEM record with 800 as the used amount.
        Assert.Equal(("金币", "800", "购买极限冲刺"), (record["use_item"], record["use_num"], record["get_item"]));
    }

    [Fact]
    public void PaidPurchasesGrantWhatTheMapsSayShowTheirTipAndSendTheIAPRecord()
    {
        int gold = Gold, gem = Gem;
        PaidClick("PayManager", "Invoke_BuyCoin1");
        Assert.Equal(gold + 5000, Gold);
        Assert.Contains("UI Root/PopPackageRootTrans/SuccessPayTip(Clone)/ContentLabel: GOLD +5000", Player.Render());
        var iap = collect.Records.Last(r => r["opc"] == "IAP_SUCCESS");
        // Coin1 pays 5000 gold and reports product 6 with amount 300.
        Assert.Equal(new[] { "6", "300" }, new[] { iap["product_id"], iap["amount"] });

        // The first gem buy doubles, the next does not.
        PaidClick("PayManager", "Invoke_BuyCandy1");
        PaidClick("PayManager", "Invoke_BuyCandy2");
        Assert.Equal(gem + 40 + 100, Gem);

        // A package grants its PurchaseConfigMap entry; this one costs 0.1, 10 cents.
        PaidClick("PayManager", "Invoke_BuySpecialOfferPackage");
        // Gold is the 5000 from Coin1 plus the 800 this package grants, with one IPHealHP.
        Assert.Equal(gold + 5800, Gold);
        Assert.Equal(1, ItemClassManager.m_pIns.GetItemSurplusNumber(ItemType.IPHealHP));
        Assert.Equal("10", collect.Records.Last(r => r["opc"] == "IAP_SUCCESS")["amount"]);

        PaidClick("PayManager", "Invoke_BuyMrRightPackage");
        Assert.Equal(HERO_STATE.ACTIVE, GameRunningData.m_pIns.LoadedHeroInfoMap[GameLogicNew.RoleLogicNew.HeroType.BHFather].RoleRunningInfoObj.HeroState);
        // The package unlocks the Father hero and adds 56 gems to the 140 from the candies.
        Assert.Equal(gem + 140 + 56, Gem);
        Assert.Contains("UI Root/PopPackageRootTrans/UnlockSuccessTip(Clone)/ContentLabel: Father", Player.Render());

        PaidClick("PopPackageLogic", "Invoke_ButtomVipTipBuy");
        Assert.Equal(1, Singleton<VipRunningData>.Instance.CurVipLevel);
        Assert.Contains("UI Root/PopPackageRootTrans/VipUpgradeSuccessTip(Clone)/ContentLabel: VIP升级成功", Player.Render());
        Assert.Empty(Player.Exceptions);
    }

    [Fact]
    public void AReplenishedOrderIsGrantedAndAnUnknownIndexFailsCleanly()
    {
        int gold = Gold, iaps = collect.Records.Count(r => r["opc"] == "IAP_SUCCESS");
        // A SUCCESS answer sent straight to PGIAPManager grants 18000 gold, yet this replenished
        // order adds no IAP_SUCCESS record.
        Player.UnitySendMessage("PGIAPManager", "SMSPurchaseResult", "SUCCESS;0;7;20260101_7;Replenish");
        Player.Frame();
        Assert.Equal(gold + 18000, Gold);
        Assert.Contains("UI Root/PopPackageRootTrans/SuccessPayTip(Clone)/ContentLabel: GOLD +18000", Player.Render());
        Assert.Equal(iaps, collect.Records.Count(r => r["opc"] == "IAP_SUCCESS"));

        string held = Held();
        SetFlags();
        // An index outside PayType goes through the failure path: flags lowered, nothing granted,
        // no exception.
        PayManager.m_pIns.callPluginPurchase((PayType)99);
        Player.Frame();
        Assert.False(AnyFlag());
        Assert.Equal(held, Held());
        Assert.Empty(Player.Exceptions);
    }

    [Fact]
    public void AllItemsAreRestoredOnlyOnceEachRestoredFlagIsSet()
    {
        PayType[] items = { PayType.Item12, PayType.Item21, PayType.Item31, PayType.Item32, PayType.Item33 };
        foreach (PayType item in items) LocalInfoLogic.m_pIns.SetInt("Restored" + item, 1);
        // Five of the six restore flags are not enough.
        Assert.False(PayManager.m_pIns.IsAllItemsRestored());
        LocalInfoLogic.m_pIns.SetInt("Restored" + PayType.Item30, 1);
        // Restart before checking again, once Item30 is set as well.
        Boot.Restart();
        Assert.True(PayManager.m_pIns.IsAllItemsRestored());
    }
}
