/// <summary>
/// An int kept in memory in its IntEncry form, so the plain number is not found by a memory scan.
/// </summary>
public struct Int
{
    private int encValue;

    public static explicit operator Int(int _value)
    {
        Int ret = new Int();
        ret.encValue = _value.IntEncry();
        return ret;
    }

    public static explicit operator int(Int _value)
    {
        return _value.encValue.IntDecry();
    }

    public static Int operator +(Int _a, int _b)
    {
        return (Int)((int)_a + _b);
    }

    public static Int operator --(Int _a)
    {
        return (Int)((int)_a - 1);
    }

    public override string ToString()
    {
        return ((int)this).ToString();
    }
}
