using System;
using System.Collections.Generic;
using LitJson;

/// <summary>
/// The entity (real thing) exchange of the lantern shop: whether the server enables it and the
/// week it runs, told against the server time.
/// </summary>
public class EntityInfoManager : Singleton<EntityInfoManager>
{
    private SeasonInfo season;

    private EntityInfoManager() { }

    public bool EnableEntityExchangeShop { get; private set; }

    public bool IsInEntityActivity
    {
        get { return season != null && season.IsActive(ActivityLogic.m_pIns.CurServerTime); }
    }

    /// <summary>
    /// Whether the activity begins within the next 7 days.
    /// </summary>
    public bool IsNext7Activity
    {
        get
        {
            DateTime now = ActivityLogic.m_pIns.CurServerTime;
            return season != null && now < season.BeginTime && season.BeginTime <= now.AddDays(7);
        }
    }

    /// <summary>
    /// From the entity reply: enable and season (id, begin_time, end_time).
    /// </summary>
    public void Init(JsonData _json)
    {
        EnableEntityExchangeShop = (bool)_json["enable"];
        season = new SeasonInfo(_json["season"]);
    }

    /// <summary>
    /// The time to the activity's end while it runs, else to its begin, e.g. "2天03:04:05"; empty
    /// when neither is ahead.
    /// </summary>
    public string GetEntityTimeLeftStr(DateTime _now)
    {
        if (season == null || _now >= season.EndTime)
            return string.Empty;
        TimeSpan left = (_now < season.BeginTime ? season.BeginTime : season.EndTime) - _now;
        return string.Format("{0}天{1:00}:{2:00}:{3:00}", left.Days, left.Hours, left.Minutes, left.Seconds);
    }
}

/// <summary>
/// A real thing the lantern shop exchanges, from the entity reply's entity_list.
/// </summary>
public class EntityDetailData
{
    public int ID { get; private set; }
    public string Name { get; private set; }
    public int NeedLantern { get; private set; }

    public EntityDetailData(JsonData _json)
    {
        ID = (int)_json["id"];
        Name = _json["name"].ToString();
        NeedLantern = (int)_json["lantern"];
    }
}

/// <summary>
/// The real things of the last entity reply, in the server's order.
/// </summary>
public class EntityDetailInfoManager : Singleton<EntityDetailInfoManager>
{
    private readonly IList<EntityDetailData> entityLst = new List<EntityDetailData>();

    private EntityDetailInfoManager() { }

    /// <summary>
    /// Takes the entity reply: its things, and the exchange's switch and week.
    /// </summary>
    public void Init(JsonData _json)
    {
        EntityInfoManager.Instance.Init(_json);
        entityLst.Clear();
        for (int i = 0; i < _json["entity_list"].Count; i++)
        {
            entityLst.Add(new EntityDetailData(_json["entity_list"][i]));
        }
    }

    /// <summary>
    /// The index-th thing; null past the last.
    /// </summary>
    public EntityDetailData GetEntityInfo(int _index)
    {
        return _index < entityLst.Count ? entityLst[_index] : null;
    }
}
