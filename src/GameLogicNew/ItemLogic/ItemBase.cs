namespace GameLogicNew.ItemLogic
{
    /// <summary>
    /// An item used in a run: its type, its effect value and what happens when it begins and ends.
    /// </summary>
    public class ItemBase
    {
        public ItemBase(int _type, float _effectValue)
        {
            Type = _type;
            EffectValue = _effectValue;
        }

        public int Type { get; private set; }

        public float EffectValue { get; private set; }

        public virtual void BeginItem()
        {
        }

        public virtual void EndItem()
        {
        }
    }
}
