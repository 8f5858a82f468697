/*
 * Runs the suit preview area. Selecting a suit dresses it and shows it on the running model when
 * allowed, then refreshes the unlock boxes, the access condition with its price, and the video-ad
 * unlock progress. The ad checks record the hero and suit in HeroClothesIndex and ClothIndex, and
 * Invoke_AdvUnlockAchieve later reads them to decide what to grant. updateSuitAccessCondition
 * caches the cloth record in curClothInfo. Invoke_GoToGetCloth then uses it to route to the level,
 * PK lottery, lantern shop, VIP or purchase flow that gives that suit. Awake sets m_pIns to the
 * last instance awakened.
 */
using UnityEngine;
using System.Collections.Generic;
using GameLogicNew;
using RoleLogicNew = GameLogicNew.RoleLogicNew;
using LitJson;

public class SuitPreviewLogic : MonoBehaviour
{

	public static SuitPreviewLogic m_pIns = null;
	public GameObject UnlockIconFaceBoxObj = null;
	public GameObject UnlockBoxObj = null;
	public GameObject SuitAccessConditionObj;
	public UILabel SuitAccessConditionTxt;
	public UILabel SuitCandyPriceNum = null;
	public GameObject SuitAccessUseLantObj;				// 直接灯笼购买
	public UILabel SuitAccessUseLantTxt;				// 直接灯笼购买
	public List<UISprite> CurrencyIconLst;
	public GameObject FingerAnimObj;
	/// <summary>
	/// Only updateSuitAccessCondition sets this, and Invoke_GoToGetCloth and enterLevel dereference
	/// it, so a condition must have been shown first.
	/// </summary>
	Cloth curClothInfo;

	public GameObject AdvUnlockObj;		// 新视频广告引导解锁套装
	public UILabel AdvTimesAndMax;		// 视频进度条
	public GameObject AdvUnlockAchieveBtn;		// 视频解锁按钮

	/// <summary>
	/// These hold the last hero and suit passed to an ad-unlock check while ads were on.
	/// </summary>
	int HeroClothesIndex;
	CLOTH_INDEX_TYPE ClothIndex;

	void Awake()
	{
		m_pIns = this;
	}

	/// <summary>
	/// A positive lantern price shows the lantern-purchase row and clears the condition text.
	/// Otherwise the condition text is shown with a width chosen by the granting panel: level 12
	/// gets 60, level 9 gets 50. The three premium suits whose hero is already owned get a fixed
	/// label instead.
	/// </summary>
	void updateSuitAccessCondition(int _hero = 1, CLOTH_INDEX_TYPE _index = CLOTH_INDEX_TYPE.FIRST)
	{
		Cloth ClothInfo = Singleton<ClothInfo>.Instance.GetClothInfo(_hero, _index);
		curClothInfo = ClothInfo;
		int NeedLantern = Singleton<LanternShopInfo>.Instance.GetSuitNeedLantern(ClothInfo.ClothType);
		if(NeedLantern > 0) {		// 有直接灯笼购买
			SuitAccessUseLantObj.SetActive(true);
			ExMethod.SetText(SuitAccessUseLantTxt, NeedLantern);
			SuitAccessConditionTxt.SetText(string.Empty);
		} else {
			SuitAccessUseLantObj.SetActive(false);
			ExMethod.SetText(SuitAccessConditionTxt, ClothInfo.GetCondition);
			if (ClothInfo.IntoPanel == PANEL_NAME.CHARACTER_PANEL || ClothInfo.IntoPanel == PANEL_NAME.VIPSYSTEM_PANEL) {
				// Panels not listed here leave the width at its previous value.
				SuitAccessConditionTxt.width = 82;
			} else if (ClothInfo.IntoPanel == PANEL_NAME.PKLOTTERY_PANEL) {
				SuitAccessConditionTxt.width = 60;
			} else if (ClothInfo.IntoPanel == PANEL_NAME.LEVELINFO_PANEL) {
				if (ClothInfo.LevelID >= 10) {
					SuitAccessConditionTxt.width = 60;
				} else {
					SuitAccessConditionTxt.width = 50;
				}
			}
			
			if (ClothInfo.ClothType == ChipType.BHFatherCloth_S
				&& GameRunningData.m_pIns.LoadedHeroInfoMap[RoleLogicNew.HeroType.BHFather].RoleRunningInfoObj.HeroState != RoleState.NotOwn)
			{
				SuitAccessConditionTxt.SetText("直接购买");
			}
			if (ClothInfo.ClothType == ChipType.MotherCloth_S
				&& GameRunningData.m_pIns.LoadedHeroInfoMap[RoleLogicNew.HeroType.BHMother].RoleRunningInfoObj.HeroState != RoleState.NotOwn)
			{
				SuitAccessConditionTxt.SetText("直接购买");
			}
			if (ClothInfo.ClothType == ChipType.IronFaceManCloth_SS
				&& GameRunningData.m_pIns.LoadedHeroInfoMap[RoleLogicNew.HeroType.IronFaceMan].RoleRunningInfoObj.HeroState != RoleState.NotOwn)
			{
				SuitAccessConditionTxt.SetText("直接购买");
			}
		}

		CURRENCY_TYPE ctype = ClothInfo.PriceType;
		for (int i = 0; i < CurrencyIconLst.Count; i++)
		{
			// Gem prices show the candy icon at height 33. Any other currency shows the gold icon
			// at height 27.
			CurrencyIconLst[i].spriteName = ctype == CURRENCY_TYPE.GEM ? "Icon_Candy" : "Icon_Gold";
			CurrencyIconLst[i].height = ctype == CURRENCY_TYPE.GEM ? 33 : 27;
		}

		ExMethod.SetText(SuitCandyPriceNum, ClothInfo.PriceValue);
	}

