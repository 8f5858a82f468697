/// <summary>
/// Configuration contract exposing only the collection server address as a read-only string.
/// </summary>
public interface IPGCollectConfig
{
    //获取收集服务器地址
    string Url{ get; }
}
