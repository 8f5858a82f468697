/// <summary>
/// The goddess (mother hero) package (Item42); a purchase closes it.
/// </summary>
public class GoddesPackageTip : PackageTip
{
    protected override PayType Package
    {
        get { return PayType.Item42; }
    }

    public override void Invoke_Buy()
    {
        PayManager.m_pIns.Invoke_BuyGoddesPackage();
    }
}
