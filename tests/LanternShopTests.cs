/*
 * Drives the lantern shop panel through UI clicks against a GameServer running in the same
 * process, and checks lantern counts, unlocks, currency and which objects are shown. Each test
 * calls Open, which sets GAME_HOSTS, boots the game, sets the lantern count and brings the panel
 * in. Dispose clears GAME_HOSTS after every test so the mapping does not carry into tests that
 * never set it. The server is static, so every test shares it and its port. The entity tab needs
 * the server, which is why one test opens with no host and expects a failed request instead of
 * items.
 */
using System;
using System.Linq;
using LitJson;
using Servers;
using UnityEngine;
using Xunit;

/// <summary>The lantern shop, with the game server in-process.</summary>
public class LanternShopTests : IDisposable
{
    /// <summary>
    /// Shared by every test in the class; Open builds the host mapping from its Port.
    /// </summary>
    static readonly GameServer game = new GameServer(0);

    /// <summary>
    /// A getter, so each use reads the lantern entry of the current GameRunningData, also after
    /// Boot.Start or Boot.Restart.
    /// </summary>
    static GameRunningData.Collection.CollectionItem Lantern { get { return GameRunningData.m_pIns.CollectionManager.PersistantCollectionMap[StudyItemType.LANTERN]; } }

    /// <summary>
    /// The count is written after Boot.Start and before BringIn, so the panel shows this value when
    /// it opens, 700 by default, as the first test checks with lanternNumText: 700.
    /// </summary>
    static void Open(bool _server = true, int _lanterns = 700)
    {
        // Set ahead of Boot.Start so the booted game runs with this mapping; passing null removes
        // the variable, leaving the game with no route to the server.
        Environment.SetEnvironmentVariable("GAME_HOSTS", _server ? "game-api.example=127.0.0.1:" + game.Port : null);
        Boot.Start();
        Lantern.ItemCount = _lanterns;
        Boot.Click("UI Root", "BringIn", "LANTERNSHOPPANEL");
    }

    /// <summary>
    /// GameObject.Find returns only active objects, so a hidden tab or item counts as not shown.
    /// </summary>
    static bool Shown(string _name) { return GameObject.Find(_name) != null; }

    /// <summary>
    /// Matches the end of a rendered line, so a test can give just the tail of a path.
    /// </summary>
    static bool Sees(string _line) { return Player.Render().Any(_l => _l.EndsWith(_line)); }

    public void Dispose() { Environment.SetEnvironmentVariable("GAME_HOSTS", null); }

    [Fact]
    public void OpensOnTheClothesTabWithTheLanternCountAndSwitchesTabs()
    {
        Open();
        Assert.True(Sees("lanternNumText: 700"));
        // With the server reachable the shop opens on clothes with OptionBar1 shown; the gift list
        // stays hidden until its tab is clicked.
        Assert.True(Shown("NewClothes") && Shown("OptionBar1") && !Shown("SpringFestivalGift"));
        Boot.Click("LANTERNSHOPPANEL", "Invoke_SpringFestivalGift");
        Assert.True(Shown("GiftItem0") && !Shown("NewClothes"));
        Boot.Click("LANTERNSHOPPANEL", "Invoke_ShowEntity");
        Assert.True(Sees("Entity/EntityItem1/NameLab: Lantern lamp"));
        // The server's entity list fills EntityItem0 and EntityItem1 only, so EntityItem2 does not
        // exist.
        Assert.False(Shown("GiftItem0") || Shown("EntityItem2"));
    }

    [Fact]
    public void ClothAndGiftAreExchangedWhenEnoughLanternsAndRefusedOtherwise()
    {
        Open();
        Boot.Click("ClothItem0", "Invoke_Exchange");
        // ClothItem0 costs 300 lanterns: 700 - 300 = 400.
        Assert.Equal(400, Lantern.ItemCount);
        Assert.True(Singleton<SuitManager>.Instance.SuitIsUnlock(ChipType.MotherCloth_B));
        Assert.True(Sees("ExchangeAwardSuccessTip(Clone)/ContentLabel: MotherCloth_B x1"));
        Assert.False(Shown("ClothItem0"));
        Boot.Click("ClothItem2", "Invoke_Exchange");
        // ClothItem2 is refused with 400 lanterns, so the count stays and the fail tip shows.
        Assert.Equal(400, Lantern.ItemCount);
        Assert.True(Shown("ExchangeFailTip(Clone)"));
        Boot.Click("LANTERNSHOPPANEL", "Invoke_SpringFestivalGift");
        int gold = (int)GameRunningData.m_pIns.CurrencyInfoMap[CURRENCY_TYPE.GOLD].CurrencyValue;
        Boot.Click("GiftItem0", "Invoke_Exchange");
        // GiftItem0 costs 50: 400 - 50 = 350, and pays 2000 gold, measured against the gold read
        // just before the click.
        Assert.Equal(350, Lantern.ItemCount);
        Assert.Equal(gold + 2000, GameRunningData.m_pIns.CurrencyInfoMap[CURRENCY_TYPE.GOLD].CurrencyValue);
        Assert.True(Sees("ExchangeAwardSuccessTip(Clone)/ContentLabel: Coin x2000"));
    }

