// Stand-in for the Android device under the game: its Java side with the billing, ad, share and
// sign-in SDKs. It takes the calls the game makes through AndroidJavaObject and answers the way
// those SDKs do, through UnitySendMessage to the object and method the game passed. Billing
// answers unpaid ("FAILED;unpaid;<item>") unless a test's own call sets Paid; an incentive video
// is reported watched ("SUCCESS"); ads show nothing; a sign-in answers "not signed in". A method
// the device's Java side does not have throws, as the bridge does.
using System;
using System.Collections.Generic;
using UnityEngine;

public static class AndroidDevice
{
    /// <summary>Whether billing takes the money. Only a test sets it.</summary>
    public static bool Paid;

    /// <summary>Methods this device's SDKs lack: a call to one throws. Empty unless a test fills it.</summary>
    public static readonly HashSet<string> Missing = new HashSet<string>();

    /// <summary>The device's answers to getUIVersion and isVideoRevive (VIDEO_REVIVE=0 in the environment turns the videos off).</summary>
    public static string UIVersion = "2.0";
    public static bool VideoRevive = Environment.GetEnvironmentVariable("VIDEO_REVIVE") != "0";

    static string billingObj, billingMethod;

    public static object Call(string method, object[] args)
    {
        if (Missing.Contains(method)) throw new InvalidOperationException("java.lang.NoSuchMethodError: " + method);
        Debug.Log("Device: " + method + "(" + string.Join(", ", args) + ")");
        switch (method)
        {
            case "Init":
                billingObj = (string)args[0];
                billingMethod = (string)args[1];
                return null;
            case "Billing":
                if (billingObj == null) throw new InvalidOperationException("billing is not initialised");
                // Status, then the error code or "0", then the item the game asked for, then the order.
                Player.UnitySendMessage(billingObj, billingMethod, Paid ? "SUCCESS;0;" + args[0] + ";" + DateTime.Now.ToString("yyyyMMddHHmmssfff") + "_" + args[0] : "FAILED;unpaid;" + args[0]);
                return null;
            case "ShowIncentiveVideoAdv":
                Debug.Log("Device: the video is watched to the end");
                Player.UnitySendMessage((string)args[0], (string)args[1], "SUCCESS");
                return null;
            case "QQLogin": case "WXLogin": case "YKLogin":
                Player.UnitySendMessage((string)args[0], (string)args[1], "FAILED;not signed in");
                return null;
            case "getUIVersion": return UIVersion;
            case "isVideoRevive": return VideoRevive;
            case "ShowAllShare": return true;
            case "ShowChapingAdv": case "ShowHengpingAd": case "DisHengpingAd": case "ShowBanner": case "ShowVideoAdv": case "closeBannerAdv":
                Debug.Log("Device: no ad is shown here");
                return null;
            case "replenishPay": case "More": case "Exit": case "YDExit": case "SetPgPayChannel": case "ShowBaiduPause": case "BZLoading":
            case "YKLoading": case "ChangeNum": case "doSdkGetUserInfoByCP": case "ShareWeixinCIRCLE": case "ShareWeixin": case "ShareQQZone":
            case "ShareSina": case "ShareTencentWB":
                return null;
            default: throw new InvalidOperationException("java.lang.NoSuchMethodError: " + method);
        }
    }
}
