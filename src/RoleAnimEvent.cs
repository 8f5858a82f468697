using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The parts of a hero model (prefab Prefabs/Hero/&lt;hero type&gt;) that the game reaches: its
/// animation, laser effect, position and HP tip points, and the renderer that wears the suit.
/// </summary>
public class RoleAnimEvent : MonoBehaviour
{
    public Animation CurAnimDynamic;
    public RoleAnimEvent m_RoleAnimEvent;
    public GameObject m_LaserEffect;
    public Transform m_RolePosObj;
    public Transform HPTipRootTrans;

    public List<Renderer> GetModelRendererLst()
    {
        return new List<Renderer> { GetComponent<Renderer>() };
    }

    /// <summary>
    /// Puts the suit's texture (SuitResourcesPath.csv) on the model's renderers.
    /// </summary>
    public void SwitchCloth(HeroSuitManager _suitManager)
    {
        int heroType = int.Parse(gameObject.name.Split('(')[0]);
        string texPath = Singleton<SuitResourceManager>.Instance.GetTexName(heroType, ExMethod.GetSuitIndex(_suitManager.CurSuit));
        foreach (Renderer renderer in GetModelRendererLst())
        {
            renderer.material.mainTexture = Resources.Load<Texture>(texPath);
        }
    }
}
