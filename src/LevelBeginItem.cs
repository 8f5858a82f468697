/*
 * One pre-level boost slot (extra HP, score or coin) that the player can select before a level.
 * OnEnable registers the slot in the static field for its type and refreshes the display. A click
 * deselects a selected item, selects one the player owns, requests a rewarded video when there is
 * none and video rewards apply, or otherwise tries to buy one with gems. GetAdvAwad completes the
 * video path by granting and selecting the item. UseThisItem records the selection and is cleared
 * by init and OnDisable.
 */
using UnityEngine;

public class LevelBeginItem : MonoBehaviour
{
	[SerializeField]
	UILabel itemDesc;

	[SerializeField]
	UILabel surplusNumber;
	[SerializeField]
	UISprite frameSpr;

	[SerializeField]
	GameObject needBuyObj;

	[SerializeField]
	GameObject addObj;

	[SerializeField]
	UILabel currencyValue;
	
	public LEVEL_IB_ITEM CurItemType;

    

	void OnEnable()
	{
		// Only EX_HP, EX_SCORE and EX_COIN are published to the static fields; any other type is
		// initialised but not registered.
		switch (CurItemType)
		{
			case LEVEL_IB_ITEM.EX_HP:
				instance_hp = this;
				break;
			case LEVEL_IB_ITEM.EX_SCORE:
				instance_score = this;
				break;
			case LEVEL_IB_ITEM.EX_COIN:
				instance_coin = this;
				break;
			default:
				break;
		}
		init();
	}

    void OnDisable()
    {
        UseThisItem = false;
    }

	/// <summary>
	/// The remaining count is shown only when it is above zero, and the add icon only at zero. The
	/// add icon becomes a TV icon when video rewards apply outside the tutorial. init also clears
	/// the selection and the description.
	/// </summary>
	void init()
	{
		int _surplus = LevelIBItemManager.Instance.GetItemSurplusNumber(CurItemType);
		surplusNumber.SetText(_surplus);
		surplusNumber.gameObject.SetActive(_surplus > 0 ? true : false);
		addObj.SetActive(_surplus == 0 ? true : false);
        if(ADStrategy.Instance.isVideoRevive() && !TutorialControl.Instance.IsTutorialEnable && !GameUIController.m_pIns.IsTutorialRevive){
            addObj.GetComponent<UISprite>().spriteName = "Icon_TV";
        }else{
            addObj.GetComponent<UISprite>().spriteName = "Pic_Add";
        }
        needBuyObj.SetActive(!ADStrategy.Instance.isVideoRevive());
        UseThisItem = false;
		frameSpr.spriteName = "UI_Ordinary frame";
		frameBtn.normalSprite = "UI_Ordinary frame";
		itemDesc.SetText(string.Empty);

		currencyValue.SetText("x" + LevelIBItemInfo.Instance.GetLevelInfo(CurItemType).ItemPrice.ToString());
	}

	/// <summary>
	/// Returns false without spending anything when gems are short. In the level 2 tutorial at
	/// dialog 0, UpdateGem is called with the price before the check. On success it grants one item
	/// and reports the purchase to CollectManager with a label that names the boost type.
	/// </summary>
	bool buyThisItem(int _itemNum = 1)
	{
        if(TutorialControl.Instance.IsTutorialEnable && LevelTutorialManager.m_pIns.GetCurLevelTutorial(TUTORIAL_STAGE.LV_2).DialogIndex == 0){
            GameRunningData.m_pIns.UpdateGem(LevelIBItemInfo.Instance.GetLevelInfo(CurItemType).ItemPrice);
        }
		CurrencyTypeValuePair _price = new CurrencyTypeValuePair(CURRENCY_TYPE.GEM, LevelIBItemInfo.Instance.GetLevelInfo(CurItemType).ItemPrice);

		if (!GameRunningData.m_pIns.CurrencyInfoMap.IsCurrencyEnough(_price))
		{
			return false;
		}
		GameRunningData.m_pIns.CurrencyInfoMap.UseCurrency(_price);
        LevelIBItemManager.Instance.GetItem(CurItemType, 1, false);

        string itemType;
        if (CurItemType.Equals(LEVEL_IB_ITEM.EX_COIN))
            itemType = "金币加成";
        else if (CurItemType.Equals(LEVEL_IB_ITEM.EX_HP))
            itemType = "血量加成";
        else
            itemType = "分数加成";
        CollectManager.Instance.OnUseItem("棒棒糖", _price.CurrencyValue.ToString(), "关卡战前道具_" + itemType, 1 + "");
        CollectManager.Instance.ItemBuy("关卡战前道具_" + itemType);

		return true;
	}

