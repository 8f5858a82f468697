/// <summary>
/// The build's channel settings, read from Resources/ProjectConfig/ProjectConfigInfo.
/// </summary>
public interface IProjectConfigInfo
{
    string CollectVersion { get; }

    bool Is360Channel4Unity4 { get; }

    bool EnableSSL { get; }

    bool IsAdChannel { get; }
}
