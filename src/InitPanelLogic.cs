using System.Collections.Generic;
using System.Reflection;
using UnityEngine;

/// <summary>
/// The game's boot, on the init panel of the game scene. It builds the scene's objects in code
/// (the UI root and its panels, the managers) and sets going the parts that nothing else starts.
/// </summary>
public class InitPanelLogic : MonoBehaviour
{
    public static InitPanelLogic m_pIns;

    public GameConfig Config { get; private set; }

    void Awake()
    {
        m_pIns = this;
        buildUI();
        buildManagers();
        buildLottery();
    }

    void Start()
    {
        IProjectConfigInfo projectConfig = Singleton<ProjectConfigInfoControl>.Instance;
        Debug.Log("Project config: collect version " + projectConfig.CollectVersion + ", SSL " + projectConfig.EnableSSL + ", 360 channel " + projectConfig.Is360Channel4Unity4);
        Config = new GameConfig(LocalInfoLogic.m_pIns.GetString("LanguageType", LANGUAGE_TYPE.CHINESE.ToString()).Convert2EnumType<LANGUAGE_TYPE>());
        Debug.Log("Language: " + Config.LanguageType);
        // The buffs follow the active magic box from here on.
        MBSystem mbSystem = MBSystem.m_pIns;
    }

    private void buildUI()
    {
        GameObject uiRoot = new GameObject("UI Root");
        uiRoot.AddComponent<UILogic>();
    }

    private void buildManagers()
    {
        new GameObject("MagicBoxManager").AddComponent<MagicBoxManager>();
        new GameObject("SoundController").AddComponent<SoundController>();
        new GameObject("Hero").AddComponent<RoleRunLogic>();
    }

    /// <summary>
    /// The slot machine (three reels, a reward row per item, the result and count labels) and the
    /// parent–child reward wheel, registered with the UI root over the run's main panel.
    /// </summary>
    private void buildLottery()
    {
        new GameObject("MusicController").AddComponent<MusicController>();
        new GameObject("AudioManager").AddComponent<AudioManager>();
        new GameObject("EffectFactory").AddComponent<EffectFactory>();
        Transform uiRoot = UILogic.m_pIns.transform;
        newChild(uiRoot, PANEL_NAME.MAIN_PANEL.ToString(), true).AddComponent<MainPanelLogic>();
        LotteryView lottery = newChild(newChild(uiRoot, PANEL_NAME.LOTTERY_PANEL.ToString(), false).transform, "LotteryView", true).AddComponent<LotteryView>();
        lottery.m_SlotArray = new SlotItem[3];
        for (int i = 0; i < lottery.m_SlotArray.Length; i++)
        {
            lottery.m_SlotArray[i] = newChild(lottery.transform.Find("slotRoot"), "Slot" + i, true).AddComponent<SlotItem>();
        }
        // The last reel settles last in the frame and reports the stop.
        lottery.m_SlotArray[2].m_bNotifyEnd = true;
        Transform dialog = lottery.transform.Find("ExistRewardDialog");
        List<RewardInfo> rewardLst = new List<RewardInfo>();
        Transform[] rewardPosArr = new Transform[System.Enum.GetNames(typeof(LotteryItemType)).Length - 1];
        for (int i = 0; i < rewardPosArr.Length; i++)
        {
            rewardLst.Add(newChild(dialog, "Reward" + (LotteryItemType)(i + 1), false).AddComponent<RewardInfo>());
            rewardPosArr[i] = newChild(dialog, "RewardPos" + i, true).transform;
            rewardPosArr[i].localPosition = new Vector3(0f, 180f - 60f * i, 0f);
        }
        setSerialized(lottery, "rewardLst", rewardLst);
        setSerialized(lottery, "rewardPosArr", rewardPosArr);

        QinZiPanelLogic qinZi = newChild(uiRoot, PANEL_NAME.QINZI_PANEL.ToString(), false).AddComponent<QinZiPanelLogic>();
        GameObject wheelObj = newChild(qinZi.transform, "QZSlotManager", true);
        wheelObj.AddComponent<AudioSource>();
        QZSlotManager wheel = wheelObj.AddComponent<QZSlotManager>();
        wheel.DecObj = newChild(wheel.transform, "QZItem", false).AddComponent<QZItem>();
        wheel.item = new List<QZItem>();
        wheel.slotSpeed = -1500f;
        wheel.rewardListLab = new UILabel[10];
        for (int i = 0; i < wheel.rewardListLab.Length; i++)
        {
            wheel.rewardListLab[i] = newChild(wheel.RewardListTween.transform, "Reward" + i, true).AddComponent<UILabel>();
        }
        UILogic.m_pIns.RegistPanel(PANEL_NAME.MAIN_PANEL);
        UILogic.m_pIns.RegistPanel(PANEL_NAME.LOTTERY_PANEL);
        UILogic.m_pIns.RegistPanel(PANEL_NAME.QINZI_PANEL);
    }

    private static GameObject newChild(Transform _parent, string _name, bool _active)
    {
        GameObject child = new GameObject(_name);
        child.SetActive(_active);
        child.transform.parent = _parent;
        return child;
    }

    /// <summary>
    /// Sets a script's private serialized field, as the scene would.
    /// </summary>
    private static void setSerialized(object _script, string _field, object _value)
    {
        _script.GetType().GetField(_field, BindingFlags.Instance | BindingFlags.NonPublic).SetValue(_script, _value);
    }
}
