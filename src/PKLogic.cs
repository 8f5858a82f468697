using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// PK match rules. The road table (Resources/CSV/PKRoad) gives, for each road model and turn, the
/// run's distance, the roads before the scene changes and how many pieces each shape has.
/// Awards are corrected before they are granted: a suit already owned is paid in gems instead.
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

    /// <summary>
    /// The gems given for each suit of an award that the player owns already.
    /// </summary>
    public const int OwnedClothGems = 50;

    /// <summary>
    /// The PK rival's model, standing in the menus; set by the start.
    /// </summary>
    public GameObject Npc;

    public void HideNpc()
    {
        if (Npc != null)
        {
            Npc.SetActive(false);
        }
    }

    /// <summary>
    /// The award with each suit the player owns already turned into OwnedClothGems gems a piece.
    /// </summary>
    public IDictionary<ChipType, int> CorrectAward(IDictionary<ChipType, int> _award)
    {
        IDictionary<ChipType, int> map = new Dictionary<ChipType, int>();
        foreach (KeyValuePair<ChipType, int> pair in _award)
        {
            KeyValuePair<ChipType, int> item = correct(pair.Key, pair.Value);
            map[item.Key] = map.GetValueByKey(item.Key) + item.Value;
        }
        return map;
    }

    /// <summary>
    /// The same for "chip:count" parts (the chip by number or name); other parts stay as they are.
    /// </summary>
    public string[] CorrectAward(string[] _award)
    {
        string[] award = new string[_award.Length];
        for (int i = 0; i < _award.Length; i++)
        {
            string[] content = _award[i].Split(':');
            int num;
            if (content.Length != 2 || !int.TryParse(content[1], out num))
            {
                award[i] = _award[i];
                continue;
            }
            KeyValuePair<ChipType, int> item = correct(content[0].Convert2EnumType<ChipType>(), num);
            award[i] = (int)item.Key + ":" + item.Value;
        }
        return award;
    }

    private static KeyValuePair<ChipType, int> correct(ChipType _type, int _num)
    {
        Cloth cloth = Singleton<ClothInfo>.Instance.GetClothInfo(_type);
        if (cloth != null && Singleton<SuitManager>.Instance.SuitIsUnlock(cloth.Hero, cloth.Suit))
        {
            return new KeyValuePair<ChipType, int>(ChipType.Gem, _num * OwnedClothGems);
        }
        return new KeyValuePair<ChipType, int>(_type, _num);
    }
}
