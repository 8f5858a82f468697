/*
 * Runs in-app purchases and rewarded-video ads for the game through one persistent component. On
 * Awake it picks a payment channel object (payInfo) and registers itself as the receiver for
 * native callbacks. A purchase starts in BuyItemTrigger, which records the pending index and
 * callbacks. The result comes back through SMSPurchaseResult, PurchaseSuccess or PurchaseFailed,
 * and every path ends in PurchaseResultProc, which fires callbacks and events and resets the
 * pending state. Rewarded videos follow a similar route: AdvIndex remembers which reward was asked
 * for until SMSInVideoAdvResult or the tutorial bypass hands it to
 * DistributeIncentiveVideoAdvSuccess. Daily ad caps are kept in local storage and reset by the
 * server-time handler.
 */
using UnityEngine;
using System.Collections.Generic;
using System;
using System.Globalization;
public class PGIAPManager : PGIAPManagerBase
{
	public static PGIAPManager sharedInstance;
	public static event EventResultWithPayItem OnCannotPay;
	public static event EventResultWithPayItem OnBillingStart;
	public static event EventResultWithPayItemResult OnBillingFinished;
	public static event EventResultNoParam OnBillingTimeOut;
	public bool debugMode = false;
	public bool debugIsFailed = false;
	public bool clearData = false;
	private string smsCallResultMethodName = "SMSPurchaseResult";
	public static event EventResult OnRestoreFinished;

	/// <summary>
	/// Static, so it is shared by every instance and survives until ClearRestoreCallback. Keys are
	/// product ids; PurchaseResultProc calls the matching callback after any finished purchase of
	/// that product.
	/// </summary>
	private static Dictionary<string, EventResultWithPayItem> restoreCallBackDict = null;
	
	/// <summary>
	/// Per-purchase callbacks stored by BuyItemTrigger and cleared by PurchaseResultProc, so each
	/// pair serves exactly one purchase.
	/// </summary>
	EventResultWithPayItem successCallBack = null;
	EventResultWithPayItem failedCallBack = null;
	
	public PayBase payInfo = null;
	public bool isReplenish = false;
	
	/// <summary>
	/// -1 means no purchase is pending; any other value is the payInfo index of the purchase in
	/// progress and keeps the Update timeout timer running.
	/// </summary>
	private int currentPurchaseIndex = -1;
	private float currentBuyTime = 0;
	private string currentDayStr;
	private DateTime thisLoginDate;
	
	public int AdvIndex = 0;
	
	/// <summary>
	/// Daily caps for the two shop reward videos; the counters they bound are reset to 0 on a new
	/// day.
	/// </summary>
	private int Gold1000timeMAX = 10;
	private int Gem5timeMAX = 10;

	public override void InitApplePayChannel()
	{
	}

	public void Restore()
	{
	}
	public void RestoreResult(bool _isSuccess)
	{
		currentPurchaseIndex = -1;
		Debug.Log("RestoreResult>>>>>>>>>>>>"+_isSuccess+", "+Time.time);
		OptionPanelLogic.m_pIns.OnRestoreFinished(_isSuccess);
	}
	/// <summary>
	/// Adds the restore product callback.
	/// </summary>
	/// <param name="productId">Product identifier.</param>
	/// <param name="callback">Callback.</param>
	public void AddRestoreProductCallback(string productId, EventResultWithPayItem callback) 
	{
		// An empty id or a null callback is rejected with only a log entry.
		if (productId == string.Empty || callback == null)
		{
			Debug.Log("AddRestoreProductCallback:productId or callback is null.");
			return;
		}
		if (restoreCallBackDict == null)
		{
			restoreCallBackDict = new Dictionary<string, EventResultWithPayItem>();
		}
		// The first callback registered for an id wins; later ones for the same id are silently
		// ignored.
		if (!restoreCallBackDict.ContainsKey(productId))
		{
			restoreCallBackDict.Add(productId, callback);
			Debug.Log("Add Restore Product Callback :" + productId);
		}
	}

	public void ClearRestoreCallback()
	{
		if (restoreCallBackDict != null)
		{
			restoreCallBackDict.Clear();
			restoreCallBackDict = null;
		}
	}

	
	
