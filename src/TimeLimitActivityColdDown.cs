/// <summary>
/// The time-limited Iron Face package: FaceIconGetNum is how many of it may still be got today; it
/// goes back to FaceIconGetNumDaily on the first server-time sync of each server day.
/// </summary>
public class TimeLimitActivityColdDown
{
    private static TimeLimitActivityColdDown _instance = null;

    public static TimeLimitActivityColdDown instance
    {
        get
        {
            if (_instance == null)
            {
                _instance = new TimeLimitActivityColdDown();
            }
            return _instance;
        }
    }

    public const int FaceIconGetNumDaily = 1;

    /// <summary>
    /// Set once the package is bought: its countdown is over for this session.
    /// </summary>
    public bool m_bIsCountDownOver;

    public int FaceIconGetNum
    {
        get { return LocalInfoLogic.m_pIns.GetInt("FaceIconGetNum", FaceIconGetNumDaily); }
    }

    /// <summary>
    /// Shows on the package tip how many are left today; the offer is over once bought or when
    /// none is left.
    /// </summary>
    public void StartPackageNumDown()
    {
        PopPackageLogic.m_pIns.RefreshNewYearPackageNum(m_bIsCountDownOver || FaceIconGetNum <= 0, FaceIconGetNum);
    }

    public void RefreshFaceIconGetNum()
    {
        string today = Singleton<ServerTimeManager>.Instance.CurTime.ToString("yyyy-MM-dd");
        if (LocalInfoLogic.m_pIns.GetString("FaceIconGetDate", string.Empty) != today)
        {
            LocalInfoLogic.m_pIns.SetInt("FaceIconGetNum", FaceIconGetNumDaily);
            LocalInfoLogic.m_pIns.SetString("FaceIconGetDate", today);
        }
    }
}
