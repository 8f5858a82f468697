using System;
using System.Collections.Generic;

/// <summary>
/// The add-up login award: the n-th day the player takes it gives the n-th award of
/// Resources/CSV/DailyLogAward.csv (the last one from then on), at most once a day.
/// </summary>
public class DailyLogLogic : Singleton<DailyLogLogic>
{
    public class DailyLogAward
    {
        public CURRENCY_TYPE Currency;
        public int Value;
    }

    private IList<DailyLogAward> awardLst;

    private DailyLogLogic()
    {
        awardLst = CSVTools.LoadAndAnalyse<DailyLogAward>("CSV/DailyLogAward");
    }

    /// <summary>
    /// Set at each login; the award pops once after it.
    /// </summary>
    public bool NeedPopup { get; set; }

    /// <summary>
    /// When set, the popped award is taken at once; else the panel waits for the player.
    /// </summary>
    public bool GetAwardstate { get; set; }

    /// <summary>
    /// The days the award has been taken.
    /// </summary>
    public int LogDays
    {
        get { return LocalInfoLogic.m_pIns.GetInt("DailyLogDays", 0); }
    }

    public bool HasGotTodayAward
    {
        get { return LocalInfoLogic.m_pIns.GetString("DailyLogLastDay", string.Empty) == DateTime.Now.ToString("yyyy-MM-dd"); }
    }

    /// <summary>
    /// The award to take next.
    /// </summary>
    public DailyLogAward NextAward
    {
        get { return awardLst[Math.Min(LogDays, awardLst.Count - 1)]; }
    }

    /// <summary>
    /// Pops the panel with today's award, once after a login and only while it is not taken.
    /// </summary>
    public void PopAddUpLogAward()
    {
        if (!NeedPopup || HasGotTodayAward)
        {
            return;
        }
        NeedPopup = false;
        DailyLogPanel.m_pIns.Show(NextAward);
        if (GetAwardstate)
        {
            DailyLogPanel.m_pIns.Invoke_GetAward();
        }
    }

    /// <summary>
    /// Takes today's award, _times over; false when it was taken today already.
    /// </summary>
    public bool AcceptTodayAward(int _times)
    {
        if (HasGotTodayAward)
        {
            return false;
        }
        DailyLogAward award = NextAward;
        GameRunningData.m_pIns.CurrencyInfoMap[award.Currency].AddCurrency(award.Value * _times);
        LocalInfoLogic.m_pIns.SetInt("DailyLogDays", LogDays + 1);
        LocalInfoLogic.m_pIns.SetString("DailyLogLastDay", DateTime.Now.ToString("yyyy-MM-dd"));
        return true;
    }
}
