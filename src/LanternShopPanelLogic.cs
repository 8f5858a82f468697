/*
 * Drives the lantern exchange shop window. On enable it selects the new-clothes tab, shows the
 * lantern count, hides suits that are already unlocked and one-time gifts that are already
 * claimed, and picks which option bar to show (OptionArr[0] normal, OptionArr[1] with entity
 * exchange) from EntityInfoManager flags. Update watches those flags every frame and swaps bars
 * when the current or next entity-exchange period starts or ends, requesting entity data from the
 * server. That data comes back as '|'-separated text whose second part is JSON, which goes to
 * EntityDetailInfoManager and then to each EntityInLanternShop item. Tip popups, button components
 * and the mail logic are created lazily on first access and cached.
 */
using System;
using System.Collections.Generic;

using LitJson;

using UnityEngine;

public class LanternShopPanelLogic : BaseWin
{
	public UILabel lanternNumText;
    [SerializeField]
    UISprite BG;
    [SerializeField]
    GameObject refreshRoot;

    /// <summary>
    /// Hold the entity-exchange flags last acted on, so Update reacts only when a flag changes;
    /// OnEnable sets both again.
    /// </summary>
    bool lastStateCur = false;
    bool lastStateNext = false;
	
	public GameObject[] OptionItems;
	
	public UISprite[] OptionCards;
	
	public GameObject[] OptionNamesLabel;
	public GameObject[] OptionNamesPic;
    /// <summary>
    /// Filled lazily by the properties below, with entry i taken from OptionCards[i] or
    /// OptionItems[i].
    /// </summary>
    IList<NGUIButton> _cachedOptionCardBtn=null;
    IList<UIScrollView> _cachedOptionItemSV = null;


    public SuitItemInLanternShop[] SuitItemInLanternShop;
    [SerializeField]
    UIGrid clothesGrid;

    public GameObject NewSuitIsMakeObj;

    public GiftInLanternShop[] GiftItemInLanternShop;

    [SerializeField]
    UIGrid giftGrid;


    ExchangeAwardFailTip _exchangeFailTipObj = null;
    ExchangeAwardSuccessTip _exchangeAwardSuccessTipObj = null;
    [SerializeField]
    EntityInLanternShop[] EntityInLanternShopArr;//实体兑换项 显示类
    #region 实体兑换
    [SerializeField]
    UISprite[] option2Cards;
    [SerializeField]
    GameObject[] option2NamesLabel;
    [SerializeField]
    GameObject[] option2NamesPic;
    IList<NGUIButton> _cachedOption2CardBtn = null;
    [SerializeField]
    GameObject[] OptionArr;

    [SerializeField]
    UILabel entityDateTxt;

    [SerializeField]
    UILabel entityTxt;

    /// <summary>
    /// Each suit and gift display gets its slot index once. After the panel's TweenPosition
    /// finishes, PopPackageLogic refreshes refreshRoot.
    /// </summary>
    private void Awake()
    {
        for (int i = 0; i < SuitItemInLanternShop.Length; i++)
        {
            SuitItemInLanternShop[i].InitSuitShow(this, Singleton<LanternLogic>.Instance, i);
        }
        for (int i = 0; i < GiftItemInLanternShop.Length; i++)
        {
            GiftItemInLanternShop[i].InitGiftShow(this, i);
        }
        UIBackgroundFit.AdaptiveBG(BG);

        EventDelegate.Set(GetComponent<TweenPosition>().onFinished, delegate { PopPackageLogic.m_pIns.CallBack_RefreshUI(refreshRoot); });
    }

