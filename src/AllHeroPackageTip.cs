/// <summary>
/// The all-hero package (Item21), which unlocks every hero.
/// </summary>
public class AllHeroPackageTip : TipBase
{
    protected override string Text
    {
        get { return "全英雄礼包：解锁全部英雄"; }
    }

    public void Invoke_Buy()
    {
        PayManager.m_pIns.Invoke_BuyAllHeroPackage();
    }
}
