/// <summary>
/// The panda hero's package: buying it buys the hero.
/// </summary>
public class PandaPackageTip : TipBase
{
    protected override string Text
    {
        get { return "熊猫礼包：解锁熊猫"; }
    }

    public void Invoke_Buy()
    {
        PayManager.m_pIns.Invoke_BuyPandaPackage();
    }
}
