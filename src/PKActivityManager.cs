/*
 * Keeps the current PK season, built from the server's JSON, and answers whether it is active at
 * the current server time.
 */
using System;
using LitJson;

public class PKActivityManager
{
    private PKActivityManager() { }

    public SeasonInfo CurSeasonInfo { get; private set; }

    public void Init(JsonData _json)
    {
        // A null or empty JSON value clears the season, and IsActive then returns false.
        if (_json == null || _json.Equals(string.Empty))
        {
            CurSeasonInfo = null;
        }
        else
        {
            CurSeasonInfo = new SeasonInfo(_json);
        }
    }

    //临时逻辑给到PK活动的本地判断
    public bool IsActive()
    {
        if (CurSeasonInfo != null)
        {
            return CurSeasonInfo.IsActive(Singleton<ServerTimeManager>.Instance.CurTime);
        }
        else
            return false;
    }
}
