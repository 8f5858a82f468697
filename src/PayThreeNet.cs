/*
 * Binds the ThreeNet SMS payment channel to an Android-side object. InitData fills the channel's
 * item catalogue and InitPlugin registers the Unity receiver. Later calls such as Buy, sharing,
 * login and the exit hooks forward by method name to AndroidObj.Content. Every forwarding method
 * does nothing when AndroidObj.Content is null, and in that case ShowAllShareBtn returns false.
 * Static helpers classify pay types for gem and pig-gift handling without touching the plugin.
 */
using System.Collections.Generic;
using UnityEngine;
using System.Security.Cryptography;
using P31;
using P31RestKit;
using UnityEngine.SceneManagement;
using LitJson;

// PG项目渠道：ThreeNet
public class PayThreeNet : PaySMSBase
{
    public PayThreeNet()
    {

    }

	#region 静态验证方法
	public static bool IsPay4Gem(PayType _payType)
	{
		return _payType == PayType.Item9 || _payType == PayType.Item10 ||
		_payType == PayType.Item11 || _payType == PayType.Item23;
	}

	/// <summary>
	/// Overload on a gem amount: it needs strictly more than 20, so 21 qualifies and 20 does not.
	/// </summary>
	public static bool ShouldPigGift(int _geemNeed)
	{
		return _geemNeed > 20;
	}
	/// <summary>
	/// Overload on a pay type: Item9 counts as a gem purchase in IsPay4Gem but not here.
	/// </summary>
	public static bool ShouldPigGift(PayType _payType)
	{
		return _payType == PayType.Item10 || _payType == PayType.Item11 ||
	    _payType == PayType.Item23;
	}
	#endregion



    // Item Config
    public override void InitData()
    {
        // Ids run from 0 to 17 and then from 200 to 252 with gaps, and each is also given as a
        // string; the list is rebuilt from scratch on every call.
        this.channelName = "ThreeNet";
		itemList = new List<PayItem>() {
			new PayItem(0, "0", "测试购买", 0),
			new PayItem(1, "1", "免费礼包", 0),
			new PayItem(2, "2", "爱心大礼包", 0.1f),
			new PayItem(3, "3", "超级大礼包", 5),
			new PayItem(4, "4", "土豪大礼包", 20),
			new PayItem(5, "5", "七天周卡", 25),
			new PayItem(6, "6", "5000金币", 3),
			new PayItem(7, "7", "18000金币", 6),
			new PayItem(8, "8", "45000金币", 12),
			new PayItem(9, "9", "20棒棒糖", 5),
			new PayItem(10, "10", "100棒棒糖", 15),
			new PayItem(11, "11", "150棒棒糖", 20),
			new PayItem(12, "12", "齐天大圣礼包", 20),
			new PayItem(13, "13", "复活", 2),
			new PayItem(14, "14", "超级复活", 4),
			new PayItem(15, "15", "一键满级", 12),
			new PayItem(16, "16", "80000金币", 20),
			new PayItem(17, "17", "250棒棒糖", 30),
			new PayItem(200, "200", "打折铁面侠", 10),
			new PayItem(201, "201", "打折周卡", 19),
			new PayItem(202, "202", "超级角色大礼包", 25),
			new PayItem(230, "230", "新春特惠", 1),
			new PayItem(231, "231", "黄金VIP", 8),
			new PayItem(232, "232", "白金VIP", 8),
			new PayItem(233, "233", "钻石VIP", 8),
			new PayItem(250, "250", "新年大礼", 2),
			new PayItem(251, "251", "男神礼包", 18),
			new PayItem(252, "252", "女神礼包", 15),
		};
    }

    // Initialize
    public override void InitPlugin(string _receiverName, string _receiveMethod)
    {
        // Base setup runs first, and billingSupported is set true only when the Android object
        // exists and has received the receiver name and method.
        base.InitPlugin(_receiverName, _receiveMethod);
        if(AndroidObj.Content != null)
        {
            AndroidObj.Content.Call("Init", _receiverName, _receiveMethod);
            billingSupported = true;
        }
    }

    public void ReplenishPay()
	{
	    if(AndroidObj.Content != null)
        {
			AndroidObj.Content.Call("replenishPay");
		}
	}

    // Requst To Recharge
    public override void Buy(PayItem _item)
    {
        if (AndroidObj.Content != null)
        {
            // Sends only the item's id and returns nothing here; when the Android object is
            // missing the call does nothing.
            AndroidObj.Content.Call("Billing", _item.id);
        }
    }

