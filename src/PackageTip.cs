using UnityEngine;

/// <summary>
/// A package offer: lists what the package holds (its entry in PayManager.PurchaseConfigMap) and
/// has a buy button, which is replaced by "got" once the package is bought.
/// </summary>
public abstract class PackageTip : TipBase
{
    public GameObject BuyBtn;

    public UILabel GotLabel;

    /// <summary>
    /// The purchase whose contents the tip lists.
    /// </summary>
    protected abstract PayType Package { get; }

    public override void Show(bool _state)
    {
        if (_state)
        {
            ContentLabel.SetText(AwardText(PayManager.m_pIns.PurchaseConfigMap[Package]));
        }
        base.Show(_state);
    }

    /// <summary>
    /// _autoPop: shown by the game rather than by a tap; the tip looks the same.
    /// </summary>
    public void Show(bool _state, bool _autoPop)
    {
        Show(_state);
    }

    /// <summary>
    /// True shows the buy button, false the "got" state that follows a purchase.
    /// </summary>
    public void ShowPackageGet(bool _state)
    {
        BuyBtn.SetActive(_state);
        GotLabel.SetText(_state ? string.Empty : "已领取");
    }

    /// <summary>
    /// Shows the tip in the "got" state.
    /// </summary>
    protected void showGot()
    {
        ShowPackageGet(false);
        Show(true);
    }

    /// <summary>
    /// The buy button.
    /// </summary>
    public abstract void Invoke_Buy();
}