	public void DressThisSuit(int _hero,CLOTH_INDEX_TYPE _index)
	{
		// This turns the suit index into a bit flag: if GetSuitIndex returns n, the flag is FIRST
		// shifted left n - 1 places, so n = 3 gives FIRST << 2.
		CLOTH_INDEX_TYPE equipType = (CLOTH_INDEX_TYPE)((int)CLOTH_INDEX_TYPE.FIRST << (ExMethod.GetSuitIndex(_index) - 1));
		// The dressing and the character-manager update run even for a locked suit; only the model
		// change below is gated.
		Singleton<SuitManager>.Instance.GetHeroSuitInfo(_hero).DressOneSuit(_index);
		CharacterManager.m_pIns.ChangeThisSuit(_hero, equipType);
		// The running model changes only for an unlocked suit on an owned hero that is the running
		// one. Otherwise the suit is only previewed.
		if(Singleton<SuitManager>.Instance.SuitIsUnlock(_hero,_index) 
			&& GameRunningData.m_pIns.LoadedHeroInfoMap[_hero].RoleRunningInfoObj.HeroState != RoleState.NotOwn
			&& _hero == GameRunningData.m_pIns.CurHeroType)
		{
			RoleRunLogic.m_pIns.ModelLogicObj.CurrentModel.GetComponent<HeroSuitManager>().ChangeSuit(_index);
			RoleRunLogic.m_pIns.ModelLogicObj.SetHeroRender(); //刷新角色渲染队列
		}
		
		UpdateSuitAboutShow(_hero,_index);
	}

	/// <summary>
	/// For heroes other than IronFaceMan, the unlock box shows only when the hero is unowned. An
	/// unowned IronFaceMan goes to the hero ad check instead. A previewed suit that is still locked
	/// overrides all of this: the unlock boxes hide, the condition fills in, and the suit ad check
	/// may replace it. The suit buttons refresh last.
	/// </summary>
	public void UpdateSuitAboutShow(int _hero, CLOTH_INDEX_TYPE _index)
	{
		if(_hero != RoleLogicNew.HeroType.IronFaceMan)
		{
			UnlockBoxObj.SetActive(GameRunningData.m_pIns.LoadedHeroInfoMap[_hero].RoleRunningInfoObj.HeroState == RoleState.NotOwn ? true : false);
			UnlockIconFaceBoxObj.SetActive(false);
			AdvUnlockObj.SetActive(false);
		}
		else
		{
			UnlockBoxObj.SetActive(false);
			AdvUnlockObj.SetActive(false);
			
			bool isNotGet = GameRunningData.m_pIns.LoadedHeroInfoMap[_hero].RoleRunningInfoObj.HeroState == RoleState.NotOwn ? true : false;
			UnlockIconFaceBoxObj.SetActive(false);
			if(isNotGet)
			{
				CanAdvUnlockHero(_hero, _index);
			}
		}
		
		if(Singleton<SuitManager>.Instance.PreviewSuit(_hero) == _index && !Singleton<SuitManager>.Instance.SuitIsUnlock(_hero,_index))
		{
			UnlockBoxObj.SetActive(false);
			UnlockIconFaceBoxObj.SetActive(false);
			SuitAccessConditionObj.SetActive(true);
			updateSuitAccessCondition(_hero, _index);
			// This is hidden before the check, so it stays hidden when ads are off or the suit has
			// no ad goal.
			AdvUnlockObj.SetActive(false);

			CanAdvUnlockClothes(_hero, _index);
		}
		else
		{
			SuitAccessConditionObj.SetActive(false);
		}

		UpdateSuitButton();
	}


