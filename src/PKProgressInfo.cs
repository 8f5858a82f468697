/// <summary>
/// Where a PK match stands: the road model, the scene theme and the turn.
/// </summary>
public class PKProgressInfo
{
    public int CurModelID;
    public int CurThemeID;
    public int CurTurnID;
}