	/// <summary>
	/// Only the three-net and Apple channels create a payInfo; any other channel leaves it null, so
	/// billing is never marked supported and later calls take their payInfo-null branches.
	/// </summary>
	public override void InitSMSPayChannel()
	{
		switch(ProjectDataManager.Instance.PayChannel)
		{
		case PAY_CHANNEL.PC_THREENET:
			payInfo = new PayThreeNet();
			break;
		case PAY_CHANNEL.PC_APPLE:
			payInfo = new PayApple();
			break;
		}
		if(payInfo != null)
		{
			// The game object name and "SMSPurchaseResult" tell the plugin where to send purchase
			// results, which is why SMSPurchaseResult must keep that exact name.
			payInfo.InitPlugin(gameObject.name, smsCallResultMethodName);
			SetBillingSupported(true);
		}
	}
	
	public void SMSPurchaseResult(string result)
	{
		Debug.Log("Unity PurchaseResult:" + result + ",currentPurchaseIndex:"+currentPurchaseIndex);
		if(payInfo == null || result == null || result == string.Empty)
		{
			Debug.Log("SMSPurchaseResult  payInfo is null.");
			PurchaseResultProc(false,null);
			return;
		}
		// The result is ';'-separated and its third field is the purchase index, so
		// "SUCCESS;x;3;abc" selects payInfo[3]. This overwrites whatever index BuyItemTrigger
		// stored.
		currentPurchaseIndex = int.Parse( result.Split(new char[]{';'})[2]);
		// Replenishment results are handed straight to PayManager and skip PurchaseResultProc, so
		// the stored callbacks and the pending index stay as they were.
		if(result.EndsWith("Replenish"))
		{
			isReplenish = true;
			PayManager.m_pIns.BuySuccessByBudan(payInfo[currentPurchaseIndex]);
		}
		else
		{
			if (!result.StartsWith("SUCCESS"))
			{
				payInfo.CollectInfoForPayment(result, payInfo[currentPurchaseIndex]);
			}
			else
			{
				IAPSuccess(result);
			}
			// Runs for both success and failure so the caller's callbacks fire either way;
			// IAPSuccess or CollectInfoForPayment has already run above.
			PurchaseResultProc (result.StartsWith ("SUCCESS"), payInfo [currentPurchaseIndex]);
		}
		
	}

	public void IAPSuccess(string result,bool isDebugPay = false)
	{
		Debug.Log("IAPSuccess result:"+result);
		string orderId = string.Empty;
		string[] orderRetArray = result.Split(new char[]{';'});
		// The order id is the fourth ';' field when present; otherwise a generated one is used.
		if(result != null && !string.IsNullOrEmpty(result) && orderRetArray.Length>=4)
		{
			orderId = result.Split(new char[]{';'})[3];
		}
		//赋值默认值
		if(orderId==null||string.IsNullOrEmpty(orderId))
		{
			orderId = getDefaultOrderId(payInfo[currentPurchaseIndex].id.ToString(),isDebugPay);
		}
		// The price is reported multiplied by 100 as a string, so a cash value of 12 is sent as
		// "1200".
		PGCollectClient.Instance.IAPSuccess(orderId,(payInfo[currentPurchaseIndex].cash*100).ToString(),payInfo[currentPurchaseIndex].id);
	}

	public string getDefaultOrderId(string pid,bool isDebugPay = false)
	{
		string theDateTime = System.DateTime.Now.ToString("yyyyMMddHHmmss");
		
		// Next(899) returns 0..898, so this adds a three-digit number from 100 to 998 after the
		// 14-digit timestamp, before the product id.
		string random = (new System.Random().Next(899)+100).ToString();
		
		string orderId = theDateTime+random+pid;//取时间+随机数
		if(isDebugPay)
		{
			orderId+="_debug";
		}
		else
		{
			orderId+="_android";
		}
		return orderId;
	}
	
	private	void Awake()
	{					
		sharedInstance = this;
		// The manager persists across scene loads, so sharedInstance and the native callback
		// target stay valid.
		DontDestroyOnLoad(gameObject);
		// When clearData is set, all stored local data is deleted before the payment channel is
		// initialised.
		if(clearData)
		{
			LocalInfoLogic.m_pIns.DeleteAll();
		}
	
		Init();
	}

	private void Init()
	{
		if(ProjectDataManager.Instance.PayChannel == PAY_CHANNEL.PC_APPLE)
		{
			InitGooglePayChannel();
		}
		else
		{
			InitSMSPayChannel();
		}
	}
	public void QueryInventory()
	{
		if(payInfo!=null)
		{
			payInfo.QueryInventory();
		}
		else
		{
			Debug.Log(gameObject.name+">>>>> payInfo is null!");
		}
	}
	