    public bool UseThisItem{
        get;
        private set;
    }

	public void Invoke_ClickThisItem()
	{
        // In the level 2 tutorial at dialog 0, only an unselected coin item responds, showing a
        // forced-click finger hint; every other click is ignored.
        if (TutorialControl.Instance.IsTutorialEnable && LevelTutorialManager.m_pIns.GetCurLevelTutorial(TUTORIAL_STAGE.LV_2).DialogIndex == 0)
        {
            if (CurItemType == LEVEL_IB_ITEM.EX_COIN && !UseThisItem)
            {
                DialogManager.m_pIns.ForceClick(new Vector3(30f, 270f, 0), "FingerAnim");
            }
            else
            {
                return;
            }
        }
		if (UseThisItem)
		{
			frameSpr.spriteName = "UI_Ordinary frame";
			frameBtn.normalSprite = "UI_Ordinary frame";
			UseThisItem = false;
			itemDesc.SetText(string.Empty);
		}
		else
		{
			if (LevelIBItemManager.Instance.GetItemSurplusNumber(CurItemType) > 0)
			{
				frameSpr.spriteName = "UI_Check box";
				frameBtn.normalSprite = "UI_Check box";
				UseThisItem = true;
			}
			else
			{
                //改到看完广告赠送道具
                if(ADStrategy.Instance.isVideoRevive() && !TutorialControl.Instance.IsTutorialEnable && !GameUIController.m_pIns.IsTutorialRevive){
                    Debug.Log(base.name + ":播放广告");
                    // Each boost type requests its own video id and returns early. The item is
                    // granted later through GetAdvAwad, not here.
                    switch (CurItemType)
                    {
                        case LEVEL_IB_ITEM.EX_HP:
                            PGIAPManager.sharedInstance.DistributeIncentiveVideoAdv(13);
                            break;
                        case LEVEL_IB_ITEM.EX_SCORE:
                            PGIAPManager.sharedInstance.DistributeIncentiveVideoAdv(15);
                            break;
                        case LEVEL_IB_ITEM.EX_COIN:
                            PGIAPManager.sharedInstance.DistributeIncentiveVideoAdv(14);
                            break;
                        default:
                            break;
                    }
                    return;
                }
                if (buyThisItem())
				{
					// init clears the selection, so the checked state is set again right after it.
					init();//道具数量没有变化 重置
					frameSpr.spriteName = "UI_Check box";
					frameBtn.normalSprite = "UI_Check box";
					UseThisItem = true;
				}
			}
			if (UseThisItem)
			{
				itemDesc.SetText(LevelIBItemInfo.Instance.GetLevelInfo(CurItemType).Itemdesc);
			}
			else
			{
				itemDesc.SetText(string.Empty);
			}
		}
	}

    /// <summary>
    /// 看完广告赠送道具
    /// </summary>
    public void GetAdvAwad()
    {
        // Grants one item and refreshes the counts through init, then selects the item again
        // because init cleared the selection.
        LevelIBItemManager.Instance.GetItem(CurItemType, 1, false);
        init();
        frameSpr.spriteName = "UI_Check box";
        frameBtn.normalSprite = "UI_Check box";
        UseThisItem = true;
        itemDesc.SetText(LevelIBItemInfo.Instance.GetLevelInfo(CurItemType).Itemdesc);
    }

	NGUIButton _frameBtn;
	NGUIButton frameBtn
	{
		get
		{
			if (null == _frameBtn)
			{
				// Looked up once on the frame sprite and cached.
				_frameBtn = frameSpr.GetComponent<NGUIButton>();
			}
			return _frameBtn;
		}
	}

	public static LevelBeginItem instance_coin;
	public static LevelBeginItem instance_score;
	public static LevelBeginItem instance_hp;
}
