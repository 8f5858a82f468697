using System;

/// <summary>
/// The special offer package (Item2). Bought during a run, it carries the revive that closing
/// the tip runs.
/// </summary>
public class SpecialOfferPackageTip : PackageTip
{
    private Action gotCallBack;

    protected override PayType Package
    {
        get { return PayType.Item2; }
    }

    /// <summary>
    /// _isGot shows the "got" state instead of the buy button. _autoPop: shown by the game rather
    /// than by a tap; the tip looks the same.
    /// </summary>
    public void ShowSpecialOfferPackage(bool _isGot, bool _autoPop)
    {
        ShowPackageGet(!_isGot);
        Show(true);
    }

    /// <summary>
    /// Shows the package as got; the callback runs when the tip is closed.
    /// </summary>
    public void GetSpecialOfferPackage(Action _callBack = null)
    {
        gotCallBack = _callBack;
        showGot();
    }

    public override void Invoke_Buy()
    {
        PayManager.m_pIns.Invoke_BuySpecialOfferPackage();
    }

    public override void Invoke_Close()
    {
        base.Invoke_Close();
        Action _callBack = gotCallBack;
        gotCallBack = null;
        if (_callBack != null)
        {
            _callBack();
        }
    }
}
