using System.Collections.Generic;
using LitJson;

/// <summary>
/// The activities of the activity centre, each with the time it runs.
/// </summary>
public class ActivityItemManager
{
    private ActivityItemManager() { }

    public IList<SeasonInfo> ActivityLst { get; private set; }

    public void Init(JsonData _json)
    {
        ActivityLst = new List<SeasonInfo>();
        for (int i = 0; i < _json.Count; i++)
        {
            ActivityLst.Add(new SeasonInfo(_json[i]));
        }
    }
}
