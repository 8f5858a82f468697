/*
 * Gates ad requests and forwards them to the Android object. Each show method first applies its
 * own condition before calling a named host method: a per-trigger tap counter, a 1–100 random roll
 * against a percentage, or the tutorial and revive flags. The two query methods, getUIVersion and
 * isVideoRevive, fall back to "1.0" or true when there is no host object or the call throws. The
 * counters and the banner flag are instance fields, so they keep their values for the life of the
 * singleton.
 */
using UnityEngine;
using System;

/// <summary>
/// Sends ad requests to the Android host through CurAndroidObj.Content. Every request is skipped
/// when Content is null. Callers reach this class through Singleton&lt;ADStrategy&gt;.Instance or
/// ADStrategy.Instance.
/// </summary>
public class ADStrategy : Singleton<ADStrategy>
{
    private ADStrategy()
    {
    }

    /// <summary>
    /// Filled on the first read that finds AndroidManager's object. After that it is never
    /// reassigned, so the property keeps returning that first object.
    /// </summary>
    private IAndroid curAndroidObj;
    public IAndroid CurAndroidObj
    {
        get
        {
            if (curAndroidObj == null)
            {
                curAndroidObj = Singleton<AndroidManager>.Instance.CurAndroidObj;
            }
            return curAndroidObj;
        }
    }
    /// <summary>
    /// The main and pause triggers keep separate counters. Each check increments its counter before
    /// testing it, so an ad is due on the 3rd, 6th, 9th … call.
    /// </summary>
    private int tapTimesMain = 0;
    private int tapTimesPause = 0;
    private bool isEbableShowAdByTimesMian()
    {
        ++tapTimesMain;
        return tapTimesMain % 3 == 0;
    }
    private bool isEbableShowAdByTimesPause()
    {
        ++tapTimesPause;
        return tapTimesPause % 3 == 0;
    }
    /// <summary>
    /// Range with int arguments excludes the maximum, so the roll is 1..100 and passes when it is
    /// at most _proNum. For example, 30 passes on 30 of the 100 values, a 30% chance. Values of 0
    /// or less never pass, and values of 100 or more always pass.
    /// </summary>
    public bool issEnabelInvoke(int _proNum)
    {
        int tRan = UnityEngine.Random.Range(1,101);
        Debug.LogError("tRan:" + tRan);
        return tRan <= _proNum;
        
    }
    public void Invoke_ShowChapingMainByTimes()
    {
         // The counter is evaluated first, so the tap counts even when Content is null. This
         // method reads AndroidManager's object directly rather than the cached property.
         if (isEbableShowAdByTimesMian() && Singleton<AndroidManager>.Instance.CurAndroidObj.Content != null)
         {
            Singleton<AndroidManager>.Instance.CurAndroidObj.Content.Call("ShowChapingAdv", new object[0]);
         }
    }
    public void Invoke_ShowChapingPuaseByTimes()
    {
        if (isEbableShowAdByTimesPause() && Singleton<AndroidManager>.Instance.CurAndroidObj.Content != null)
        {
            Singleton<AndroidManager>.Instance.CurAndroidObj.Content.Call("ShowChapingAdv", new object[0]);
        }
    }
    public void Invoke_ShowChaping(int _proNum)
    {
        if (Singleton<TutorialControl>.Instance.IsTutorialEnable)
        {
            return;
        }
        // Content is checked before the roll, so no random value is drawn when there is no host
        // object.
        if (CurAndroidObj.Content != null && issEnabelInvoke(_proNum))
        {
            CurAndroidObj.Content.Call("ShowChapingAdv", new object[0]);
        }
    }
    public void Invoke_ShowHengpingAd(int _proNum)
    {
        if (issEnabelInvoke(_proNum))
        {
            Debug.LogError("ShowHengpingAd!!");
            if (CurAndroidObj.Content != null)
            {
                CurAndroidObj.Content.Call("ShowHengpingAd", new object[0]);
            }
        }
    }
    public void Invoke_DisHengpingAd()
    {
        if (CurAndroidObj.Content != null)
        {
            CurAndroidObj.Content.Call("DisHengpingAd", new object[0]);
        }
    }
    /// <summary>
    /// One-shot suppression. When it is false, the next Invoke_ShowBanner shows nothing and sets it
    /// back to true, so each clearing skips exactly one banner request.
    /// </summary>
    public bool isShowBannerAdv = true;
    public void Invoke_ShowBanner()
    {
        if (Singleton<TutorialControl>.Instance.IsTutorialEnable || GameUIController.m_pIns.IsTutorialRevive)
        {
            return;
        }
        if (!this.isShowBannerAdv)
        {
            Debug.LogError("isShowBannerAdv false");
            this.isShowBannerAdv = true;
            return;
        }
        Debug.LogError("Invoke_ShowBanner!! 100%");
        if (CurAndroidObj.Content != null)
        {
            CurAndroidObj.Content.Call("ShowBanner", new object[0]);
        }
    }
    public void Invoke_ShowVideoAdv()
    {
        if (Singleton<TutorialControl>.Instance.IsTutorialEnable || GameUIController.m_pIns.IsTutorialRevive)
        {
            return;
        }
        Debug.LogError("Invoke_ShowVideoAdv!! 100%");
        if (CurAndroidObj.Content != null)
        {
            CurAndroidObj.Content.Call("ShowVideoAdv", new object[0]);
        }
    }
    public string getUIVersion()
    {
        string s = "1.0";
        Debug.LogError("getUIVersion!!");
        try
        {
            if (CurAndroidObj.Content != null)
            {
                s = CurAndroidObj.Content.Call<string>("getUIVersion", new object[0]);
            }
        }catch(System.Exception){

        }
        return s;
        
    }
    private bool isFitstShowAD = true;
    /// <summary>
    /// Falls back to true when Content is null or the host call throws. Callers therefore offer
    /// video features unless the host actually answers false.
    /// </summary>
    public bool isVideoRevive()
    {
        bool result = true;
        try
        {
            if (CurAndroidObj.Content != null)
            {
                result = CurAndroidObj.Content.Call<bool>("isVideoRevive", new object[0]);
            }
        }
        catch (System.Exception)
        {
            result = true;
        }
        return result;
    }
    public void closeBannerAdv()
    {
        Debug.LogError("---------closeBannerAdv!! ");
        try
        {
            if (CurAndroidObj.Content != null)
            {
                CurAndroidObj.Content.Call("closeBannerAdv", new object[0]);
            }
        }
        catch (System.Exception)
        {
        }
    }

    /// <summary>
    /// Exceptions from the host call are caught and ignored, so a failed request leaves only the
    /// log line above it.
    /// </summary>
    public void Invoke_ShowIncentiveVideoAdv()
    {
        if (Singleton<TutorialControl>.Instance.IsTutorialEnable || GameUIController.m_pIns.IsTutorialRevive)
        {
            Debug.LogError("--------Invoke_ShowIncentiveVideoAdv IsTutorial Enable or Revive");
            return;
        }

        Debug.LogError("--------Invoke_ShowIncentiveVideoAdv ");
        try
        {
            if (Singleton<AndroidManager>.Instance.CurAndroidObj.Content != null)
            {
                Singleton<AndroidManager>.Instance.CurAndroidObj.Content.Call("ShowIncentiveVideoAdv", new object[2]
                    {"PGIAPManager", "SMSInVideoAdvResult"});
            }
        }
        catch (System.Exception)
        {
        }

    }
}
