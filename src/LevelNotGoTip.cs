/// <summary>
/// Tells that the level holding a suit cannot be entered yet.
/// </summary>
public class LevelNotGoTip : TipBase
{
    protected override string Text
    {
        get { return "请先通过前面的关卡"; }
    }

    public void Show()
    {
        Show(true);
    }
}
