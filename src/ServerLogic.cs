/*
 * Holds the server address and settings shared by the server-call code. Url joins the scheme,
 * chosen by the SSL setting, with the protocol version and a database folder chosen by the
 * environment. The key, IDG, channel and app version are read from ProjectDataManager each time
 * they are used.
 */
using System;
using UnityEngine;

public partial class ServerLogic
{
    //总网址
    String url
    {
        get
        {
            if (Singleton<ProjectConfigInfoControl>.Instance.EnableSSL)
                return "https://game-api.example/";
            else
                return "http://game-api.example/";
        }
    }
    //服务器版本号
    public String ProjVer = "2.0";

    //账号接口php文件名
    public String AcountPath = "account_system.php";
    //邮件接口php文件名
    public String MailPath = "mail_system.php";
    //活动(开宝箱)接口php文件名
    public String ActivityPath { get { return "activity_center.php"; } }
    //PK接口php文件名
    public String PKPath = "pk_system.php";
    //排行接口php文件名
    public String RankPath = "rank_system2.1.php";
    //娱乐排行接口php文件名
    public String FunnyRankPath = "funnyrank_system.php";
    //实体收集接口php文件名
    public String EntityCollectPath = "entitycollect_system.php";

    //密钥
    public String HashKey { get { return Singleton<ProjectDataManager>.Instance.KEY; } }

    //IDG
    public string IDG { get { return Singleton<ProjectDataManager>.Instance.IDG; } }

    //当前环境
    public DB_ENV Env { get { return Singleton<ProjectDataManager>.Instance.DBEnv; } }

    //渠道号
    public string ChannelID { get { return Singleton<ProjectDataManager>.Instance.ChannelID; } }

    //服务器数据库名称(根据环境决定)
    public String DBPath
    {
        // Only DEV maps to "test"; every other environment uses "prd".
        get
        {
            //选当前server目录
            return (Env == DB_ENV.DEV ? "test" : "prd");
        }
    }

    //URL网址
    public String Url
    {
        get
        {
            // With SSL on and a DEV environment, this gives the https base followed by
            // "2.0/test/". The trailing slash lets an interface file name such as PKPath be
            // appended directly.
            return url + ProjVer + "/" + DBPath + "/";
        }
    }

    //版本控制用的版本号
    public String Version { get { return Singleton<ProjectDataManager>.Instance.VersionName; } }

    /// <summary>
    /// Operation codes are grouped by hundreds, one block per interface, in the same order as the
    /// path fields above: account, mail, PK, rank, activity, funny rank and entity collection.
    /// </summary>
    public enum OPC : int
    {
        RND_NAME = 100, REGIST = 101, LOGIN = 102, REGIST_DEVICE = 103,
        GET_MAIL = 200, ACCEPT_MAILAWARD = 201, DELETE_MAIL = 202,
        PK_SLOT = 300, GET_PKINFO = 301,
        RANK_LST = 400, UPDATE_RANKINFO = 401, GET_RANKINFO = 402, GET_NEXTRANKINFO = 403, GET_DETAILINFO = 404,
        GET_ACTIVITYCONFIG = 500, REDEEM_GIFT = 501,
        FUNNY_RANK_LST = 600, UPDATE_FUNNY_RANKINFO = 601, GET_FUNNY_RANKINFO = 602, GET_NEXT_FUNNY_RANKINFO = 603, GET_FUNNY_DETAILINFO = 604,
        ENTITY_LST = 700, EXCHANGE_ENTITY = 701
    }
}