    void OnEnable()
    {
        Invoke_NewClothes();
        RefreshLanternNum();
        ClothesExchangeStateInit();
        GiftsExchangeStateInit();
        // "Current" means the exchange period is running now, and "next" means the next period
        // (IsNext7Activity) is coming. Both require EnableEntityExchangeShop. Either one shows the
        // entity bar, and the label switches between the text for time until the exchange ends and
        // the text for time until it opens.
        lastStateCur = EntityInfoManager.Instance.EnableEntityExchangeShop && EntityInfoManager.Instance.IsInEntityActivity;
        lastStateNext = EntityInfoManager.Instance.EnableEntityExchangeShop && EntityInfoManager.Instance.IsNext7Activity;
        bool isInEntityExchange = lastStateCur || lastStateNext;
        OptionArr[0].SetActive(!isInEntityExchange);
        OptionArr[1].SetActive(isInEntityExchange);
        entityDateTxt.SetText(lastStateCur ? "距离兑换结束还有" : "距离兑换开启还有");
    }    
    /// <summary>
    /// Checks three transitions in order: the current period just ended, the current period just
    /// started, or the next period just became active. Each one flips a flag, so it runs once. The
    /// countdown label is updated on every frame whether or not a transition happened.
    /// </summary>
    void Update()
    {
        //时期活动结束之后
        if (lastStateCur && !EntityInfoManager.Instance.IsInEntityActivity)
        {
            lastStateCur = false;
            //还不是实体兑换开放的下一个周活动
            if (!EntityInfoManager.Instance.IsNext7Activity || !EntityInfoManager.Instance.EnableEntityExchangeShop)
            {
                OptionArr[0].SetActive(true);
                OptionArr[1].SetActive(false);
                ShowOneOptionItem(LanTernOptionItems.NewClothes);
            }
            else
            {
                OptionArr[0].SetActive(false);
                OptionArr[1].SetActive(true);
                // Invoke_ShowEntity only sends a request; the Entity tab is selected in its
                // success callback.
                Invoke_ShowEntity();
                entityDateTxt.SetText("距离兑换开启还有");
            }
        }
        //时期活动开始之后
        else if (!lastStateCur && EntityInfoManager.Instance.EnableEntityExchangeShop && EntityInfoManager.Instance.IsInEntityActivity)
        {
            lastStateCur = true;
            OptionArr[0].SetActive(false);
            OptionArr[1].SetActive(true);
            Invoke_ShowEntity();
            entityDateTxt.SetText("距离兑换结束还有");
        }
        //第二个周活动开始之后
        else if (!lastStateCur && !lastStateNext && EntityInfoManager.Instance.EnableEntityExchangeShop && EntityInfoManager.Instance.IsNext7Activity)
        {
            lastStateNext = true;
            OptionArr[0].SetActive(false);
            OptionArr[1].SetActive(true);
            Invoke_ShowEntity();
            entityDateTxt.SetText("距离兑换开启还有");
        }
        entityTxt.SetText(EntityInfoManager.Instance.GetEntityTimeLeftStr(ActivityLogic.m_pIns.CurServerTime));
    }

    /// <summary>
    /// Built on first access. OptionCards must be assigned by then, and each card is expected to
    /// carry an NGUIButton.
    /// </summary>
    IList<NGUIButton> cachedOptionCardBtn
    {
        get
        {
            if (_cachedOptionCardBtn == null)
            {
                _cachedOptionCardBtn = new List<NGUIButton>();
                for (int i = 0; i < OptionCards.Length; i++)
                {
                    _cachedOptionCardBtn.Add(OptionCards[i].gameObject.GetComponent<NGUIButton>());
                }
            }
            return _cachedOptionCardBtn;
        }
    }

    IList<UIScrollView> cachedOptionItemSV
    {
        get
        {
            if (_cachedOptionItemSV == null)
            {
                _cachedOptionItemSV = new List<UIScrollView>();
                for (int i = 0; i < OptionItems.Length; i++)
                {
                    _cachedOptionItemSV.Add(OptionItems[i].gameObject.GetComponent<UIScrollView>());
                }
            }
            return _cachedOptionItemSV;
        }
    }

    #endregion