	public void SetBillingSupported(bool _support)
	{
		// Dereferences payInfo without a check, so this must only be called once payInfo exists.
		payInfo.billingSupported = _support;
	}
	
	public bool canMakePayments(PayItem product)
	{
		// Debug mode reports every product as payable and never raises OnCannotPay.
		if(debugMode)
		{
			return true;
		}
		bool result = false;
		if(payInfo != null)
		{
			result = payInfo.canMakePayments();
		}
		else
		{
			Debug.Log("payInfo is null    ++++++++++++++++++++++++++++++++++++");
		}
		// A null payInfo counts as "cannot pay" and also raises OnCannotPay.
		if(!result && OnCannotPay != null)
		{
			OnCannotPay(product);
		}
		return result;
	}

	public void CancelBuy ()
	{
		currentPurchaseIndex = -1;
	}



	public void BuyItemTrigger(int typeIndex, EventResultWithPayItem success = null, EventResultWithPayItem failed = null)
	{
		// The index is stored before validation, so the early returns below leave it set.
		currentPurchaseIndex = typeIndex;
		if(payInfo == null)
		{
			Debug.Log("payInfo is null");
			if(failed!=null)
			{
				failed(null);
			}
			return;
		}
		PayItem product = payInfo[typeIndex];

		
		if(product == null)
		{
			Debug.Log("BuyItemTrigger: typeIndex=" + typeIndex + ", product is null.");
			if(failed!=null)
			{
				failed(null);
			}
			return;
		}
		
		if(!canMakePayments(product))
		{
			Debug.Log("BuyItemTrigger : can't payment!");
			if(failed!=null)
			{
				failed(null);
			}
			return;
		}
		
		// The callbacks are stored before Buy or the debug path runs, because in debug mode
		// PurchaseResultProc is called synchronously and needs them.
		product.CreateOrderID();
		currentPurchaseIndex = typeIndex;
		successCallBack = success;
		failedCallBack = failed;
		
		if(OnBillingStart != null){
			OnBillingStart(product);
		}
		if(debugMode)
		{
			if(debugIsFailed){
				PurchaseResultProc(false, product);
			}else{
				PurchaseResultProc(true, product);
			}
		}
		else
		{
			payInfo.Buy(product);
		}
	}

	public void PurchaseSuccess(string productId)
	{
		if(productId == string.Empty || payInfo == null)
		{
			Debug.Log("PurchaseSuccess productId:"+productId+", payInfo:"+payInfo);
			PurchaseResultProc(false, null);
			return;
		}
		PayItem product = null;
		// A linear search that stops at the first item whose id matches, so when two items share
		// an id the earlier one is used.
		for(int i=0; i<payInfo.itemList.Count; ++i)
		{
			product = payInfo.itemList[i];
			if(product!=null && product.id!=string.Empty && product.id.Equals(productId))
				break;
			product = null;
		}
		
		if(product != null){
			PurchaseResultProc(true, product);
		}
		else{
			// An unknown product id falls back to the pending index through PurchaseFailed.
			PurchaseFailed();
		}
	}

	public void PurchaseFailed()
	{
		if(payInfo == null)
		{
			
			Debug.Log("PurchaseFailed  payInfo is null.");
			PurchaseResultProc(false, null);
			return;
		}
		PayItem product = payInfo[currentPurchaseIndex];
		Debug.Log("PurchaseFailed: currentPurchaseIndex:" + currentPurchaseIndex);
		PurchaseResultProc(false, product);
	}
	
	public void PurchaseResultProc(bool result, PayItem product)
	{
		if(product != null)
		{
			// The caller's callbacks only run when both were supplied; with just one given,
			// neither fires for a found product.
			if(successCallBack != null && failedCallBack != null)
			{
				if(result)
				{
					successCallBack(product);
				}
				else
				{
					failedCallBack(product);
				}
			}
			if(OnBillingFinished!=null){
				OnBillingFinished(product, result);
			}
			// Restore callbacks run for both success and failure; the callback receives only the
			// product, not the result flag.
			if(restoreCallBackDict!=null && restoreCallBackDict.ContainsKey(product.id))
			{
				Debug.Log(">>>>>>PurchaseResultProc restoreCallBackDict:" + result+",product:"+product.id);
				EventResultWithPayItem restoreCallback = restoreCallBackDict[product.id];
				if(restoreCallback != null){
					restoreCallback(product);
				}
			}
			//清空订单号
			product.orderId = string.Empty;
		}
		else
		{
			if(failedCallBack != null)
			{
				failedCallBack(null);
			}
			Debug.Log("Unity PurchaseResult:" + result + ",product is null!");
		}
		// Every result path ends here, so the next purchase starts from a clean state and Update
		// stops counting.
		currentPurchaseIndex = -1;
		successCallBack = null;
		failedCallBack = null;
	}
	
