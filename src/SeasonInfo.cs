using System;
using System.Globalization;
using LitJson;

/// <summary>
/// A season or activity from the server: its id and the time it runs, from begin_time (included) to
/// end_time (excluded).
/// </summary>
public class SeasonInfo
{
    public int ID { get; private set; }
    public DateTime BeginTime { get; private set; }
    public DateTime EndTime { get; private set; }

    public SeasonInfo(JsonData _json)
    {
        ID = (int)_json["id"];
        BeginTime = DateTime.Parse(_json["begin_time"].ToString(), CultureInfo.InvariantCulture);
        EndTime = DateTime.Parse(_json["end_time"].ToString(), CultureInfo.InvariantCulture);
    }

    public bool IsActive(DateTime _time)
    {
        return _time >= BeginTime && _time < EndTime;
    }
}
