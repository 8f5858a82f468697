using LitJson;

/// <summary>
/// The rank's current season, from the server's rank reply.
/// </summary>
public class ClientRankLogic
{
    protected ClientRankLogic() { }

    public SeasonInfo CurSeasonInfo { get; private set; }

    public void Init(JsonData _json)
    {
        CurSeasonInfo = new SeasonInfo(_json);
    }
}

/// <summary>
/// The funny rank's current season, from the server's funny-rank reply.
/// </summary>
public class FunnyRankLogic : ClientRankLogic
{
    private FunnyRankLogic() { }
}
