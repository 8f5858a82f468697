using UnityEngine;

/// <summary>
/// Controls the running hero; it plays the current model's animation.
/// </summary>
public class RoleControl : MonoBehaviour
{
    public static RoleControl m_pIns;

    [HideInInspector]
    public Animation m_animation;

    /// <summary>
    /// The PK rival: a model of the hero, tagged CommonStr.Instance.RivalStr, running beside it.
    /// </summary>
    private GameObject rival;

    void Awake()
    {
        m_pIns = this;
    }

    /// <summary>
    /// Sets a PK match up: the rival stands at the start.
    /// </summary>
    public void PKGameSet()
    {
        if (rival == null)
        {
            rival = (GameObject)Instantiate(Resources.Load("Prefabs/Hero/" + GameRunningData.m_pIns.CurHeroType, typeof(GameObject)));
            rival.name = CommonStr.Instance.RivalStr;
            rival.tag = CommonStr.Instance.RivalStr;
        }
        rival.SetActive(true);
    }

    /// <summary>
    /// The race begins: the hero and the rival run.
    /// </summary>
    public void PKGameStart()
    {
        m_animation.Play();
        rival.GetComponent<RoleAnimEvent>().CurAnimDynamic.Play();
        Debug.Log("PK: the race against the rival begins");
    }
}

/// <summary>
/// Strings the game shares: the rival's tag.
/// </summary>
public class CommonStr : Singleton<CommonStr>
{
    private CommonStr() { }

    public readonly string RivalStr = "Rival";
}
