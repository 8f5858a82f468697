/// <summary>
/// Shown when the game cannot reach its server: close it, or quit the game.
/// </summary>
public class RequestFailTip : TipBase
{
    protected override string Text
    {
        get { return "网络连接失败"; }
    }

    public override void Invoke_Close()
    {
        Pop.Invoke_CloseRequestFailTip();
    }

    public void Invoke_Quit()
    {
        Pop.Invoke_CloseConnectPanel();
    }
}
