/// <summary>
/// The super package (Item4).
/// </summary>
public class SuperPackageTip : PackageTip
{
    protected override PayType Package
    {
        get { return PayType.Item4; }
    }

    /// <summary>
    /// Both buttons hand off to Pop; Invoke_Close does not call the base, so nothing here hides the
    /// tip or plays the button sound.
    /// </summary>
    public override void Invoke_Buy()
    {
        Pop.Invoke_BuySuperPackageBtn();
    }

    public override void Invoke_Close()
    {
        Pop.Invoke_CloseSuperPackage();
    }
}
