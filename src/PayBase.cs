using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The base of the pay channels: the channel's items, made by InitData when the channel is
/// created, and the calls PGIAPManager makes on it. A channel with no billing of its own drops a
/// purchase, and no result comes back.
/// </summary>
public class PayBase
{
    public string channelName = string.Empty;
    public List<PayItem> itemList = new List<PayItem>();
    /// <summary>
    /// Whether the channel can take payments now; set once its plugin is ready.
    /// </summary>
    public bool billingSupported = false;

    public PayBase()
    {
        InitData();
    }

    /// <summary>
    /// The item of that index (PayItem.index, the PayType value), or null when the channel has none.
    /// </summary>
    public PayItem this[int _index]
    {
        get
        {
            return itemList.Find((_item) => _item.index == _index);
        }
    }

    /// <summary>
    /// Fills channelName and itemList.
    /// </summary>
    public virtual void InitData()
    {
        channelName = "None";
    }

    /// <summary>
    /// Readies the channel's plugin, which answers to the object and method named.
    /// </summary>
    public virtual void InitPlugin(string _receiverName, string _receiveMethod)
    {
        Debug.Log("PayBase InitPlugin: channel " + channelName + " has no plugin to answer " + _receiverName + "." + _receiveMethod);
    }

    public virtual bool canMakePayments()
    {
        return billingSupported;
    }

    public virtual void Buy(PayItem _item)
    {
        Debug.Log("PayBase Buy: channel " + channelName + " has no billing for item " + _item.id);
    }

    /// <summary>
    /// Asks the store for the items the player owns; a channel with no store owns nothing.
    /// </summary>
    public virtual void QueryInventory()
    {
        Debug.Log("PayBase QueryInventory: channel " + channelName + " has no store inventory");
    }

    /// <summary>
    /// Records a purchase that did not succeed, with the channel's result.
    /// </summary>
    public virtual void CollectInfoForPayment(string _result, PayItem _payItem)
    {
        Debug.Log("Payment on " + channelName + " not made: " + _result + " (" + (_payItem == null ? "?" : _payItem.name) + ")");
    }
}
