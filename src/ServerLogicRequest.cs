using System;
using System.Collections.Generic;
using System.Security.Cryptography;
using System.Text;
using LitJson;
using UnityEngine;

/// <summary>
/// The requests half of ServerLogic. Each call posts its opcode and a JSON of its values (with the
/// device, IDG, channel and version), signed with HashKey, to the feature's php file under Url; the
/// "prefix|json" reply goes to the success callback, an error to the failure one.
/// </summary>
public partial class ServerLogic : Singleton<ServerLogic>
{
    private ISerialize serialize = new JsonSerialize();
    private IRequest request;

    private IRequest curRequest
    {
        get
        {
            if (request == null)
            {
                request = new WWWRequest();
                request.Init(serialize, InitPanelLogic.m_pIns);
            }
            return request;
        }
    }

    public void GetRankSeasonInfo(string _uid, Action<string> _success, Action<string> _fail)
    {
        send(RankPath, OPC.GET_RANKINFO, _uid, null, _success, _fail);
    }

    public void GetFunnyRankSeasonInfo(string _uid, Action<string> _success, Action<string> _fail)
    {
        send(FunnyRankPath, OPC.GET_FUNNY_RANKINFO, _uid, null, _success, _fail);
    }

    /// <summary>
    /// The PK wheels (pk_award) and the PK season (pk_season).
    /// </summary>
    public void GetPKInfo(Action<string> _success, Action<string> _fail)
    {
        send(PKPath, OPC.GET_PKINFO, UserAccount.Instance.UID, null, _success, _fail);
    }

    /// <summary>
    /// A spin of the ticket type's wheel: the server draws its prize (award, "type:count;").
    /// </summary>
    public void PKSlot(TICKET_TYPE _type, Action<string> _success, Action<string> _fail)
    {
        send(PKPath, OPC.PK_SLOT, UserAccount.Instance.UID, new Dictionary<string, string> { { "ticket_type", _type.ToString() } }, _success, _fail);
    }

    /// <summary>
    /// The activity list (activity_list) and the lantern activity's page (lantern_url).
    /// </summary>
    public void GetActivityCenterInfo(Action<string> _success, Action<string> _fail)
    {
        send(ActivityPath, OPC.GET_ACTIVITYCONFIG, UserAccount.Instance.UID, null, _success, _fail);
    }

    /// <summary>
    /// Redeems a gift code: its award ("type:count;") goes to the success callback; the server's
    /// refusal ("Error...") or the request's error to the failure one.
    /// </summary>
    public void RedeemGift(string _code, Action<string> _success, Action<string> _fail)
    {
        send(ActivityPath, OPC.REDEEM_GIFT, UserAccount.Instance.UID, new Dictionary<string, string> { { "code", _code } }, (_reply) =>
        {
            JsonData jd = JsonMapper.ToObject(_reply.Split('|')[1]);
            if (jd.ContainsKey("error")) _fail(jd["error"].ToString());
            else _success(jd["award"].ToString());
        }, _fail);
    }

    public void GetEntityInfo(Action<string> _success, Action<string> _fail)
    {
        send(EntityCollectPath, OPC.ENTITY_LST, UserAccount.Instance.UID, null, _success, _fail);
    }

    /// <summary>
    /// Orders the entity of that id; the server sends it by mail.
    /// </summary>
    public void ExchangeEntity(int _id, Action<string> _success, Action<string> _fail)
    {
        send(EntityCollectPath, OPC.EXCHANGE_ENTITY, UserAccount.Instance.UID, new Dictionary<string, string> { { "id", _id.ToString() } }, _success, _fail);
    }

    public void GetMail(string _uid, Action<string> _success, Action<string> _fail)
    {
        send(MailPath, OPC.GET_MAIL, _uid, null, _success, _fail);
    }

    /// <summary>
    /// Registers this device; the account keeps the UID, key and name of the reply.
    /// </summary>
    public void RegistDevice(Action<string> _success, Action<string> _fail)
    {
        send(AcountPath, OPC.REGIST_DEVICE, string.Empty, null, (_reply) =>
        {
            UserAccount.Instance.RegistDeviceSuccess(JsonMapper.ToObject(_reply.Split('|')[1]));
            if (_success != null) _success(_reply);
        }, _fail);
    }

    /// <summary>
    /// Registers the player under a name and icon; the account keeps the UID, name, icon and key of
    /// the reply.
    /// </summary>
    public void Regist(string _name, string _iconID, Action<string> _success, Action<string> _fail)
    {
        Dictionary<string, string> values = new Dictionary<string, string>() { { "name", _name }, { "icon", _iconID } };
        send(AcountPath, OPC.REGIST, UserAccount.Instance.UID, values, (_reply) =>
        {
            UserAccount.Instance.RegistSuccess(JsonMapper.ToObject(_reply.Split('|')[1]));
            if (_success != null) _success(_reply);
        }, _fail);
    }

    /// <summary>
    /// The server's time as text, e.g. "2026-01-02 10:00:00".
    /// </summary>
    public void GetServerTime(Action<string> _success, Action<string> _fail)
    {
        curRequest.RequestServer(new WWW(Url + "server_time.php"), _success, _fail);
    }

    private void send(string _path, OPC _opc, string _uid, Dictionary<string, string> _values, Action<string> _success, Action<string> _fail)
    {
        Dictionary<string, string> values = _values ?? new Dictionary<string, string>();
        values["uid"] = _uid;
        values["device"] = CollectInfoManager.deviceId;
        values["idg"] = IDG;
        values["channel"] = ChannelID;
        values["version"] = Version;
        string data = serialize.SerializeObject(values);
        WWWForm form = new WWWForm();
        form.AddField("opc", (int)_opc);
        form.AddField("data", data);
        form.AddField("sign", Convert.ToHexString(MD5.HashData(Encoding.UTF8.GetBytes(data + HashKey))).ToLower());
        curRequest.RequestServer(new WWW(Url + _path, form), _success, _fail);
    }
}