	/// <summary>
	/// Only three suits have an ad goal: 50 successful videos for BHFather's fourth suit, 100 for
	/// BHMother's fourth and 200 for IronFaceMan's fifth. Every other suit keeps its access
	/// condition.
	/// </summary>
	void CanAdvUnlockClothes(int _hero, CLOTH_INDEX_TYPE _index)	// 可看视频解锁
	{
		if(!Singleton<ADStrategy>.Instance.isVideoRevive()) {
			return;			// 广告关闭
		}

		// These are stored only after the ads check passes, so when ads are off the earlier values
		// remain.
		HeroClothesIndex = _hero;
		ClothIndex = _index;
		
		if(_hero == RoleLogicNew.HeroType.BHFather && _index == CLOTH_INDEX_TYPE.FOURTH) {
			refeshAdvUnlockDisplay(50);
		}else if(_hero == RoleLogicNew.HeroType.BHMother && _index == CLOTH_INDEX_TYPE.FOURTH) {
			refeshAdvUnlockDisplay(100);
		}else if(_hero == RoleLogicNew.HeroType.IronFaceMan && _index == CLOTH_INDEX_TYPE.FIFTH) {
			refeshAdvUnlockDisplay(200);
		}
	}

	void CanAdvUnlockHero(int _hero, CLOTH_INDEX_TYPE _index)		// 可看视频解锁
	{
		if(!Singleton<ADStrategy>.Instance.isVideoRevive()) {
			return;			// 广告关闭
		}
		
		HeroClothesIndex = _hero;
		ClothIndex = _index;

		// Only IronFaceMan's first suit has a hero ad goal, which is 150.
		if(_hero == RoleLogicNew.HeroType.IronFaceMan && _index == CLOTH_INDEX_TYPE.FIRST)
		{
			UnlockIconFaceBoxObj.SetActive(false);
			refeshAdvUnlockDisplay(150);
		}
	}

	void refeshAdvUnlockDisplay(int advTimeMax)
	{
		SuitAccessConditionObj.SetActive(false);
		AdvUnlockObj.SetActive(true);
		int cur = PGIAPManager.sharedInstance.AllVideoAdvSuccessTime;
		// The count is capped at the goal. With a goal of 150, 170 successes shows "150 / 150"
		// with the claim button, while 40 shows "40 / 150" without it.
		if(cur >= advTimeMax) {
			AdvUnlockAchieveBtn.SetActive(true);
			cur = advTimeMax;
		}else {
			AdvUnlockAchieveBtn.SetActive(false);
		}
		AdvTimesAndMax.text = cur + " / " + advTimeMax;
	}

	/// <summary>
	/// For BHFather and BHMother, any stored suit index grants their S suit. IronFaceMan needs the
	/// first index (icon face) or the fifth (SS suit), and any other pairing grants nothing. The
	/// buttons refresh in every case.
	/// </summary>
	public void Invoke_AdvUnlockAchieve()				// 解锁装备按钮
	{
		Debug.LogError("Invoke_AdvUnlockAchieve : "+HeroClothesIndex+",ClothIndex:"+ClothIndex);

		if(HeroClothesIndex == RoleLogicNew.HeroType.BHFather) {
			GameRunningData.m_pIns.AcceptReward(ChipType.BHFatherCloth_S);	// 父亲，领取
			AdvUnlockObj.SetActive(false);
		}else if(HeroClothesIndex == RoleLogicNew.HeroType.BHMother) {
			GameRunningData.m_pIns.AcceptReward(ChipType.MotherCloth_S);	// 母亲，领取
			AdvUnlockObj.SetActive(false);
		}else if(HeroClothesIndex == RoleLogicNew.HeroType.IronFaceMan && ClothIndex == CLOTH_INDEX_TYPE.FIRST) {
			CharacterPanelLogic.m_pIns.BuyIconFaceSuccess();		// 铁家还有头像框
			AdvUnlockObj.SetActive(false);
        }else if(HeroClothesIndex == RoleLogicNew.HeroType.IronFaceMan && ClothIndex == CLOTH_INDEX_TYPE.FIFTH) {
			GameRunningData.m_pIns.AcceptReward(ChipType.IronFaceManCloth_SS);	// 铁家，领取
			AdvUnlockObj.SetActive(false);
		}
		UpdateSuitButton();
	}


