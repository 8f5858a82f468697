using System.Collections.Generic;

/// <summary>
/// One slot item, a row of Resources/CSV/LotteryItems.csv: its draw weight, its reward text and
/// its value at each lottery level (EV "50;100;150" is 50 at level 1, 100 at level 2, ...).
/// </summary>
public class LotteryItem
{
    public LotteryItemType Type;

    public string Name;

    public int Weight;

    public string Desc;

    public string EV;

    private IDictionary<int, float> levelEVMap;

    public IDictionary<int, float> LevelEVMap
    {
        get
        {
            if (levelEVMap == null)
            {
                levelEVMap = new Dictionary<int, float>();
                string[] values = EV.Split(';');
                for (int i = 0; i < values.Length; i++)
                {
                    levelEVMap.Add(i + 1, float.Parse(values[i], System.Globalization.CultureInfo.InvariantCulture));
                }
            }
            return levelEVMap;
        }
    }

    /// <summary>
    /// The reward text at that level, {0} standing for the item's value.
    /// </summary>
    public string GetDetailDesc(int _level)
    {
        return string.Format(Desc, LevelEVMap.GetValueByKey(_level, 1f));
    }
}
