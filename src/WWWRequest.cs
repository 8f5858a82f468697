using System;
using UnityEngine;

/// <summary>
/// The game's request over the engine's WWW. The engine's WWW has its answer once it is built, so
/// the text goes at once to the success callback, or the error to the failure one.
/// </summary>
public class WWWRequest : IRequest
{
    private ISerialize serialize;
    private MonoBehaviour persistMonoBehaviour;

    public void Init(ISerialize _serialize, MonoBehaviour _persistMonoBehaviour)
    {
        serialize = _serialize;
        persistMonoBehaviour = _persistMonoBehaviour;
    }

    /// <summary>
    /// Whether the last request was answered without an error.
    /// </summary>
    public bool IsNetReachable { get; private set; } = true;

    public void RequestServer(WWW _www, Action<string> _successCallBack = null, Action<string> _failCallBack = null)
    {
        IsNetReachable = string.IsNullOrEmpty(_www.error);
        if (IsNetReachable && _successCallBack != null)
            _successCallBack(_www.text);
        else if (!IsNetReachable && _failCallBack != null)
            _failCallBack(_www.error);
    }
}

/// <summary>
/// JSON through LitJson.
/// </summary>
public class JsonSerialize : ISerialize
{
    public string SerializeObject(object _obj)
    {
        return LitJson.JsonMapper.ToJson(_obj);
    }

    public T DeserializeObject<T>(string _srcValue)
    {
        return LitJson.JsonMapper.ToObject<T>(_srcValue);
    }
}
