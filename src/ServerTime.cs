/// <summary>
/// The server's clock: RequestServerTime asks the game server for its time and raises
/// OnGetServerTimeSuccess with the time as text, or OnGetServerTimeFailed with the error.
/// </summary>
public static class ServerTime
{
    public static event EventResult OnGetServerTimeSuccess;

    public static event EventResult OnGetServerTimeFailed;

    public static void RequestServerTime()
    {
        Singleton<ServerLogic>.Instance.GetServerTime((_time) =>
        {
            if (OnGetServerTimeSuccess != null) OnGetServerTimeSuccess(_time.Trim());
        }, (_err) =>
        {
            if (OnGetServerTimeFailed != null) OnGetServerTimeFailed(_err);
        });
    }
}