    #region 四个大分类按钮
    public void Invoke_NewClothes()
    {
        ShowOneOptionItem(LanTernOptionItems.NewClothes);
    }
    public void Invoke_SpringFestivalGift()
    {
        ShowOneOptionItem(LanTernOptionItems.SpringFestivalGift);
    }

    /// <summary>
    /// Resets every tab to the unselected look ("UI_Up" sprite, label shown, picture hidden), then
    /// marks the chosen tab as selected ("UI_Down"). The enum value is used directly as an array
    /// index, so every LanTernOptionItems value must fit OptionItems, OptionNamesPic,
    /// OptionNamesLabel and OptionCards.
    /// </summary>
    public void ShowOneOptionItem(LanTernOptionItems option)
    {
        for (int i = 0; i < OptionItems.Length; i++)
        {
            OptionItems[i].SetActive(false);
            OptionNamesPic[i].SetActive(false);
            OptionNamesLabel[i].SetActive(true);
            OptionCards[i].spriteName = "UI_Up";
            cachedOptionCardBtn[i].normalSprite = "UI_Up";
            // The second bar's cards are updated alongside the first only where an entry exists,
            // so option2Cards may be shorter; for an index at or beyond its length, only the first
            // bar changes.
            if (option2Cards.Length > i)
            {
                option2Cards[i].spriteName = "UI_Up";
                cachedOption2CardBtn[i].normalSprite = "UI_Up";
                option2NamesPic[i].SetActive(false);
                option2NamesLabel[i].SetActive(true);
            }
        }

        int index = (int)option;
        OptionItems[index].SetActive(true);
        OptionNamesPic[index].SetActive(true);
		OptionNamesLabel[index].SetActive(false);
        OptionCards[index].spriteName = "UI_Down";
        cachedOptionCardBtn[index].normalSprite = "UI_Down";
        if (cachedOptionItemSV[index] != null)
        {
            // Sets the shown tab's vertical scroll bar back to 0 so it does not keep an earlier
            // scroll position.
            cachedOptionItemSV[index].verticalScrollBar.value = 0f;
        }
        if (option2Cards.Length > index)
        {
            option2Cards[index].spriteName = "UI_Down";
            cachedOption2CardBtn[index].normalSprite = "UI_Down";
            option2NamesPic[index].SetActive(true);
            option2NamesLabel[index].SetActive(false);
        }
        SoundController.m_pIns.PlaySoundByName("Button", false);
    }

    #endregion
    //返回按钮
    public void Invoke_Return()
    {
        UILogic.m_pIns.BringLastPanelIn();
    }

    #region 服装兑换

    /// <summary>
    /// Hides each suit whose first gift content is already unlocked, matching shop entry i to
    /// SuitItemInLanternShop[i], so the shop list must not be longer than that array. When every
    /// slot is hidden, NewSuitIsMakeObj is shown; for example, 3 slots all unlocked gives index 3
    /// == Length 3. This method never re-shows a hidden slot, and repositionNow makes the grid
    /// close the gaps.
    /// </summary>
    public void ClothesExchangeStateInit()
	{
        int index = 0;
        IList<LanternShop> cList = LanternShopInfo.Instance.GetLanternShopClothLst();
        for (int i = 0; i < cList.Count; i++)
        {
            if (SuitManager.Instance.SuitIsUnlock(cList[i].GiftContent1))
            {
                this.SuitItemInLanternShop[i].gameObject.SetActive(false);
                index++;
            }
        }
        clothesGrid.repositionNow = true;
        NewSuitIsMakeObj.SetActive(index == this.SuitItemInLanternShop.Length);
    }
    #endregion

    #region 兑换提示
    ExchangeAwardFailTip exchangeFailTipObj
    {
        get
        {
            if (null == _exchangeFailTipObj)
            {
                // Registered on first use and reused after that.
                _exchangeFailTipObj = PopPackageLogic.m_pIns.RegistTip<ExchangeAwardFailTip>("ExchangeFailTip");  //点击兑换道具背包铺满
            }
            return _exchangeFailTipObj;
        }
    }

