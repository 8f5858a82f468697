namespace GameLogicNew.ItemLogic
{
    /// <summary>
    /// An item's level with the cool-downs of its use in a run: CD in level mode, CD4Rank in rank
    /// mode (seconds).
    /// </summary>
    public class ItemInfoAdvance : ItemInfoBase
    {
        public ItemInfoAdvance(int _level, CurrencyTypeValuePair[] _upgradeCurrency, float _effectValue, float _cd, float _cd4Rank) : base(_level, _upgradeCurrency, _effectValue)
        {
            CD = _cd;
            CD4Rank = _cd4Rank;
        }

        public float CD { get; private set; }
        public float CD4Rank { get; private set; }
    }
}
