/*
 * Base for SMS payment channels that talk to a native Android object obtained from AndroidManager.
 * InitPlugin records where results should be sent, and Buy starts a native billing call.
 */
using UnityEngine;

/// <summary>
/// 短信通道的基类
/// </summary>
public class PaySMSBase : PayBase
{
	//SMS的相关对象、变量
	protected string receiverName; // 短信通道android类型消息回调对象
	protected string receiveMethod; // 短信通道android类型消息回调方法
	private IAndroid androidObj = null;// android对象引用

	//-------准备获取android类型对象，提供消息回调方法-------
	public PaySMSBase()
	{
	}

	/// <summary>
	/// Fetched lazily, so calls before InitPlugin still get the current object.
	/// </summary>
	public IAndroid AndroidObj
	{
		get
		{
			if(androidObj == null)
			{
				androidObj = AndroidManager.Instance.CurAndroidObj; // 获取继承了IAndroid的对象
			}
			return androidObj;
		}
	}
	// override此方法，设置消息回调对象名与方法名
	public override void InitPlugin(string _receiverName, string _receiveMethod)
	{
		receiverName = _receiverName;
		receiveMethod = _receiveMethod;
		androidObj = AndroidManager.Instance.CurAndroidObj; // 获取继承了IAndroid的对象
	}
	//---------------------------------------------------
	
	public override void Buy(PayItem _item)
	{
		// When the native content is null the purchase call is skipped silently, and the log line
		// still runs; no result is reported back in that case.
		if (AndroidObj.Content!=null)
			AndroidObj.Content.Call("Billing", _item.id,1,UserAccount.Instance.UID); //通过android的UnityPlayer.currentActivity.Call()来调用Android native方法billing
		
		Debug.Log("PaySMSBase Buy: itemID= " + _item.id);
	}
}
