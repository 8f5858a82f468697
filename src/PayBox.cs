/// <summary>
/// A box bought with currency, by its box type.
/// </summary>
public class PayBox
{
    public BOX_TYPE BoxTypeID;

    public PayBox(BOX_TYPE _boxType)
    {
        BoxTypeID = _boxType;
    }
}

/// <summary>
/// A box won in a level, by its box type.
/// </summary>
public class LevelRewards
{
    public BOX_TYPE BoxType;

    public LevelRewards(BOX_TYPE _boxType)
    {
        BoxType = _boxType;
    }
}
