using System;

/// <summary>
/// One product of the pay channel: its index in the channel's list, store id, name and price.
/// </summary>
public class PayItem
{
    public int index;
    public string id;
    public string name;
    /// <summary>
    /// The price, a float as the channels' lists give it, so that cash * 100 is the price in cents.
    /// </summary>
    public float cash;
    /// <summary>
    /// The order of the purchase under way, made by CreateOrderID.
    /// </summary>
    public string orderId;
    /// <summary>
    /// The store's extra numbers for the product, if any.
    /// </summary>
    public int[] extraData;

    public PayItem(int _index, string _id, string _name, double _cash)
        : this(_index, _id, _name, _cash, new int[] { })
    {
    }

    public PayItem(int _index, string _id, string _name, double _cash, int[] _extraData)
    {
        index = _index;
        id = _id;
        name = _name;
        cash = (float)_cash;
        extraData = _extraData;
    }

    /// <summary>
    /// A new order id from the time and the product, e.g. "20261213164111123_7".
    /// </summary>
    public void CreateOrderID()
    {
        orderId = DateTime.Now.ToString("yyyyMMddHHmmssfff") + "_" + index;
    }
}
