/// <summary>
/// The new year (preference) package (Item30), with the number of packages left; the buy button
/// goes once the offer is over.
/// </summary>
public class NewYearPackageTip : PackageTip
{
    public UILabel NumLabel;

    protected override PayType Package
    {
        get { return PayType.Item30; }
    }

    public void RefreshNewYearPackageNum(bool _isOver, int _showNum)
    {
        NumLabel.SetText(_showNum);
        BuyBtn.SetActive(!_isOver);
    }

    public override void Invoke_Buy()
    {
        PayManager.m_pIns.Invoke_BuyPreferencePackage();
    }

    public override void Invoke_Close()
    {
        Show(false);
        Pop.Invoke_CloseDiscountIconFacePackage();
    }
}
