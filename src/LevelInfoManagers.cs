using System.Collections.Generic;

/// <summary>
/// The player's level progress: LevelProgress is the highest level open (saved, 1 at first), and
/// each open level keeps the stars won on it (saved as "LevelStar_&lt;id&gt;").
/// </summary>
public class LevelRunningInfoManager
{
    public class LevelInfo
    {
        public STAR_TYPE LevelStar;
    }

    private LevelRunningInfoManager() { }

    public int LevelProgress
    {
        get { return LocalInfoLogic.m_pIns.GetInt("LevelProgress", 1); }
    }

    /// <summary>
    /// The open levels, 1 to LevelProgress, with their stars.
    /// </summary>
    public IDictionary<int, LevelInfo> LevelInfoMap
    {
        get
        {
            IDictionary<int, LevelInfo> map = new Dictionary<int, LevelInfo>();
            for (int id = 1; id <= LevelProgress; id++)
            {
                map[id] = new LevelInfo { LevelStar = (STAR_TYPE)LocalInfoLogic.m_pIns.GetInt("LevelStar_" + id, 0) };
            }
            return map;
        }
    }
}

/// <summary>
/// The result of the level being played: set back to no star when a level is chosen.
/// </summary>
public class LevelFinishLogic
{
    private LevelFinishLogic() { }

    public int LevelId { get; private set; }

    public STAR_TYPE GotStar { get; private set; }

    public void InitLevelInfo()
    {
        LevelId = Singleton<LevelRoadConfigManager>.Instance.CurLevelId;
        GotStar = STAR_TYPE.NONE;
    }
}

/// <summary>
/// The boxes won in levels, waiting on the box bar until opened: at most MaxBoxNum; BoxNum and
/// whether one box's timer runs are saved.
/// </summary>
public class BoxInfoManager
{
    public class LevelBoxRunningInfo
    {
        public const int MaxBoxNum = 4;

        public int BoxNum
        {
            get { return LocalInfoLogic.m_pIns.GetInt("LevelBoxNum", 0); }
            set { LocalInfoLogic.m_pIns.SetInt("LevelBoxNum", System.Math.Max(0, System.Math.Min(MaxBoxNum, value))); }
        }

        public bool IsFull
        {
            get { return BoxNum >= MaxBoxNum; }
        }

        /// <summary>
        /// Whether a box's opening timer runs.
        /// </summary>
        public bool IsTiming
        {
            get { return LocalInfoLogic.m_pIns.GetInt("LevelBoxTiming", 0) == 1; }
            set { LocalInfoLogic.m_pIns.SetInt("LevelBoxTiming", value ? 1 : 0); }
        }
    }

    private BoxInfoManager() { }

    public LevelBoxRunningInfo BoxRunningInfo { get; } = new LevelBoxRunningInfo();
}

/// <summary>
/// What each level holds (CSV/LevelContent): the scene its road starts in.
/// </summary>
public class BoxContentManager
{
    public class LevelContent
    {
        public int LevelId;
        public int InitSceneType;
    }

    private readonly IList<LevelContent> levelLst = CSVTools.LoadAndAnalyse<LevelContent>("CSV/LevelContent");

    private BoxContentManager() { }

    public LevelContent GetLevelInfo(int _levelId)
    {
        foreach (LevelContent level in levelLst)
        {
            if (level.LevelId == _levelId)
                return level;
        }
        return null;
    }
}
