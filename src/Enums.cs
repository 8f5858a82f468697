using System;

public enum ATLAS_TYPE { NONE, ADD1_ATLAS, ADD2_ATLAS }

/// <summary>The name Panda stands for the panda obstacle; the names match the prefabs under Prefabs/BaoZhen.</summary>
public enum BaoZhenType { None, BaiduBear, Candy, HelloKitty, Panda }

public enum BOX_INDEX_TYPE { FIRST, SECOND, THIRD, FOURTH }

public enum BOX_TYPE { FREE, STAR, GOLD, JEWEL }

/// <summary>Values are the numbers in "id:count" award strings.</summary>
public enum ChipType
{
    Coin, Gem, Au, Lantern, MeiXianChip,
    IBDash, IBMoreHP, IBPlane, IBExCoin, IBExHP, IBExScore,
    IPDash, IPHealHP, IPShield,
    SonCloth_B, BHFatherCloth_S, MotherCloth_S, IronFaceManCloth_B, IronFaceManCloth_SS,
    // The other suits, graded A (second suit), B (third), S (fourth) and SS (fifth) as above.
    SonCloth_A, SonCloth_S, BHFatherCloth_A, BHFatherCloth_B, MotherCloth_A, MotherCloth_B,
    PandaCloth_A, PandaCloth_B, PandaCloth_S, IronFaceManCloth_A, IronFaceManCloth_S,
    // A real thing from the lantern shop's entity tab, sent by mail.
    Entity
}

/// <summary>Bit flags: a hero's unlocked suits are or-ed together.</summary>
[Flags]
public enum CLOTH_INDEX_TYPE { NONE = 0, FIRST = 1, SECOND = 2, THIRD = 4, FOURTH = 8, FIFTH = 16 }

public enum CollectType
{
    RoleUpgradeSuccess, BuyNewClotheEvent, SuitUnlockSuccess, DollClick, PKSlotTicket, ShareSuccess, ChampionshipStart,
    QuestionDone, SuitBoxUnlockSuccess, ItemUpgrade, QuestionWrong, QuestionTime, SuitIceUnlockSuccess, BoxUnlockOpen, EndlessStart
}

/// <summary>GOLD is 0; the values index the currency icon and label lists.</summary>
public enum CURRENCY_TYPE { GOLD = 0, GEM = 1 }

public enum DAILY_BOX_STATE { READY, TIMING }

public enum DB_ENV { DEV, PRD }

public enum DRIVE_TYPE { ONCE, LOOP }

public enum EFFECT_TYPE { EFFECT_POWERUP, EFFECT_LOTTORY }

public enum GAME_MODE { LEVEL_MODE, ENDLESS_MODE, RANK_MODE, PK_MODE, QINZI_MODE }

public enum GodnessGiftState { LOCKED, UNLOCKED }

/// <summary>UNLOCK: the hero is not owned yet; ACTIVE: owned.</summary>
public enum HERO_STATE { UNLOCK, ACTIVE }

/// <summary>The hero states under the names the suit preview compares them by.</summary>
public static class RoleState { public const HERO_STATE NotOwn = HERO_STATE.UNLOCK; }

/// <summary>The ids PGIAPManager.DistributeIncentiveVideoAdv hands out: 1 is gold, 2 is gems.</summary>
public enum IncentiveVideoAdvId { AdvGold1000 = 1, AdvGem5 = 2 }

public enum LANGUAGE_TYPE { CHINESE, ENGLISH }

public enum LanTernOptionItems { NewClothes, SpringFestivalGift, Entity }

public enum LEVEL_IB_ITEM { EX_HP, EX_SCORE, EX_COIN }

/// <summary>None (a miss) plus the seven slot items, eight names as LotteryView's draw ranges
/// assume; the reels and reward rows index by (int)item - 1. Gold, Gem and Shield are fixed prizes.</summary>
public enum LotteryItemType { None = 0, ScoreAdd, CoinAdd, Revive, Again, Gold, Gem, Shield }

public enum MACHINE_STATE { SLOT_BEGINNING, SLOT_SPIN, SLOT_SLOW, SLOT_DISPLAY }

/// <summary>-1 (no value) means no box is active.</summary>
public enum MagicBoxType { MBScore, MBCoin, MBHurt }

public enum OptionItem { Gold, Candy }

public enum PANEL_NAME
{
    MAIN_PANEL, PAUSE_PANEL, ITEMBEGIN_PANEL, POWERUPS_PANEL, CHARACTER_PANEL, CHOICELEVEL_PANEL, LEVELINFO_PANEL, OPENBOX_PANEL,
    PKENTERANCEPANEL, PKLOTTERY_PANEL, RANKDETAIL_PANEL, FUNNYRANKDETAIL_PANEL, LANTERNSHOPPANEL, LANTERNSHOPRULE_PANEL, REGIST_PANEL, VIPSYSTEM_PANEL,
    LOTTERY_PANEL, QINZI_PANEL,
    MAIL_PANEL
}

public enum PAY_CHANNEL { PC_THREENET, PC_APPLE }

/// <summary>The kinds of collection record.</summary>
public enum PG_COLLECT_OPC { USER_ID_INIT, SELF_ITEM, SELF_ITEM_ONCE, USE_ITEM, IAP_SUCCESS, AD_EVENT }

/// <summary>Values equal the pay items' indexes (PayItem.index). Item22 and Item23 are items 16
/// (80000 coins) and 17 (250 candies); the short names from Item19 on are the 2xx items.</summary>
public enum PayType
{
    Item1 = 1, Item2, Item3, Item4, Item5, Item6, Item7, Item8, Item9, Item10, Item11, Item12, Item13, Item14, Item15,
    Item22 = 16, Item23 = 17,
    Item200 = 200, Item19 = Item200, Item201 = 201, Item20 = Item201, Item21 = 202,
    Item230 = 230, Item30 = Item230, Item31, Item32, Item33,
    Item250 = 250, Item40 = Item250, Item251, Item41 = Item251, Item252, Item42 = Item252
}

public enum ProgressType { None, BDash, BPaperPlane, PShield, CPJump, CPMagnet, CPPaperPlane, Dash, Titan, Lightning }

public enum PROP_TYPE { DOUBLE_COIN, DOUBLE_SOUL, BOOST_AHEAD }

public enum QinZiGameTarget { HIGHERSCORE, MORECOINS, MOREFRUIT, MOREMONSTER, MORENUMBER }

public enum RoadShapeType { STRAIGHT, TURN }

public enum RolePropertyType { HP }

public enum SkillType { NULL, HealHP, Revive }

public enum SLOT_STATE { STAY, FAST, SLOW }

[Flags]
public enum STAR_TYPE { NONE = 0, STAR_1 = 1, STAR_2 = 2, STAR_3 = 4 }

public enum StudyItemType { LANTERN }

public enum TICKET_TYPE { Cu, Ag, Au }

public enum TUTORIAL_STAGE { LV_1, LV_2, FINISH }

public enum VipBuffType { }
