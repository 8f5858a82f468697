/// <summary>
/// Serializer contract turning objects into strings and strings back into a typed T.
/// </summary>
public interface ISerialize
{
    string SerializeObject(object _obj);

    T DeserializeObject<T>(string _srcValue);

}
