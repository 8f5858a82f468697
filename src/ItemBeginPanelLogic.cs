/*
 * Runs the pre-game item panel: it shows three begin-item slots, tracks which ones the player has
 * switched on, and starts a run. While the panel is enabled, each slot raises OnItemUseState. The
 * handler keeps selections in the order they were made and shows the description of the most
 * recent one. Invoke_StartGame sets up PK or non-PK state, then swaps the UI to the main panel.
 * The coin and gem labels follow change events from the currency map passed to
 * BindCurStatisticsInfoShow.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class ItemBeginPanelLogic : BaseWin
{
    public static ItemBeginPanelLogic m_pIns = null;

    [SerializeField]
    private GameObject goldObj;
    [SerializeField]
    private GameObject candyObj;

    [SerializeField]
    private UISprite BG;
    void Awake()
    {
        // Publishes this instance through m_pIns and hands the effect object to MagicBoxManager
        // before the panel is first shown.
        m_pIns = this;

        MagicBoxManager.m_pIns.SetMagicBoxEffect(magicBoxEffect);
        UIBackgroundFit.AdaptiveBG(BG);
        UIBackgroundFit.AdaptiveCoinGem(goldObj);
        UIBackgroundFit.AdaptiveCoinGem(candyObj);
    }

    public BeginItemInShop IBMoreHPInShop;
    public BeginItemInShop IBDashInShop;
    public BeginItemInShop IBPlaneInShop;

    [SerializeField]
    private UILabel itemDesc;
    public UILabel TotalCoinsTxt;
    public UILabel TotalGemsTxt;

    [SerializeField]
    private GameObject magicBoxEffect;

    /// <summary>
    /// Item types that are currently switched on, in the order they were switched on.
    /// </summary>
    private List<int> itemUseStateLst = new List<int>();

    public void Invoke_StartGameAdv()
    {
        Invoke_StartGame();
    }

    public void Invoke_StartGame()
    {
        ServerControl.m_pIns.ReCheckVersion();
        // Copies the persistent lantern count into the running counter at the start of each run,
        // cast to int.
        Singleton<LanternLogic>.Instance.curRuningLanternNums = (int)GameRunningData.m_pIns.CollectionManager.
            PersistantCollectionMap[StudyItemType.LANTERN].ItemCount;
        QinZiLogic.m_pIns.QinZiGameStart();
        // PK precondition: a GameObject tagged with CommonStr.Instance.RivalStr must exist, or
        // calling GetComponent on the null result of FindGameObjectWithTag throws.
        if (Singleton<GameModeControl>.Instance.IsInPKMode())
        {
            PKEntrancePanelLogic.m_pIns.PKSet();
            PKRunningLogic.m_pIns.SetRoadDistance();
            PKRunningLogic.m_pIns.SetRoadNum2Change();

            RoleControl.m_pIns.PKGameSet();
            RoleControl.m_pIns.PKGameStart();

            Singleton<GameRunningInfo>.Instance.InitPKClothIndex(GameObject.FindGameObjectWithTag(CommonStr.Instance.RivalStr).GetComponent<HeroSuitManager>(),
                RoleRunLogic.m_pIns.ModelLogicObj.CurrentModel.GetComponent<HeroSuitManager>());
        } else{
            // Non-PK runs restore the road-switch count and reset the PK progress bar only when
            // one exists.
            PKRunningLogic.m_pIns.RestoreRoadNum2Change();
            if (PKProgressbar.m_pIns != null)
            {
                PKProgressbar.m_pIns.NonePKInit();
            }
        }
        SoundPlayerController.m_pIns.FadeSoundByType(string.Empty);
        CameraController.m_pIns.CharacterPanelRoleResetCamera();
        GameUIController.m_pIns._invoke_StartGame();
        UILogic.m_pIns.BringIn(PANEL_NAME.MAIN_PANEL);
        UILogic.m_pIns.PushPanel(PANEL_NAME.PAUSE_PANEL);
        CharacterManager.m_pIns.HideAll();
        MainPanelLogic.m_pIns.InitShow();
        SoundController.m_pIns.PlaySoundByName("Button", false);
    }

    public void InitShow()
    {
        IBMoreHPInShop.Init();
        IBDashInShop.Init();
        IBPlaneInShop.Init();
        MagicBoxManager.m_pIns.ShowSetting();
    }

    void OnEnable()
    {
        // Clearing first drops selections left from an earlier opening. The subscriptions pair
        // with the removals in OnDisable, so each slot holds this handler once per enable.
        itemUseStateLst.Clear();
        IBMoreHPInShop.OnItemUseState += onUseItemStateChange;
        IBDashInShop.OnItemUseState += onUseItemStateChange;
        IBPlaneInShop.OnItemUseState += onUseItemStateChange;
    }

    void OnDisable()
    {
        IBMoreHPInShop.OnItemUseState -= onUseItemStateChange;
        IBDashInShop.OnItemUseState -= onUseItemStateChange;
        IBPlaneInShop.OnItemUseState -= onUseItemStateChange;
        // Disabling the panel also asks the host to close the banner ad.
        Singleton<ADStrategy>.Instance.closeBannerAdv();
    }

    /// <summary>
    /// Example: switching on 101 then 100 gives [101, 100] and shows 100's description. Switching
    /// off 100 leaves [101] and shows 101's. With the list empty, the tap prompt returns. Remove
    /// takes out only the first match, so a type added twice stays listed until it is removed
    /// twice.
    /// </summary>
    private void onUseItemStateChange(int _curType, bool _state)
    {
        if (_state)
        {
            itemUseStateLst.Add(_curType);
        }
        else
        {
            itemUseStateLst.Remove(_curType);
        }
        if (itemUseStateLst.Count > 0)
        {
            itemDesc.SetText(ItemClassManager.m_pIns.GetItemDesc(itemUseStateLst[itemUseStateLst.Count - 1]));
        }
        else
        {
            itemDesc.SetText("点击图标使用道具");
        }
    }

    /// <summary>
    /// Both dictionary lookups throw if GOLD or GEM is missing. Nothing in this class removes the
    /// lambdas added here, so each call adds another pair of label updaters.
    /// </summary>
    public void BindCurStatisticsInfoShow(IDictionary<CURRENCY_TYPE, CurrencyTypeValuePair> _currencyInfoMap)
    {
        TotalCoinsTxt.SetText(_currencyInfoMap[CURRENCY_TYPE.GOLD].CurrencyValue);
        TotalGemsTxt.SetText(_currencyInfoMap[CURRENCY_TYPE.GEM].CurrencyValue);
        _currencyInfoMap[CURRENCY_TYPE.GOLD].OnCurrencyNumChange += (int _currencyValue) =>
        {
            TotalCoinsTxt.SetText(_currencyValue);
        };
        _currencyInfoMap[CURRENCY_TYPE.GEM].OnCurrencyNumChange += (int _currencyValue) =>
        {
            TotalGemsTxt.SetText(_currencyValue);
        };
    }

    public void Invoke_AddCoin()
    {
        // Brings in the powerups panel, pushes this panel's name, and opens the gold option
        // directly. Invoke_AddCandy does the same for candy.
        UILogic.m_pIns.BringIn(PANEL_NAME.POWERUPS_PANEL);
        UILogic.m_pIns.PushPanel(PANEL_NAME.ITEMBEGIN_PANEL);
        PowerupsPanelLogic.m_pIns.InitShow();
        PowerupsPanelLogic.m_pIns.ShowOneOptionItem(OptionItem.Gold);
    }

    public void Invoke_AddCandy()
    {
        UILogic.m_pIns.BringIn(PANEL_NAME.POWERUPS_PANEL);
        UILogic.m_pIns.PushPanel(PANEL_NAME.ITEMBEGIN_PANEL);
        PowerupsPanelLogic.m_pIns.InitShow();
        PowerupsPanelLogic.m_pIns.ShowOneOptionItem(OptionItem.Candy);
    }

    public void Invoke_BringLastPanelIn()
    {
        UILogic.m_pIns.BringLastPanelIn();
    }
    public void Invoke_PrewarAnswer()
    {
        MagicBoxManager.m_pIns.Invoke_RandomMB();
    }

    public void Invoke_PrewarVideoAdv()
    {
        // When isVideoRevive is true, which includes the fallback for a missing host or an error,
        // a rewarded video is requested with argument 8. Otherwise the magic box draw runs at
        // once.
        if (Singleton<ADStrategy>.Instance.isVideoRevive())
        {
            PGIAPManager.sharedInstance.DistributeIncentiveVideoAdv(8);
        }
        else
        {
            Invoke_PrewarAnswer();
        }
    }
}
