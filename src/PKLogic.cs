using System.Collections.Generic;

/// <summary>
/// PK match rules. The road table (Resources/CSV/PKRoad) gives, for each road model and turn, the
/// run's distance, the roads before the scene changes and how many pieces each shape has.
/// </summary>
public class PKLogic
{
    private static PKLogic _pIns = null;

    public static PKLogic m_pIns
    {
        get
        {
            if (_pIns == null)
            {
                _pIns = new PKLogic();
            }
            return _pIns;
        }
    }

    public class PKRoad
    {
        public int ModelID;
        public int TurnID;
        public float Distance;
        public int RoadNum2Change;
        public int PiecesPerShape;
    }

    private IDictionary<int, PKRoad> roadMap = new Dictionary<int, PKRoad>();

    private PKLogic()
    {
        foreach (PKRoad road in CSVTools.LoadAndAnalyse<PKRoad>("CSV/PKRoad"))
        {
            roadMap[key(road.ModelID, road.TurnID)] = road;
        }
    }

    private static int key(int _modelID, int _turnID)
    {
        return _modelID * 1000 + _turnID;
    }

    public float GetRoadDistance(int _modelID, int _turnID)
    {
        return roadMap[key(_modelID, _turnID)].Distance;
    }

    public int GetRoadNum2Change(int _modelID, int _turnID)
    {
        return roadMap[key(_modelID, _turnID)].RoadNum2Change;
    }

    /// <summary>
    /// The _roadNum-th road of a match. It is drawn from the match's numbers, so both players of
    /// one match run the same roads.
    /// </summary>
    public RoadID RndRoadID(int _modelID, int _themeID, int _turnID, int _roadNum, RoadShapeType _shapeType)
    {
        System.Random rnd = new System.Random(((_modelID * 31 + _themeID) * 31 + _turnID) * 1009 + _roadNum);
        return new RoadID(_themeID, _shapeType, rnd.Next(roadMap[key(_modelID, _turnID)].PiecesPerShape));
    }
}
