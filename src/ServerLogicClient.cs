/*
 * Starts the first round of server requests, then passes each reply to the singleton that owns
 * that data. Players with an account get a mail refresh, and their rank requests carry their UID;
 * other players send an empty id. PK info and the activity center are always requested. Each
 * success handler parses the JSON that follows the first '|' in the reply, and failures are only
 * logged. The one exception is a failed activity request, which clears the lantern URL.
 */
using System;
using LitJson;
using UnityEngine;

public class ServerLogicClient
{
    private IMailRefresh _curMailLogic;

    public void Init()
    {
        // IsRegisted means a saved user name exists, not just a device UID.
        if (UserAccount.Instance.IsRegisted)
        {
            curMailLogic.RefreshMail(false);
            Singleton<ServerLogic>.Instance.GetRankSeasonInfo(UserAccount.Instance.UID, initRankInfoSuccess, initRankInfoFail);
            Singleton<ServerLogic>.Instance.GetFunnyRankSeasonInfo(UserAccount.Instance.UID, initFunnyRankInfoSuccess, initFunnyRankInfoFail);
        }
        else
        {
            Singleton<ServerLogic>.Instance.GetRankSeasonInfo(string.Empty, initRankInfoSuccess, initRankInfoFail);
            Singleton<ServerLogic>.Instance.GetFunnyRankSeasonInfo(string.Empty, initFunnyRankInfoSuccess, initFunnyRankInfoFail);
        }

        Singleton<ServerLogic>.Instance.GetPKInfo(initPKinfoSuccess, initPKinfoFail);

        Singleton<ServerLogic>.Instance.GetActivityCenterInfo(getActivityInfoSuccess, getActivityInfoFail);
    }

    private void getActivityInfoSuccess(string _param)
    {
        // Split('|')[1] takes the text between the first and second '|', so a reply "A|B" yields
        // "B".
        JsonData jd = JsonMapper.ToObject(_param.Split('|')[1]);
        Singleton<ActivityItemManager>.Instance.Init(jd["activity_list"]);
        // Passing the URL on the failure path too means LanternLogic always receives a value, with
        // an empty string when nothing came back.
        Singleton<LanternLogic>.Instance.SetLanternActivityUrl(jd["lantern_url"].ToString());
    }

    private void getActivityInfoFail(string _param)
    {
        Singleton<LanternLogic>.Instance.SetLanternActivityUrl(string.Empty);
        Debug.LogError("getActivityInfoFail:\t" + _param);
    }

    /// <summary>
    /// Created on first use and then reused.
    /// </summary>
    private IMailRefresh curMailLogic
    {
        get
        {
            if (_curMailLogic == null)
            {
                _curMailLogic = new RefreshMailLogic();
            }
            return _curMailLogic;
        }
    }

    private void initPKinfoSuccess(string _pkJson)
    {
        JsonData jd = JsonMapper.ToObject(_pkJson.Split('|')[1]);
        // Both managers receive their own part of one PK reply: "pk_award" goes to the lottery and
        // "pk_season" to the season.
        Singleton<PKLotteryManager>.Instance.Init(jd["pk_award"]);
        Singleton<PKActivityManager>.Instance.Init(jd["pk_season"]);
    }

    private void initPKinfoFail(string _err)
    {
        Debug.LogError(_err);
    }

    private void initRankInfoSuccess(string _rankJson)
    {
        JsonData jd = JsonMapper.ToObject(_rankJson.Split('|')[1]);
        Singleton<ClientRankLogic>.Instance.Init(jd);
    }

    private void initRankInfoFail(string _err)
    {
        Debug.LogError("initRankInfoFail:\t" + _err);

    }

    private void initFunnyRankInfoSuccess(string _rankJson)
    {
        MyDebug.LogError("initFunnyRankInfoSuccess:\t" + _rankJson);
        JsonData jd = JsonMapper.ToObject(_rankJson.Split('|')[1]);
        Singleton<FunnyRankLogic>.Instance.Init(jd);
    }

    private void initFunnyRankInfoFail(string _err)
    {
        Debug.LogError("initFunnyRankInfoFail:\t" + _err);
    }
}
