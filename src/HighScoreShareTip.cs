/// <summary>
/// Shown on a new high score.
/// </summary>
public class HighScoreShareTip : TipBase
{
    protected override string Text
    {
        get { return "新纪录！"; }
    }
}