    /// <summary>
    /// Passes an optional description to the failure tip, creating the tip if it does not exist
    /// yet.
    /// </summary>
    public void ShowExPanel(string _desc = "")
    {
        exchangeFailTipObj.ShowExPanel(_desc);
    }

    ExchangeAwardSuccessTip exchangeAwardSuccessTipObj
    {
        get
        {
            if (null == _exchangeAwardSuccessTipObj)
            {
                // The success tip is bound to this panel once, at creation.
                _exchangeAwardSuccessTipObj = PopPackageLogic.m_pIns.RegistTip<ExchangeAwardSuccessTip>("ExchangeAwardSuccessTip");//兑换到道具成功显示
                _exchangeAwardSuccessTipObj.Init(this);
            }
            return _exchangeAwardSuccessTipObj;
        }
    }

    public void Bind(IDictionary<ChipType, int> _awardMap)
    {
        exchangeAwardSuccessTipObj.Bind(_awardMap);
    }

    public void Invoke_CloseExPanel()
    {
        // Both lazy properties are touched here, so a tip that was never shown gets registered
        // just to be closed.
        exchangeFailTipObj.Close();
        exchangeAwardSuccessTipObj.Close();

        SoundController.m_pIns.PlaySoundByName("Button", false);
    }
    #endregion

    #region 礼包兑换
    /// <summary>
    /// For each index in ExOneTimesGift, reads a stored int under a fixed key (default 0) and hides
    /// that gift slot when the value is 1. With the list {4}, this hides GiftItemInLanternShop[4],
    /// so the array needs at least 5 entries.
    /// </summary>
    public void GiftsExchangeStateInit()
	{
        for (int i = 0; i < Singleton<LanternLogic>.Instance.ExOneTimesGift.Count; i++)
        {
            string giftLocalKey = "Gifts5";
            if (LocalInfoLogic.m_pIns.GetInt(giftLocalKey, 0) == 1)
            {
                GiftItemInLanternShop[Singleton<LanternLogic>.Instance.ExOneTimesGift[i]].gameObject.SetActive(false);
            }
        }
        giftGrid.repositionNow = true;
    }
    #endregion

    public void RefreshLanternNum()
	{
        // Also updates the character panel's exchange count, then shows the persistent LANTERN
        // item count; PersistantCollectionMap must contain a LANTERN entry.
        CharacterPanelLogic.m_pIns.RefeshExChangeNum();
        lanternNumText.SetText(GameRunningData.m_pIns.CollectionManager.PersistantCollectionMap[StudyItemType.LANTERN].ItemCount);
	}

    public void Invoke_GetLantern()
    {
        // Opens the URL last stored by SetLanternActivityUrl.
        Singleton<WebView>.Instance.OpenUrl(Singleton<LanternLogic>.Instance.LanternActivityUrl);
    }

    #region 四个分类菜单
    public void SetAtlas(ref UISprite _sprite, ChipType _type)
    {
        // Role types below 6 use ADD2_ATLAS and all others use ADD1_ATLAS; for example, role type
        // 5 gives ADD2 and role type 6 gives ADD1.
        if (SuitManager.Instance.GetRoleTypeBySuitType(_type) < 6)
        {
            _sprite.SetAtlas(ATLAS_TYPE.ADD2_ATLAS);
        }
        else
        {
            _sprite.SetAtlas(ATLAS_TYPE.ADD1_ATLAS);
        }
    }

	#endregion