	/// <summary>
	/// The last element is the IronFaceMan-only button, shown only while that hero is previewed.
	/// The array must hold at least one element for the Length - 1 index.
	/// </summary>
	[SerializeField]
	SuitButtonItem[] suitButtonItem = null;
	public void UpdateSuitButton()
	{
		suitButtonItem[suitButtonItem.Length - 1].gameObject.SetActive(false);
		if (CharacterPanelLogic.m_pIns.PreSeeRoleType == RoleLogicNew.HeroType.IronFaceMan)
		{
			suitButtonItem[suitButtonItem.Length - 1].gameObject.SetActive(true);
			suitButtonItem[suitButtonItem.Length - 1].Init();
		}

        // Every other button is Init'd on each call, while the last one is Init'd only when shown.
        for (int i = 0; i < suitButtonItem.Length - 1; i++)
		{
			suitButtonItem[i].Init();
		}
	}

	public void AutomaticPreview(CLOTH_INDEX_TYPE _type)
	{
		// Suit index n clicks button n - 2, so GetSuitIndex must return at least 2. For example, 3
		// clicks suitButtonItem[1].
		suitButtonItem[ExMethod.GetSuitIndex(_type) - 2].Invoke_ClickSuitBtn();
	}

	private LevelNotGoTip _levelNotGoTipObj;
	/// <summary>
	/// The tip popup is registered on first use and reused afterwards.
	/// </summary>
	private LevelNotGoTip levelNotGoTipObj
	{
		get
		{
			if(null == _levelNotGoTipObj)
			{
				_levelNotGoTipObj = PopPackageLogic.m_pIns.RegistTip<LevelNotGoTip>("LevelNotGoTip");
			}
			return _levelNotGoTipObj;
		}
	}

	/// <summary>
	/// Sets up run data, road config and finish logic for the cached suit's level, and sets the
	/// first road scene from that level's box content. It then brings in the level info panel and
	/// pushes the character panel.
	/// </summary>
	void enterLevel()
	{
		int id = curClothInfo.LevelID;
		GameRunningData.m_pIns.InitLevelInfo(id);
		Singleton<LevelRoadConfigManager>.Instance.InitLevelInfo(id);
		Singleton<LevelFinishLogic>.Instance.InitLevelInfo();
			
		SceneBuilder.m_pIns.FirstRoadType = Singleton<BoxContentManager>.Instance.GetLevelInfo( id ).InitSceneType;
		UILogic.m_pIns.BringIn(PANEL_NAME.LEVELINFO_PANEL);	
		UILogic.m_pIns.PushPanel(PANEL_NAME.CHARACTER_PANEL);
	}

