using System;

/// <summary>
/// An amount of one currency, e.g. a price or the player's balance. Each change is reported
/// through OnCurrencyNumChange with the new amount.
/// </summary>
public class CurrencyTypeValuePair
{
    public event Action<int> OnCurrencyNumChange;

    public CurrencyTypeValuePair(CURRENCY_TYPE _type, int _value)
    {
        CurrencyType = _type;
        CurrencyValue = _value;
    }

    public CURRENCY_TYPE CurrencyType
    {
        get;
        private set;
    }

    public int CurrencyValue
    {
        get;
        private set;
    }

    public void AddCurrency(int _delta)
    {
        CurrencyValue += _delta;
        if (OnCurrencyNumChange != null)
        {
            OnCurrencyNumChange(CurrencyValue);
        }
    }

    public void UseCurrency(int _delta)
    {
        AddCurrency(-_delta);
    }
}
