/// <summary>
/// The free package (Item1), claimed without billing.
/// </summary>
public class FreePackageTip : PackageTip
{
    protected override PayType Package
    {
        get { return PayType.Item1; }
    }

    /// <summary>
    /// Shows the package as got, after a purchase through billing.
    /// </summary>
    public void GetFreePackage()
    {
        showGot();
    }

    public override void Invoke_Buy()
    {
        PayManager.m_pIns.Invoke_BuyFreePackage();
    }

    public override void Invoke_Close()
    {
        Pop.Invoke_CloseFreePackage();
    }
}