	public void Invoke_GoToGetCloth()
	{
		PKLogic.m_pIns.HideNpc();
		if (curClothInfo.IntoPanel == PANEL_NAME.LEVELINFO_PANEL)
		{
			int id = curClothInfo.LevelID;
			// A negative level ID is refused with a log message.
			if (id < 0)
			{
				Debug.LogError("error ! go to level but level = -1");
				return;
			}


			// With progress p, levels up to p are open, and p + 1 opens only if level p's star
			// flags include STAR_1. Anything beyond that shows the tip. For example, with p = 5,
			// level 6 passes only if level 5 has its first star.
			int cur = (int)Singleton<LevelRunningInfoManager>.Instance.LevelProgress;
			if ((id > cur + 1) ||
			   (id == cur + 1 && (Singleton<LevelRunningInfoManager>.Instance.LevelInfoMap.GetValueByKey(cur).LevelStar & STAR_TYPE.STAR_1) != STAR_TYPE.STAR_1))
			{
				levelNotGoTipObj.Show();
				return;
			}
				// With a full box, the level is entered only through the tip's callback. The
				// choice panel is registered and hidden first if it doesn't exist yet, because
				// both tips are reached through it.
				if (Singleton<BoxInfoManager>.Instance.BoxRunningInfo.IsFull)          // 箱子满了，若有挑关，消除挑关，否则跳出全屏提示
				{
					if (null == LevelChoicePanelLogic.m_pIns)
					{
						UILogic.m_pIns.RegistPanel(PANEL_NAME.CHOICELEVEL_PANEL);
						LevelChoicePanelLogic.m_pIns.gameObject.SetActive(false);
					}
					if (Singleton<RoleGiftManager>.Instance.AllowEnterLevelWhenFull)
					{
						LevelChoicePanelLogic.m_pIns.ShowOldFullBoxTip(enterLevel);
						LevelChoicePanelLogic.m_pIns.FullBoxTipObj.ChangeMaskScale();
					}
					else
					{
						LevelChoicePanelLogic.m_pIns.ShowFullBoxTip(enterLevel);
						LevelChoicePanelLogic.m_pIns.FullBoxWarningTipObj.ChangeMaskScale();
					}



					return;
				}

				enterLevel();
		}
		else if (curClothInfo.IntoPanel == PANEL_NAME.PKLOTTERY_PANEL)
		{
			// If the PK activity is closed, only a failure popup is shown.
			if (!Singleton<PKActivityManager>.Instance.IsActive())
			{
				PopPackageLogic.m_pIns.ShowRequestFail("PK活动暂未开启，请稍后再试！");
			}
			else
			{
				// Unregistered users are sent to the registration panel, titled for PK entry, with
				// a random name filled in.
				if (!UserAccount.Instance.IsRegisted)
				{
					UILogic.m_pIns.BringIn(PANEL_NAME.REGIST_PANEL);
					UILogic.m_pIns.PushPanel(PANEL_NAME.CHARACTER_PANEL);
					RegistPanel.m_pIns.InitTitle("加入PK赛", PANEL_NAME.PKENTERANCEPANEL);
					RegistPanel.m_pIns.Invoke_RndUserName();
				}
				else
				{
					
                    UILogic.m_pIns.BringIn(PANEL_NAME.PKLOTTERY_PANEL);
					UILogic.m_pIns.PushPanel(PANEL_NAME.CHARACTER_PANEL);
					GameRunningData.m_pIns.RegistPKLottery();
					PKLotteryPanel.m_pIns.PlayLotterySound();

                    // Ticket type 1 and any unlisted type open the Ag lottery, 2 opens the Au
                    // lottery and 0 opens the Cu lottery.
                    if (curClothInfo.TicketType == 1)
					{
						PKLotteryPanel.m_pIns.Invoke_SwitchAgLottery();
					}
                    else if (curClothInfo.TicketType == 2)
					{
						PKLotteryPanel.m_pIns.Invoke_SwitchAuLottery();
					}
                    else if (curClothInfo.TicketType == 0)
					{
						PKLotteryPanel.m_pIns.Invoke_SwitchCuLottery();
					}
					else
					{
						PKLotteryPanel.m_pIns.Invoke_SwitchAgLottery();
					}
				}
			}
		}
		else if (curClothInfo.IntoPanel == PANEL_NAME.LANTERNSHOPPANEL)
		{
			CharacterPanelLogic.m_pIns.Invoke_EnterLanternShop();
		}
		else if(curClothInfo.IntoPanel == PANEL_NAME.VIPSYSTEM_PANEL )
		{
			CharacterPanelLogic.m_pIns.Invoke_EnterVipSystemPanel();
		}
		else if (curClothInfo.IntoPanel == PANEL_NAME.CHARACTER_PANEL)
		{
			// For each premium suit, an owned hero gets the buy-suit popup for that suit's index,
			// and an unowned hero gets the hero's package popup. Other cloth types on this panel
			// do nothing.
			if (curClothInfo.ClothType == ChipType.BHFatherCloth_S)
			{
				if( GameRunningData.m_pIns.LoadedHeroInfoMap[RoleLogicNew.HeroType.BHFather].RoleRunningInfoObj.HeroState != RoleState.NotOwn)
				{
					SuitCharacterPanel.m_pInstance.ShowBuyNewSuitPop(RoleLogicNew.HeroType.BHFather, CLOTH_INDEX_TYPE.FOURTH);
				}
				else
				{
					PopPackageLogic.m_pIns.ShowMrRightPackage(false);
				}
			}
			else if (curClothInfo.ClothType == ChipType.MotherCloth_S)
			{
				if (GameRunningData.m_pIns.LoadedHeroInfoMap[RoleLogicNew.HeroType.BHMother].RoleRunningInfoObj.HeroState != RoleState.NotOwn)
				{
					SuitCharacterPanel.m_pInstance.ShowBuyNewSuitPop(RoleLogicNew.HeroType.BHMother, CLOTH_INDEX_TYPE.FOURTH);
				}
				else
				{
					PopPackageLogic.m_pIns.ShowGoddesPackage(false);
				}
			}
			else if (curClothInfo.ClothType == ChipType.IronFaceManCloth_SS)
			{
				if (GameRunningData.m_pIns.LoadedHeroInfoMap[RoleLogicNew.HeroType.IronFaceMan].RoleRunningInfoObj.HeroState != RoleState.NotOwn)
				{
					SuitCharacterPanel.m_pInstance.ShowBuyNewSuitPop(RoleLogicNew.HeroType.IronFaceMan, CLOTH_INDEX_TYPE.FIFTH);
				}
				else
				{
					PopPackageLogic.m_pIns.ShowIconFacePackage(false);
				}
			}
		}
	}
}
