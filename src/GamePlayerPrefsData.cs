/// <summary>
/// Saved values that count for one server day only: whether today's month package was got, the
/// free revives and the video revives used today. A new day reads them as 0.
/// </summary>
public class GamePlayerPrefsData : Singleton<GamePlayerPrefsData>
{
    private GamePlayerPrefsData() { }

    public int HaveGetTodayMonthPackage
    {
        get { return getToday("HaveGetTodayMonthPackage"); }
    }

    public int TodayfreeResurrect
    {
        get { return getToday("TodayfreeResurrect"); }
    }

    public int VideoReviveTimes
    {
        get { return getToday("VideoReviveTimes"); }
        set { setToday("VideoReviveTimes", value); }
    }

    public void SethaveGetTodayMonthPackageValue(int _value)
    {
        setToday("HaveGetTodayMonthPackage", _value);
    }

    public void SetTodayfreeResurrectValue(int _value)
    {
        setToday("TodayfreeResurrect", _value);
    }

    private static string today
    {
        get
        {
            ServerTimeManager time = Singleton<ServerTimeManager>.Instance;
            return (time.TickEnable ? time.CurTime : System.DateTime.Now).ToString("yyyy-MM-dd");
        }
    }

    private static int getToday(string _key)
    {
        return LocalInfoLogic.m_pIns.GetString(_key + "_Date", string.Empty) == today ? LocalInfoLogic.m_pIns.GetInt(_key, 0) : 0;
    }

    private static void setToday(string _key, int _value)
    {
        LocalInfoLogic.m_pIns.SetInt(_key, _value);
        LocalInfoLogic.m_pIns.SetString(_key + "_Date", today);
    }
}
