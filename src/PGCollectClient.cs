using System;
using System.Collections.Generic;
using System.Globalization;
using LitJson;
using UnityEngine;

/// <summary>
/// The collection client: each event is a record (its opcode, the player's ids, the channel, the
/// collect version, the time and the event's values) posted to the collection server. A record
/// stays cached until the server takes it; the client sends the cached ones again when it starts.
/// </summary>
public class PGCollectClient : Singleton<PGCollectClient>, IPGCollect
{
    private IPGCollectConfig config = new PGCollectConfig();
    private IPGCollectCache cache = new PGCollectCache();
    private IRequest request = new WWWRequest();
    private string uid = UserAccount.Instance.UID;

    private PGCollectClient()
    {
        cache.SummitCachedData(post);
    }

    public void UserIdInit(string _uid)
    {
        uid = _uid;
        send(PG_COLLECT_OPC.USER_ID_INIT);
    }

    public void OnSelfItem(string _id, string _label)
    {
        send(PG_COLLECT_OPC.SELF_ITEM, "id", _id, "label", _label);
    }

    /// <summary>
    /// Sent once per id and label on this device.
    /// </summary>
    public void OnSelfItemOnce(string _id, string _label)
    {
        string key = "CollectOnce_" + _id + "_" + _label;
        if (LocalInfoLogic.m_pIns.HasKey(key))
            return;
        LocalInfoLogic.m_pIns.SetInt(key, 1);
        send(PG_COLLECT_OPC.SELF_ITEM_ONCE, "id", _id, "label", _label);
    }

    public void OnUseItem(string _useItemName, string _useItemNum, string _getItemName, string _getItemNum)
    {
        send(PG_COLLECT_OPC.USE_ITEM, "use_item", _useItemName, "use_num", _useItemNum, "get_item", _getItemName, "get_num", _getItemNum);
    }

    public void IAPSuccess(string _orderId, string _amount, string _productId)
    {
        send(PG_COLLECT_OPC.IAP_SUCCESS, "order_id", _orderId, "amount", _amount, "product_id", _productId);
    }

    public void AdEvent(string _result)
    {
        send(PG_COLLECT_OPC.AD_EVENT, "result", _result);
    }

    private void send(PG_COLLECT_OPC _opc, params string[] _keyValues)
    {
        Dictionary<string, string> record = new Dictionary<string, string>()
        {
            { "opc", _opc.ToString() }, { "uid", uid }, { "device", CollectInfoManager.deviceId },
            { "channel", Singleton<ProjectDataManager>.Instance.ChannelID },
            { "version", Singleton<ProjectConfigInfoControl>.Instance.CollectVersion },
            { "time", DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture) }
        };
        for (int i = 0; i + 1 < _keyValues.Length; i += 2)
        {
            record[_keyValues[i]] = _keyValues[i + 1];
        }
        long ticks = DateTime.Now.Ticks;
        string data = JsonMapper.ToJson(record);
        cache.CacheRequest(_opc, ticks, data);
        post(data, (_reply) => cache.ClearRequest(_opc, ticks), (_err) => Debug.LogError("Collect record kept for later: " + _err));
    }

    private void post(string _data, Action<string> _success, Action<string> _fail)
    {
        WWWForm form = new WWWForm();
        form.AddField("data", _data);
        request.RequestServer(new WWW(config.Url, form), _success, _fail);
    }
}

/// <summary>
/// The collection server's address; its file name carries the collect version.
/// </summary>
public class PGCollectConfig : IPGCollectConfig
{
    public string Url
    {
        get { return "http://collect.example/collect" + Singleton<ProjectConfigInfoControl>.Instance.CollectVersion + ".php"; }
    }
}

/// <summary>
/// The records the collection server has not taken yet, kept in the local store under
/// "PGCollectCache" (one JSON object keyed by opcode and ticks), so they outlive a restart.
/// </summary>
public class PGCollectCache : IPGCollectCache
{
    private const string CacheKey = "PGCollectCache";

    public void CacheRequest(PG_COLLECT_OPC _opc, long _ticks, string _cachedDataStr)
    {
        Dictionary<string, string> cached = load();
        cached[_opc + ":" + _ticks] = _cachedDataStr;
        LocalInfoLogic.m_pIns.SetString(CacheKey, JsonMapper.ToJson(cached));
    }

    public void ClearRequest(PG_COLLECT_OPC _opc, long _ticks)
    {
        clear(_opc + ":" + _ticks);
    }

    public void SummitCachedData(Action<string, Action<string>, Action<string>> _summitLogic)
    {
        foreach (KeyValuePair<string, string> item in load())
        {
            _summitLogic(item.Value, (_reply) => clear(item.Key), (_err) => Debug.LogError("Cached collect record kept: " + _err));
        }
    }

    private void clear(string _key)
    {
        Dictionary<string, string> cached = load();
        cached.Remove(_key);
        LocalInfoLogic.m_pIns.SetString(CacheKey, JsonMapper.ToJson(cached));
    }

    private Dictionary<string, string> load()
    {
        return JsonMapper.ToObject<Dictionary<string, string>>(LocalInfoLogic.m_pIns.GetString(CacheKey, "{}"));
    }
}
