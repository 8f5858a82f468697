using System.Collections;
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
        buildSuitCharacterPanel();
    }

    void Start()
    {
        IProjectConfigInfo projectConfig = Singleton<ProjectConfigInfoControl>.Instance;
        Debug.Log("Project config: collect version " + projectConfig.CollectVersion + ", SSL " + projectConfig.EnableSSL + ", 360 channel " + projectConfig.Is360Channel4Unity4);
        Config = new GameConfig(LocalInfoLogic.m_pIns.GetString("LanguageType", LANGUAGE_TYPE.CHINESE.ToString()).Convert2EnumType<LANGUAGE_TYPE>());
        Debug.Log("Language: " + Config.LanguageType);
        // The buffs follow the active magic box from here on.
        MBSystem mbSystem = MBSystem.m_pIns;
        startServerCalls();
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
    /// The suit panel, whose hero names the collection events read.
    /// </summary>
    private void buildSuitCharacterPanel()
    {
        new GameObject("SuitCharacterPanel").AddComponent<SuitCharacterPanel>();
    }

    /// <summary>
    /// Hands CollectManager its collection client, registers the device when the account has no
    /// UID, starts the start-up server requests, then syncs the server time and keeps it ticking.
    /// </summary>
    private void startServerCalls()
    {
        Singleton<CollectManager>.Instance.Init(PGCollectClient.Instance);
        if (!UserAccount.Instance.IsDeviceRegisted)
        {
            Singleton<ServerLogic>.Instance.RegistDevice(null, (_err) => Debug.LogError("RegistDevice failed: " + _err));
        }
        new ServerLogicClient().Init();
        ServerTimeManager serverTimeManager = Singleton<ServerTimeManager>.Instance;
        ServerTime.RequestServerTime();
        StartCoroutine(tickServerTime(serverTimeManager));
    }

    private IEnumerator tickServerTime(ServerTimeManager _serverTimeManager)
    {
        while (true)
        {
            _serverTimeManager.Tick();
            yield return new WaitForSeconds(1f);
        }
    }
}
