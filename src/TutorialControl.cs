using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The tutorial of the first levels: IsTutorialEnable while a level's tutorial is being played.
/// During it purchases and videos give their reward at once and no ads show.
/// </summary>
public class TutorialControl : Singleton<TutorialControl>
{
    private TutorialControl() { }

    public bool IsTutorialEnable { get; set; }

    /// <summary>
    /// The tutorial reached: a stage a tutorial level (LV_1 while level 1 is the highest open),
    /// FINISH once a level past them is open.
    /// </summary>
    public TUTORIAL_STAGE TutorialProgress
    {
        get { return (TUTORIAL_STAGE)Math.Min(Singleton<LevelRunningInfoManager>.Instance.LevelProgress - 1, (int)TUTORIAL_STAGE.FINISH); }
    }
}

/// <summary>
/// The upgrade tutorial's steps on the power-ups panel: the magnet's tip has been shown, then the
/// plane's tip is due.
/// </summary>
public class UpgradeTutorial
{
    private UpgradeTutorial() { }

    public bool ICPMagnetTutorialTipState { get; set; }
    public bool IBPlaneTutorialTipState { get; set; }
}

/// <summary>
/// The tutorials of the levels, one a stage, each at the dialog it has reached.
/// </summary>
public class LevelTutorialManager
{
    public class LevelTutorial
    {
        /// <summary>
        /// The dialog of the tutorial on screen, from 0.
        /// </summary>
        public int DialogIndex;
    }

    private static LevelTutorialManager _pIns = null;

    public static LevelTutorialManager m_pIns
    {
        get
        {
            if (_pIns == null)
            {
                _pIns = new LevelTutorialManager();
            }
            return _pIns;
        }
    }

    private readonly IDictionary<TUTORIAL_STAGE, LevelTutorial> tutorialMap = new Dictionary<TUTORIAL_STAGE, LevelTutorial>();

    public LevelTutorial GetCurLevelTutorial(TUTORIAL_STAGE _stage)
    {
        if (!tutorialMap.ContainsKey(_stage))
        {
            tutorialMap[_stage] = new LevelTutorial();
        }
        return tutorialMap[_stage];
    }
}

/// <summary>
/// The tutorial's guide: ForceClick shows the finger, playing its animation, on the spot the
/// player must tap; HideFinger takes it away.
/// </summary>
public class DialogManager : MonoBehaviour
{
    public static DialogManager m_pIns;

    public UISprite Finger;

    void Awake()
    {
        m_pIns = this;
        Finger.gameObject.SetActive(false);
    }

    public void ForceClick(Vector3 _pos, string _anim, Action _callBack = null)
    {
        Finger.transform.localPosition = _pos;
        Finger.spriteName = _anim;
        Finger.gameObject.SetActive(true);
    }

    public void HideFinger()
    {
        Finger.gameObject.SetActive(false);
    }
}

/// <summary>
/// The run's UI controller: IsTutorialRevive is set while a revive offered by the tutorial or the
/// entrance is under way; that revive is free. m_PauseGame holds the run still.
/// </summary>
public class GameUIController : MonoBehaviour
{
    public static GameUIController m_pIns;

    public bool IsTutorialRevive;

    public bool m_PauseGame;

    /// <summary>
    /// The chances, in percent, of an interstitial as a run starts and of the side banner on a
    /// pause; settings of the scene.
    /// </summary>
    public int ChapingAdPro = 30, HengpingAdPro = 30;

    /// <summary>
    /// A run starts, going: its statistics from zero, and each begin item and level-begin item
    /// chosen on the item-begin panel used, one of it; an interstitial by chance.
    /// </summary>
    public void _invoke_StartGame()
    {
        m_PauseGame = false;
        Singleton<ADStrategy>.Instance.Invoke_ShowChaping(ChapingAdPro);
        RoleRunLogic.m_pIns.CurStatisticsInfo = new RoleRunLogic.StatisticsInfo();
        ItemBeginPanelLogic panel = ItemBeginPanelLogic.m_pIns;
        foreach (BeginItemInShop item in new[] { panel.IBMoreHPInShop, panel.IBDashInShop, panel.IBPlaneInShop })
        {
            if (item.IsItemUse)
                RoleRunLogic.m_pIns.UseItem(item.CurItemType);
        }
        foreach (LevelBeginItem slot in new[] { LevelBeginItem.instance_hp, LevelBeginItem.instance_score, LevelBeginItem.instance_coin })
        {
            if (slot.UseThisItem && LevelIBItemManager.Instance.GetItem(slot.CurItemType, -1, false))
            {
                if (slot.CurItemType == LEVEL_IB_ITEM.EX_HP)
                    RoleRunLogic.m_pIns.HealHP(1);
                Debug.Log("Item used: " + slot.CurItemType);
            }
        }
        Debug.Log("The run starts in " + Singleton<GameModeControl>.Instance.CurGameMode);
    }

    /// <summary>
    /// The pause button: the run holds still under the pause panel, every third pause shows an
    /// interstitial, and the side banner shows by chance.
    /// </summary>
    public void _invoke_PauseGame()
    {
        m_PauseGame = true;
        UILogic.m_pIns.BringIn(PANEL_NAME.PAUSE_PANEL);
        Singleton<ADStrategy>.Instance.Invoke_ShowChapingPuaseByTimes();
        Singleton<ADStrategy>.Instance.Invoke_ShowHengpingAd(HengpingAdPro);
    }

    /// <summary>
    /// The pause panel's continue: the run goes on, on its panel, and the side banner goes away.
    /// </summary>
    public void _invoke_ResumeGame()
    {
        m_PauseGame = false;
        UILogic.m_pIns.BringIn(PANEL_NAME.MAIN_PANEL);
        Singleton<ADStrategy>.Instance.Invoke_DisHengpingAd();
    }

    void Awake()
    {
        m_pIns = this;
    }

    /// <summary>
    /// The run's item buttons count each frame, whichever panel shows; a pause holds them.
    /// </summary>
    void Update()
    {
        MainPanelLogic main = MainPanelLogic.m_pIns;
        foreach (ItemInMainPanelShop item in new[] { main.IPDashInShop, main.IPShieldInShop, main.IPHealHPInShop })
        {
            item.CallUpdate();
        }
    }
}
