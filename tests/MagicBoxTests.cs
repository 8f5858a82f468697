/*
 * Checks the magic box table read at boot, also under a comma-decimal culture, and the buffs of an
 * activated box across a restart.
 */
using UnityEngine;
using Xunit;

public class MagicBoxTests
{
    [Fact]
    public void TableLoadsFromTheXmlWithDefaultPrices()
    {
        Boot.Start();
        MagicBoxInfo coinBox = MagicBoxManager.m_pIns.MBConfig.MBConfigInfo.MBConfigMap[MagicBoxType.MBCoin];
        Assert.Equal(3, MagicBoxManager.m_pIns.MBConfig.MBConfigInfo.MBConfigMap.Count);
        Assert.Equal(0.25f, coinBox.Map[1].EV);
        Assert.Equal(CURRENCY_TYPE.GOLD, coinBox.Map[1].PPArr[0].CurrencyType);
        // Entry 1 of the coin box: EV 0.25, a gold price first and 20 as the second price value.
        Assert.Equal(20, coinBox.Map[1].PPArr[1].CurrencyValue);
        // A device whose region writes decimals with a comma reads the table the same.
        Boot.RestartIn("de-DE");
        Assert.Equal(0.25f, MagicBoxManager.m_pIns.MBConfig.MBConfigInfo.MBConfigMap[MagicBoxType.MBCoin].Map[1].EV);
    }

    [Fact]
    public void ActivatedBoxChangesTheBuffsAndSurvivesARestart()
    {
        Boot.Start();
        Assert.Equal(100, MBSystem.m_pIns.GetCurCoin(100));
        Assert.Equal(15, MBSystem.m_pIns.GetCurHurt(15));
        Boot.Click("MagicBoxManager", "Invoke_RandomMB");
        // The drawn box is random, so expected and got are indexed by its type value: 0 score 100
        // to 110, 1 coin 100 to 125, 2 hurt 15 to 10.
        var active = (MagicBoxType)MagicBoxManager.m_pIns.MBRunningData.CurActiveMB;
        int[] expected = { 110, 125, 10 };
        int[] got = { MBSystem.m_pIns.GetCurScore(100), MBSystem.m_pIns.GetCurCoin(100), MBSystem.m_pIns.GetCurHurt(15) };
        Assert.Equal(expected[(int)active], got[(int)active]);
        Boot.Restart();
        Assert.Equal((int)active, MagicBoxManager.m_pIns.MBRunningData.CurActiveMB);
        Assert.Equal(expected[(int)active], new[] { MBSystem.m_pIns.GetCurScore(100), MBSystem.m_pIns.GetCurCoin(100), MBSystem.m_pIns.GetCurHurt(15) }[(int)active]);
        // After Reset no buff applies, so coin is back to 100.
        MBSystem.m_pIns.Reset();
        Assert.Equal(100, MBSystem.m_pIns.GetCurCoin(100));
    }
}
