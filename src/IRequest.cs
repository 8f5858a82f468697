/*
 * Request contract set up with a serializer and a MonoBehaviour; it reports reachability and sends
 * WWW requests with optional string callbacks.
 */
using UnityEngine;
using System;

public interface IRequest
{
    void Init(ISerialize _serialize, MonoBehaviour _persistMonoBehaviour);

    bool IsNetReachable { get; }

    void RequestServer(WWW _www, Action<string> _successCallBack = null, Action<string> _failCallBack = null);
}
