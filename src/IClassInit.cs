/// <summary>
/// Contract whose Init turns one string parameter into a value of type T.
/// </summary>
public interface IClassInit<T>
{
    T Init(string _param);
}