	void Update()
	{
		if(currentPurchaseIndex!=-1)
		{
			currentBuyTime += Time.deltaTime;
			// After 600 seconds of one pending purchase, OnBillingTimeOut is raised and the timer
			// restarts. The purchase itself stays pending, so the event repeats every 600 seconds
			// until a result arrives.
			if(currentBuyTime >= 600)
			{
				if(OnBillingTimeOut!=null)
				{
					OnBillingTimeOut();
				}
				currentBuyTime = 0;
			}
		}
	}

	void OnEnable()
	{
		ServerTime.OnGetServerTimeSuccess += HandleOnGetServerTimeSuccess;
	}

	void OnDisable()
	{	
		ServerTime.OnGetServerTimeSuccess -= HandleOnGetServerTimeSuccess;
	}

	public void HandleOnGetServerTimeSuccess (string[] strs)
	{
		currentDayStr = strs[0];
		thisLoginDate = new DateTime();
		// If parsing fails, TryParse leaves thisLoginDate at DateTime.MinValue, which IsNewDay
		// encodes as 10101.
		DateTime.TryParse(strs[0], CultureInfo.InvariantCulture, DateTimeStyles.None, out thisLoginDate);
		MyDebug.LogError("HandleOnGetServerTimeSuccess:"+currentDayStr);
		// On a new day both shop ad counters go back to 0 and both countdown flags are set; the
		// daily log popup is requested on every server-time update.
		if(IsNewDay())
		{
			Debug.LogError("IsNewDay clear adv time");
			LocalInfoLogic.m_pIns.SetInt("Gold1000AdvTime",0);
			LocalInfoLogic.m_pIns.SetInt("Gem5AdvTime",0);
			InitPanelLogic.m_pIns.CountDownIng1=true;
			InitPanelLogic.m_pIns.CountDownIng2=true;
		}
		DailyLogLogic.Instance.NeedPopup = true;
	}

	public bool IsNewDay()// 是否是新的一天
	{
		// A stored -1 (never written) always differs from a real date, so the first run counts as
		// a new day.
		int loginDay = LocalInfoLogic.m_pIns.GetInt("advloginDays", -1);
		// Packs the date as yyyymmdd in one integer, so two values are equal only on the same
		// calendar day.
		int thisLoginDay = thisLoginDate.Year * 10000 + thisLoginDate.Month * 100 + thisLoginDate.Day;
		if(loginDay != thisLoginDay)
		{
			// The new day is stored immediately, so a second call on the same day returns false.
			LocalInfoLogic.m_pIns.SetInt("advloginDays",thisLoginDay);
			return true;
		}
		return false;
	}

	//--------------------激励视频----------------------
	
	public void DistributeIncentiveVideoAdv(int id)
	{
		// During the tutorial or a tutorial revive, the reward is granted at once without showing
		// an ad.
		if( TutorialControl.Instance.IsTutorialEnable || GameUIController.m_pIns.IsTutorialRevive )
		{
			DistributeIncentiveVideoAdvSuccess(id);
			Debug.LogError("--------IsTutorial Enable or Revive");
			return ;
		}
		// Remembered so the asynchronous SMSInVideoAdvResult can route the reward; ids other than
		// 1 and 2 show an ad without a cap check.
		AdvIndex = id;
		switch (id)
		{
		case 1://商店金币
			InVideoAdvForGold1000 ();
			break;
		case 2:// 商店钻石
			InVideoAdvForGem5 ();
			break;
		default:
			SMSJavaVideoAdvStart();
			break;
		}
	}
	
	private void SMSJavaVideoAdvStart()
	{
		ADStrategy.Instance.Invoke_ShowIncentiveVideoAdv();
	}
	
