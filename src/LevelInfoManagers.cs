using System;
using System.Collections.Generic;
using System.Linq;
using PG;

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
/// The boxes won in levels, waiting on the box bar until opened: one a slot, at most MaxBoxNum,
/// each saved as "LevelBox_&lt;slot&gt;" = its level, and the end of its unlock timer once started.
/// </summary>
public class BoxInfoManager
{
    public class LevelBoxRunningInfo
    {
        public const int MaxBoxNum = 4;

        private IEnumerable<BoxData> boxes
        {
            get { return Enum.GetValues(typeof(BOX_INDEX_TYPE)).Cast<BOX_INDEX_TYPE>().Select(GetBox).Where(_box => _box != null); }
        }

        public int BoxNum
        {
            get { return boxes.Count(); }
        }

        public bool IsFull
        {
            get { return BoxNum >= MaxBoxNum; }
        }

        /// <summary>
        /// The box in the slot, or null.
        /// </summary>
        public BoxData GetBox(BOX_INDEX_TYPE _index)
        {
            string[] saved = LocalInfoLogic.m_pIns.GetString("LevelBox_" + _index, string.Empty).Split(';');
            if (saved[0].Length == 0)
                return null;
            return new BoxData { LevelId = int.Parse(saved[0]), EndTime = saved.Length > 1 ? new DateTime(long.Parse(saved[1])) : (DateTime?)null };
        }

        /// <summary>
        /// Puts the box in the slot; null empties it.
        /// </summary>
        public void SetBox(BOX_INDEX_TYPE _index, BoxData _box)
        {
            LocalInfoLogic.m_pIns.SetString("LevelBox_" + _index, _box == null ? string.Empty : _box.LevelId + (_box.EndTime == null ? string.Empty : ";" + _box.EndTime.Value.Ticks));
        }

        /// <summary>
        /// Starts the box's unlock timer, unless as many boxes are timing as the VIP level allows
        /// (one, and one more a VIP level): then false. A box already started stays as it is.
        /// </summary>
        public bool StartTiming(BOX_INDEX_TYPE _index)
        {
            BoxData box = GetBox(_index);
            if (box.EndTime == null)
            {
                if (boxes.Count(_box => _box.EndTime != null && !_box.IsReady) > Singleton<VipRunningData>.Instance.CurVipLevel)
                    return false;
                box.EndTime = DateTime.Now.AddMinutes(box.Content.UnlockMinutes);
                SetBox(_index, box);
            }
            return true;
        }

        /// <summary>
        /// Takes the box off the bar and grants its award, which it returns.
        /// </summary>
        public IDictionary<ChipType, int> OpenBox(BOX_INDEX_TYPE _index)
        {
            IDictionary<ChipType, int> award = GetBox(_index).Content.Award;
            SetBox(_index, null);
            foreach (KeyValuePair<ChipType, int> pair in award)
            {
                GameRunningData.m_pIns.AcceptReward(pair);
            }
            return award;
        }
    }

    private BoxInfoManager() { }

    public LevelBoxRunningInfo BoxRunningInfo { get; } = new LevelBoxRunningInfo();
}

/// <summary>
/// What each level holds (CSV/LevelContent): the scene its road starts in, and the box it gives:
/// its type, unlock minutes and award ("Coin:300;Gem:2").
/// </summary>
public class BoxContentManager
{
    public class LevelContent
    {
        public int LevelId;
        public int InitSceneType;
        public BOX_TYPE BoxType;
        public int UnlockMinutes;
        public string BoxAward;

        public IDictionary<ChipType, int> Award
        {
            get { return BoxAward.Split(';').Select(_item => _item.Split(':')).ToDictionary(_pair => _pair[0].Convert2EnumType<ChipType>(), _pair => int.Parse(_pair[1])); }
        }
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
