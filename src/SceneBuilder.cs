/// <summary>
/// What the run's roads are built from: the first road is of FirstRoadType (the level's scene);
/// after RoadNumberToChange roads the scene changes theme.
/// </summary>
public class SceneBuilder
{
    private static SceneBuilder _pIns = null;

    public static SceneBuilder m_pIns
    {
        get
        {
            if (_pIns == null)
            {
                _pIns = new SceneBuilder();
            }
            return _pIns;
        }
    }

    public static int RoadNumberToChange = 10;

    public int FirstRoadType;
}