	//商城中 免费金币
	public void InVideoAdvForGold1000 ()
	{
		int timenow = LocalInfoLogic.m_pIns.GetInt("Gold1000AdvTime",-1);
		Debug.LogError("InVideoAdvForGold1000 timenow:"+timenow);
		// A missing counter reads -1, so no ad is shown until the counter has been stored, for
		// example by the new-day reset.
		if(timenow < 0)
		{
			return;
		}
		// With the cap of 10, the tenth watched ad is the last one allowed today.
		if(timenow>= Gold1000timeMAX)
		{	
			return;
		}
		SMSJavaVideoAdvStart();
	}
	//商城中 免费钻石
	public void InVideoAdvForGem5()
	{
		int timenow = LocalInfoLogic.m_pIns.GetInt("Gem5AdvTime",-1);
		Debug.LogError("InVideoAdvForGem5 timenow:"+timenow);
		if(timenow < 0)
		{
			return;
		}
		if(timenow>= Gem5timeMAX)
		{	
			return;
		}
		SMSJavaVideoAdvStart();
	}
	
	/// <summary>
	/// SMS通道激励视频的结果返回
	/// </summary>
	/// <param name="advresult"></param>
	public void SMSInVideoAdvResult(string advresult)
	{
		if(advresult == null || advresult == string.Empty)
		{
			Debug.Log("SMSInVideoAdv Result is null.");
			return;
		}
		Debug.LogError("SMSInVideoAdvResult："+advresult);
		if(advresult.StartsWith("SUCCESS"))
		{
			DistributeIncentiveVideoAdvSuccess(AdvIndex);
		}
		else  if(advresult.StartsWith("StartVideoAdv") && AdvIndex == 9)
		{
			MainPanelLogic.m_pIns.Invoke_Return();
		}
		else
		{
			IncentiveVideoError();
		}
	}
	
	/// <summary>
	/// 激励视频加载失败
	/// </summary>
	private void IncentiveVideoError()
	{
		Debug.LogError("IncentiveVideoError");
	}
	
	/// <summary>
	/// 分发激励视频成功:)
	/// <param name="id"></param>
	/// </summary>
	public  void DistributeIncentiveVideoAdvSuccess(int id)
	{
		switch (id)
		{
		case 1:
			InVideoAdvForGold1000Success ();
			break;
		case 2:
			InVideoAdvForGem5Success ();
			break;
		case 3:
			InVideoAdvForIPDashSuccess ();
			break;
		case 5:
			InVideoAdvForIPShieldSuccess ();
			break;
		case 6:
			InVideoAdvForIPHealSuccess ();
			break;
		case 4:
			InVideoAdvForReviveSuccess ();
			break;
		case 7:
			DailyLogPanel.m_pIns.DoubleTodayAward ();
			break;
		case 8:
			MagicBoxManager.m_pIns.RandomMB ();
			break;
		case 10:
			ItemClassManager.m_pIns.GetItem (102,1,false);
			break;
		case 11:
			ItemClassManager.m_pIns.GetItem (101,1,false);
			break;
		case 12:
			ItemClassManager.m_pIns.GetItem (100,1,false);
			break;
		case 13:
			LevelBeginItem.instance_hp.GetAdvAwad();
			break;
		case 15:
			LevelBeginItem.instance_score.GetAdvAwad();
			break;
		case 14:
			LevelBeginItem.instance_coin.GetAdvAwad();
			break;
		case 16:
			QuestionPanelLogic.m_pIns.StartAnswer ();
			break;
		case 17:
			DailyBoxAdv.instance.GetAwad ();
			break;
		default:
			break;
		}
		// Runs after the switch for every id, including ids with no case, so the lifetime counter
		// counts all granted rewards.
		AllVideoAdvSuccessTime++;
	}
	
	private void InVideoAdvForGold1000Success ()
	{
		int newtimenow = 0;
		newtimenow = LocalInfoLogic.m_pIns.GetInt("Gold1000AdvTime",0);
		LocalInfoLogic.m_pIns.SetInt("Gold1000AdvTime",newtimenow+1);
		Debug.LogError("InVideoAdvForGold1000Success:"+(newtimenow+1));
		PopPackageLogic.m_pIns.ShowSuccessInVideoAdv(CURRENCY_TYPE.GOLD,1000,1);
		GameRunningData.m_pIns.UpdateGold(1000);
		// For example, when the counter moves from 9 to 10 it is no longer below the cap, so the
		// cooldown end is cleared instead of set 2 minutes ahead.
		if(newtimenow+1 < Gold1000timeMAX)
		{
			DateTime nowtime = System.DateTime.Now;
			DateTime endtime = nowtime.AddMinutes(2);//CD
			// Stored in invariant culture so it can be parsed back the same way on any device
			// locale.
			LocalInfoLogic.m_pIns.SetString("Gold1000_CD_EndTime",endtime.ToString(CultureInfo.InvariantCulture));
		}
		else
		{
			LocalInfoLogic.m_pIns.SetString("Gold1000_CD_EndTime",string.Empty);
		}
		InitPanelLogic.m_pIns.CountDownIng1=true;
		
	}
	
