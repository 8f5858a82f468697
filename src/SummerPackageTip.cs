/// <summary>
/// The summer package (Item40), with the number of packages left.
/// </summary>
public class SummerPackageTip : PackageTip
{
    public UILabel NumLabel;

    protected override PayType Package
    {
        get { return PayType.Item40; }
    }

    public void UpdatePackageNumber(string _numStr)
    {
        NumLabel.SetText(_numStr);
    }

    /// <summary>
    /// Shows the package as bought, after a purchase.
    /// </summary>
    public void successPurchasePop()
    {
        showGot();
    }

    public override void Invoke_Buy()
    {
        PayManager.m_pIns.Invoke_BuySummerPackage(successPurchasePop);
    }
}
