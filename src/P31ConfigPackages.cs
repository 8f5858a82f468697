public enum CoinState
{
    /// <summary>
    /// Values start at 1, so a default (zero) CoinState matches no named state.
    /// </summary>
    Coin_Wait = 1,
    Coin_Sorb = 2
}

public enum CoinListType
{
    COINLIST_STRAIGHT = 1,//直线升起的金币
    COINLIST_CURVE = 2,//弧线升起的金币
}

public enum DEATH_TYPE
{
    BURN,//烧死
    MONSTER,//怪物吃死
    BLOCK,//碰死
}