    public void More()
    {
        if (AndroidObj.Content != null)
        {
            AndroidObj.Content.Call("More");
        }
    }
    //触发暂停以外的离开按钮
    public void Exit()
    {
		// In the Unity build the exit, operator-exit and channel-switch calls return at once,
		// before the Android object is even checked.
		if (Singleton<GameRunningInfo>.Instance.IsUnityVersion)
		{
			return;
		}
        if (AndroidObj.Content != null)
        {
            AndroidObj.Content.Call("Exit");
        }
    }
    // 运营离开函数
    public void YDExit()
    {
		if (Singleton<GameRunningInfo>.Instance.IsUnityVersion)
		{
			return;
		}
        if (AndroidObj.Content != null)
        {
            AndroidObj.Content.Call("YDExit");
        }
    }
    //传入渠道参数进行切换
    public void SetPayChannelID(int _Paychannel)
    {
		if (Singleton<GameRunningInfo>.Instance.IsUnityVersion)
		{
			return;
		}
        if (AndroidObj.Content != null)
        {
            AndroidObj.Content.Call("SetPgPayChannel", _Paychannel);
        }
    }
    //判断是否展示分享按钮
    public bool ShowAllShareBtn()
    {
        if (AndroidObj.Content != null)
        {
			// Call<bool> reads the Java method's boolean return; without the Android object the
			// answer defaults to false.
			return AndroidObj.Content.Call<bool>("ShowAllShare");
        }
		return false;
    }
    //百度转移方法名
    public void ShowBaiduPause()
    {
        if (AndroidObj.Content != null)
        {
            AndroidObj.Content.Call("ShowBaiduPause");
        }
    }
    //bz中loading菊花
    public void BZLoading()
    {
        if (AndroidObj.Content != null)
        {
            AndroidObj.Content.Call("BZLoading");
        }
    }
    public void YKLoading()
	{
		if (AndroidObj.Content != null)
		{
            AndroidObj.Content.Call("YKLoading");
		}
    }

	public void ChangeNum(){
		if (AndroidObj.Content != null){
			AndroidObj.Content.Call("ChangeNum");
        }
    }

    public void GetUserInfoSave(string _sceneType, string _vip, string _gem)
    {
        if (AndroidObj.Content != null)
        {
			AndroidObj.Content.Call("doSdkGetUserInfoByCP");
        }
    }

	public void ShareWeixinCIRCLE()
	{
		if (AndroidObj.Content != null)
		{
            AndroidObj.Content.Call("ShareWeixinCIRCLE");
		}
    }

    public void ShareWeixin()
	{
		if (AndroidObj.Content != null)
		{
            AndroidObj.Content.Call("ShareWeixin");
		}
	}

    public void ShareQQZone()
	{
	    if (AndroidObj.Content != null)
        {
            AndroidObj.Content.Call("ShareQQZone");
        }
	}

    public void ShareSina()
	{
		if (AndroidObj.Content != null)
		{
            AndroidObj.Content.Call("ShareSina");
		}
	}

    public void ShareTencentWB()
	{
		if (AndroidObj.Content != null)
		{
          AndroidObj.Content.Call("ShareTencentWB");
		}
	}

    public override void CollectInfoForPayment(string result, PayItem _payItem)
    {
        // Payment results go to CollectManager rather than to the Android side, so this works
        // whether or not the plugin object exists.
        Singleton<CollectManager>.Instance.CollectInfoForPayment(result, _payItem);
    }
    /// <summary>
    /// Passes the callback object and method names unchanged to QQLogin on the Android side;
    /// WXLogin and YKLogin follow the same shape.
    /// </summary>
    public void QQLogin(string _backObj, string _backMethod)
    {
        if (AndroidObj.Content != null) {
            AndroidObj.Content.Call("QQLogin", _backObj, _backMethod);
        }
    }
    public void WXLogin(string _backObj, string _backMethod)
    {
        if (AndroidObj.Content != null) {
            AndroidObj.Content.Call("WXLogin", _backObj, _backMethod);
        }
    }
    public void YKLogin(string _backObj, string _backMethod)
    {
        if (AndroidObj.Content != null) {
            AndroidObj.Content.Call("YKLogin", _backObj, _backMethod);
        }
    }
}
