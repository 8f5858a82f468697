/// <summary>
/// The level being played: InitLevelInfo makes a level the current one.
/// </summary>
public class LevelRoadConfigManager
{
    private LevelRoadConfigManager() { }

    public int CurLevelId { get; private set; }

    public void InitLevelInfo(int _levelId)
    {
        CurLevelId = _levelId;
    }
}
