/// <summary>
/// Forwards each IProjectConfigInfo property to a ProjectConfigInfo created on first use, so the
/// config file is read at the first property access rather than at construction.
/// </summary>
public class ProjectConfigInfoControl : IProjectConfigInfo
{
    private IProjectConfigInfo _curProjectConfigInfo = null;

    /// <summary>
    /// The constructor is private, so only code inside this class can create an instance.
    /// </summary>
    ProjectConfigInfoControl()
    {
    }

    protected IProjectConfigInfo curProjectConfigInfo
    {
        get
        {
            if(_curProjectConfigInfo == null)
            {
                _curProjectConfigInfo = new ProjectConfigInfo(); 
            }
            
            return _curProjectConfigInfo;
        }
    }

    public string CollectVersion
    {
        get
        {
            return curProjectConfigInfo.CollectVersion;
        }
    }

    public bool Is360Channel4Unity4
    {
        get
        {
            return curProjectConfigInfo.Is360Channel4Unity4;
        }
    }

    public bool EnableSSL
    {
        get
        {
            return curProjectConfigInfo.EnableSSL;
        }
    }

    public bool IsAdChannel
    {
        get
        {
            return curProjectConfigInfo.IsAdChannel;
        }
    }
}
