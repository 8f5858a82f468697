/// <summary>
/// The build's project data: the server key and IDG, the server database, the channel, the
/// version name and the pay channel.
/// </summary>
public class ProjectDataManager : Singleton<ProjectDataManager>
{
    public readonly string KEY = "runner-7f3a9c";
    public readonly string IDG = "runner";
    public readonly DB_ENV DBEnv = DB_ENV.DEV;
    public readonly string ChannelID = "1001";
    public readonly string VersionName = "2.0.0";
    public readonly PAY_CHANNEL PayChannel = PAY_CHANNEL.PC_THREENET;

    private ProjectDataManager() { }
}