	//准备显示实体项流程
	public void Invoke_ShowEntity() 
	{
		// The request animation stays up until one of the two callbacks hides it.
		PopPackageLogic.m_pIns.ShowRequestCacheAnim(true, true);
		ServerLogic.Instance.GetEntityInfo(getEntitySuccess, getEntityFail);
	}
	private void getEntitySuccess(string _param)
	{
		PopPackageLogic.m_pIns.ShowRequestCacheAnim(false, false);
        ShowOneOptionItem(LanTernOptionItems.Entity);
		Debug.LogError("getEntitySuccess\t\t" + _param);
        // Only the text after the first '|' is parsed as JSON; a reply with no '|' makes the [1]
        // index access throw.
        RefreshEntityInfo(JsonMapper.ToObject(_param.Split('|')[1]));
	}

	/// <summary>
	/// Loads the manager first, then fills display items in order until the manager returns null
	/// for an index. Items after that point keep whatever they showed before.
	/// </summary>
	public void RefreshEntityInfo(JsonData _data) 
	{
        EntityDetailInfoManager.Instance.Init(_data);
		for (int i = 0; i < EntityInLanternShopArr.Length; i++)
		{
			EntityDetailData _dd = EntityDetailInfoManager.Instance.GetEntityInfo(i);
			if (_dd == null)
			{
				break;
			}
			else
			{
				EntityInLanternShopArr[i].InitShow(this, _dd);
			}
			
		}
	}

	/// <summary>
	/// Hides the request animation and shows a network-failure message, leaving the current tab
	/// selection unchanged.
	/// </summary>
	private void getEntityFail(string _param)
	{
		Debug.LogError("getEntityFail\t\t" + _param);
		PopPackageLogic.m_pIns.ShowRequestCacheAnim(false, false);
		PopPackageLogic.m_pIns.ShowRequestFail("网络请求失败，请稍后重试！");
	}

    #region 实体兑换

    IList<NGUIButton> cachedOption2CardBtn
    {
        get
        {
            if (_cachedOption2CardBtn == null)
            {
                _cachedOption2CardBtn = new List<NGUIButton>();
                for (int i = 0; i < option2Cards.Length; i++)
                {
                    _cachedOption2CardBtn.Add(option2Cards[i].gameObject.GetComponent<NGUIButton>());
                }
            }
            return _cachedOption2CardBtn;
        }
    }

    ExchangeEntitySuccessTip _exchangeEntitySuccessTipObj = null;

    public void ShowExchangeEntitySuccessTip(ChipType _entityType)
    {
        exchangeEntitySuccessTipObj.InitShow(_entityType);
    }

    ExchangeEntitySuccessTip exchangeEntitySuccessTipObj
    {
        get
        {
            if (null == _exchangeEntitySuccessTipObj)
            {
                // Registered on first access and told about this panel once.
                _exchangeEntitySuccessTipObj = PopPackageLogic.m_pIns.RegistTip<ExchangeEntitySuccessTip>("ExchangeEntitySuccessTip"); //点击实物兑换
                _exchangeEntitySuccessTipObj.InitCurPanel(this);
            }
            return _exchangeEntitySuccessTipObj;
        }
    }
    #endregion
    #region 活动专区
    public void Invoke_GotoMail()
    {
        // Passes this panel's name to EnterMail. The EnterMailLogic instance is created on first
        // use and reused.
        curMailLogic.EnterMail(true, PANEL_NAME.LANTERNSHOPPANEL);
    }

    IMail _curMailLogic = null;
    IMail curMailLogic
    {
        get
        {
            if (_curMailLogic == null)
            {
                _curMailLogic = new EnterMailLogic();
            }
            return _curMailLogic;
        }
    }
    #endregion
    #region 兑换规则
    public void Invoke_OpenRule()
    {
        // Brings in the rule panel, pushes this panel's name, then refreshes the view through the
        // rule panel's static instance, which must already have run its Awake.
        UILogic.m_pIns.BringIn(PANEL_NAME.LANTERNSHOPRULE_PANEL);
        UILogic.m_pIns.PushPanel(PANEL_NAME.LANTERNSHOPPANEL);
        LanternShopRuleLogic.m_pIns.RefreshShow();
    }
    #endregion
}
