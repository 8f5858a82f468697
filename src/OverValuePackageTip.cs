/// <summary>
/// The over-value package (Item3).
/// </summary>
public class OverValuePackageTip : PackageTip
{
    /// <summary>
    /// PackageTip lists this purchase's contents from PayManager.PurchaseConfigMap whenever the tip
    /// is shown.
    /// </summary>
    protected override PayType Package
    {
        get { return PayType.Item3; }
    }

    /// <summary>
    /// The purchase goes through the pop-up logic, not PayManager directly.
    /// </summary>
    public override void Invoke_Buy()
    {
        Pop.Invoke_BuyOverValuePackageBtn();
    }

    public override void Invoke_Close()
    {
        Pop.Invoke_CloseOverValuePackage();
    }
}
