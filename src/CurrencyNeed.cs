/// <summary>
/// Holds a level and three arrays of currency type/value pairs, set only through the constructors.
/// The copy constructor copies array references, so the copy and the source share the same arrays,
/// and changing an element in one shows in the other.
/// </summary>
public class CurrencyNeed
{
    public CurrencyNeed(int _level, CurrencyTypeValuePair[] _ucArr, CurrencyTypeValuePair[] _ppArr, CurrencyTypeValuePair[] _spArr)
    {
        Level = _level;
        UCArr = _ucArr;
        PPArr = _ppArr;
        SPArr = _spArr;
    }

    public CurrencyNeed(CurrencyNeed _cn)
    {
        Level = _cn.Level;
        UCArr = _cn.UCArr;
        PPArr = _cn.PPArr;
        SPArr = _cn.SPArr;
    }

    public int Level
    {
        get;
        private set;
    }

    public CurrencyTypeValuePair[] UCArr
    {
        get;
        private set;
    }

    public CurrencyTypeValuePair[] PPArr
    {
        get;
        private set;
    }

    public CurrencyTypeValuePair[] SPArr
    {
        get;
        private set;
    }
}
