/// <summary>
/// The game's hold on its server: ReCheckVersion, before each run, asks for the server time again
/// while the game is not in touch with the server, so its dated data follows once it is.
/// </summary>
public class ServerControl
{
    private static ServerControl _pIns = null;

    public static ServerControl m_pIns
    {
        get
        {
            if (_pIns == null)
            {
                _pIns = new ServerControl();
            }
            return _pIns;
        }
    }

    public void ReCheckVersion()
    {
        if (!Singleton<ServerTimeManager>.Instance.TickEnable)
        {
            ServerTime.RequestServerTime();
        }
    }
}