    [Fact]
    public void EntitiesLoadFromTheServerAndAnExchangeShowsItsSuccessTip()
    {
        Open();
        Boot.Click("LANTERNSHOPPANEL", "Invoke_ShowEntity");
        Boot.Click("EntityItem0", "Invoke_Exchange");
        // EntityItem0 costs 200: 700 - 200 = 500; EntityItem1 is then refused at 500.
        Assert.Equal(500, Lantern.ItemCount);
        Assert.True(Sees("ExchangeEntitySuccessTip(Clone)/ContentLabel: Entity 兑换成功"));
        Boot.Click("EntityItem1", "Invoke_Exchange");
        Assert.Equal(500, Lantern.ItemCount);
        Assert.True(Shown("ExchangeFailTip(Clone)"));
    }

    [Fact]
    public void WithTheServerDownTheEntityLoadFailsCleanly()
    {
        Open(false);
        // With no host the shop shows OptionBar0 in place of OptionBar1.
        Assert.True(Shown("OptionBar0") && !Shown("OptionBar1"));
        Boot.Click("LANTERNSHOPPANEL", "Invoke_ShowEntity");
        // The failed request shows its tip and leaves the clothes tab in place without raising any
        // exception.
        Assert.True(Shown("RequestFailNewTip(Clone)") && Shown("NewClothes") && !Shown("EntityItem0"));
        Assert.Empty(Player.Exceptions);
    }

    [Fact]
    public void TheRulePanelAndTheMailPanelWithItsCountOpenAndReturn()
    {
        Open();
        Boot.Click("LANTERNSHOPPANEL", "Invoke_OpenRule");
        Assert.Equal(PANEL_NAME.LANTERNSHOPRULE_PANEL, UILogic.m_pIns.CurPanelName);
        Boot.Click("LANTERNSHOPRULE_PANEL", "Invoke_Return");
        Assert.Equal(PANEL_NAME.LANTERNSHOPPANEL, UILogic.m_pIns.CurPanelName);
        Boot.Click("LANTERNSHOPPANEL", "Invoke_GotoMail");
        // Returning from the mail panel, as from the rule panel, makes LANTERNSHOPPANEL current
        // again.
        Assert.True(Sees("MAIL_PANEL/MailCountLab: 邮件: 1"));
        Boot.Click("MAIL_PANEL", "Invoke_Return");
        Assert.Equal(PANEL_NAME.LANTERNSHOPPANEL, UILogic.m_pIns.CurPanelName);
    }

    [Fact]
    public void TheOneTimeGiftGoesForGoodAndTheNoticeShowsWhenEverySuitIsBought()
    {
        // 2000 lanterns cover the one-time gift and all three suits.
        Open(true, 2000);
        Boot.Click("LANTERNSHOPPANEL", "Invoke_SpringFestivalGift");
        int au = Singleton<PKLotteryManager>.Instance.GetPKLotteryNumber(TICKET_TYPE.Au);
        Boot.Click("GiftItem4", "Invoke_Exchange");
        Assert.Equal(au + 1, Singleton<PKLotteryManager>.Instance.GetPKLotteryNumber(TICKET_TYPE.Au));
        Boot.Restart();
        Boot.Click("UI Root", "BringIn", "LANTERNSHOPPANEL");
        Boot.Click("LANTERNSHOPPANEL", "Invoke_SpringFestivalGift");
        // GiftItem4 is still gone after a fresh boot while GiftItem3 is offered, so the one-time
        // gift is kept in saved state.
        Assert.True(Shown("GiftItem3") && !Shown("GiftItem4"));
        Boot.Click("LANTERNSHOPPANEL", "Invoke_NewClothes");
        foreach (string item in new[] { "ClothItem0", "ClothItem1", "ClothItem2" })
        {
            // Checked before each click, so the notice shows only after the last suit.
            Assert.False(Shown("NewSuitIsMakeObj"));
            Boot.Click(item, "Invoke_Exchange");
        }
        Assert.True(Shown("NewSuitIsMakeObj"));
        // Gift and suits took 1800 of 2000; with ClothItem0 at 300, GiftItem4, ClothItem1 and
        // ClothItem2 together cost 1500.
        Assert.Equal(200, Lantern.ItemCount);
    }

    [Fact]
    public void TheEntityBarFollowsTheActivityWeekWhileTheShopIsOpen()
    {
        Open();
        // Replaces the entity season with one beginning _days after server time and lasting seven
        // days, then runs a frame so the open panel reacts without reopening.
        Action<int> week = (_days) =>
        {
            DateTime begin = ActivityLogic.m_pIns.CurServerTime.AddDays(_days);
            // ToString("s") writes the sortable ISO 8601 form with no time zone.
            EntityDetailInfoManager.Instance.Init(JsonMapper.ToObject("{\"enable\":true,\"entity_list\":[],\"season\":{\"id\":5,\"begin_time\":\"" + begin.ToString("s") + "\",\"end_time\":\"" + begin.AddDays(7).ToString("s") + "\"}}"));
            Player.Frame();
        };
        // Eight days out hides the entity bar and three days out shows it with its countdown, so
        // the switch point lies between those two.
        week(8);
        Assert.True(Shown("OptionBar0") && !Shown("OptionBar1") && Shown("NewClothes"));
        week(3);
        Assert.True(Shown("OptionBar1") && Shown("EntityItem0"));
        Assert.True(Sees("OptionBar1/entityDateTxt: 距离兑换开启还有"));
    }
}
