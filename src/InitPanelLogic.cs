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
}