	private void InVideoAdvForGem5Success()
	{
		int newtimenow = 0;
		newtimenow = LocalInfoLogic.m_pIns.GetInt("Gem5AdvTime",0);
		LocalInfoLogic.m_pIns.SetInt("Gem5AdvTime",newtimenow+1);
		Debug.LogError("InVideoAdvForGem5Success:"+(newtimenow+1));
		PopPackageLogic.m_pIns.ShowSuccessInVideoAdv(CURRENCY_TYPE.GEM,5,1);
		GameRunningData.m_pIns.UpdateGem(5);
		// Same rule as gold: a cooldown end 2 minutes ahead while below the cap, otherwise an
		// empty string.
		if(newtimenow+1 < Gem5timeMAX)
		{
			DateTime nowtime = System.DateTime.Now;
			DateTime endtime = nowtime.AddMinutes(2);//CD
			LocalInfoLogic.m_pIns.SetString("Gem5_CD_EndTime",endtime.ToString(CultureInfo.InvariantCulture));
		}
		else
		{
			LocalInfoLogic.m_pIns.SetString("Gem5_CD_EndTime",string.Empty);}
		InitPanelLogic.m_pIns.CountDownIng2=true;
	}
	
	private void InVideoAdvForIPDashSuccess()
	{
		MainPanelLogic.m_pIns.Invoke_BuyIPDash_Adv_Success ();
	}
	
	private void InVideoAdvForIPShieldSuccess()
	{
		MainPanelLogic.m_pIns.Invoke_BuyIPShield_Adv_Success ();
	}
	
	private void InVideoAdvForIPHealSuccess()
	{
		MainPanelLogic.m_pIns.Invoke_BuyIPHeal_Adv_Success ();
	}
	
	private void InVideoAdvForReviveSuccess()
	{
		// Counts video revives before PayManager is told that the revive succeeded.
		GamePlayerPrefsData.Instance.VideoReviveTimes++;
		PayManager.m_pIns.VideoReviveCallBack("success");
	}

	public int GetAdvTime(IncentiveVideoAdvId id)
	{
		// Returns 0 for ids other than the two capped shop videos.
		int _time = 0;
		switch (id)
		{
		case IncentiveVideoAdvId.AdvGold1000:
			_time = LocalInfoLogic.m_pIns.GetInt("Gold1000AdvTime",0);
			break;
		case IncentiveVideoAdvId.AdvGem5:
			_time = LocalInfoLogic.m_pIns.GetInt("Gem5AdvTime",0);
			break;
		default:
			break;
		}
		return _time;
	}
	public string GetAdvTimeAndMax(IncentiveVideoAdvId id)
	{
		int _time = GetAdvTime(id);
		// Ids without a cap keep this text, which has no spaces, unlike the capped formats.
		string _str = "0/0";
		switch (id)
		{
		case IncentiveVideoAdvId.AdvGold1000:
			// Counts above the cap are clamped, so 3 watched gives "7 / 10" and 12 watched gives
			// "0 / 10".
			if(Gold1000timeMAX<_time)
				_time = Gold1000timeMAX;
			_str = (Gold1000timeMAX-_time)+" / "+Gold1000timeMAX;
			break;
		case IncentiveVideoAdvId.AdvGem5:
			if(Gem5timeMAX<_time)
				_time = Gem5timeMAX;
			_str = (Gem5timeMAX-_time)+" / "+Gem5timeMAX;
			break;
		default:
			break;
		}       
		return _str;
	}
	
	private int allVideoAdvSuccessTime = 0;

	public int AllVideoAdvSuccessTime
	{
		get
		{
			// Reads from local storage on every get, so AllVideoAdvSuccessTime++ increments the
			// stored value, not the field.
			allVideoAdvSuccessTime = LocalInfoLogic.m_pIns.GetInt("AllVideoAdvSuccessTime",0);
			return allVideoAdvSuccessTime;
		}
		set
		{
			allVideoAdvSuccessTime = value;
			LocalInfoLogic.m_pIns.SetInt("AllVideoAdvSuccessTime",allVideoAdvSuccessTime);
		}
	}
	private bool initflag = false;

	
	public void AdEvent(string results)
	{
		PGCollectClient.Instance.AdEvent(results);
	}
}
