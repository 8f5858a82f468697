/// <summary>
/// Extends a CurrencyNeed with an EV value, built either from a level and three currency arrays or
/// from an existing need.
/// </summary>
public class CurrencyNeedAdvance : CurrencyNeed
{
	public float EV;

	public CurrencyNeedAdvance(int _level, CurrencyTypeValuePair[] _ucArr, CurrencyTypeValuePair[] _ppArr, CurrencyTypeValuePair[] _spArr, float _ev) : base(_level, _ucArr, _ppArr, _spArr)
	{
		this.EV = _ev;
	}

	public CurrencyNeedAdvance(CurrencyNeed _cn, float _ev) : base(_cn)
	{
		this.EV = _ev;
	}
}
