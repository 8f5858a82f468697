/// <summary>
/// The Mr Right (father hero) package (Item41); a purchase closes it.
/// </summary>
public class MrRightPackageTip : PackageTip
{
    protected override PayType Package
    {
        get { return PayType.Item41; }
    }

    public override void Invoke_Buy()
    {
        PayManager.m_pIns.Invoke_BuyMrRightPackage();
    }
}
