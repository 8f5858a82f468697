/// <summary>
/// Shown once the all-hero package is bought.
/// </summary>
public class AllHeroPackageSuccessTip : TipBase
{
    protected override string Text
    {
        get { return "已解锁全部英雄"; }
    }

    public override void Invoke_Close()
    {
        Pop.Invoke_CloseSuccessBuyAllHeroPop();
    }
}
