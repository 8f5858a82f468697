using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The hero models of the character panel, made under this object from Prefabs/Hero/&lt;hero&gt;:
/// one shown at a time, in the suit the panel previews.
/// </summary>
public class CharacterManager : MonoBehaviour
{
    public static CharacterManager m_pIns;

    private readonly IDictionary<int, GameObject> modelMap = new Dictionary<int, GameObject>();

    void Awake()
    {
        m_pIns = this;
    }

    public void ShowCurHeroModel(int _hero)
    {
        ChangeThisSuit(_hero, Singleton<SuitManager>.Instance.PreviewSuit(_hero));
    }

    /// <summary>
    /// Shows the hero's model in the suit.
    /// </summary>
    public void ChangeThisSuit(int _hero, CLOTH_INDEX_TYPE _suit)
    {
        if (!modelMap.ContainsKey(_hero))
        {
            GameObject created = (GameObject)Instantiate(Resources.Load("Prefabs/Hero/" + _hero, typeof(GameObject)));
            created.name = _hero.ToString();
            created.transform.parent = transform;
            modelMap[_hero] = created;
        }
        foreach (KeyValuePair<int, GameObject> pair in modelMap)
        {
            pair.Value.SetActive(pair.Key == _hero);
        }
        HeroSuitManager suitManager = modelMap[_hero].GetComponent<HeroSuitManager>();
        suitManager.ChangeSuit(_suit);
        modelMap[_hero].GetComponent<RoleAnimEvent>().SwitchCloth(suitManager);
    }

    /// <summary>
    /// Hides every model, as a run starts.
    /// </summary>
    public void HideAll()
    {
        foreach (GameObject model in modelMap.Values)
        {
            model.SetActive(false);
        }
    }

    /// <summary>
    /// Shows the hero the character panel previews.
    /// </summary>
    public void UpdatePreviewSee()
    {
        ShowCurHeroModel(CharacterPanelLogic.m_pIns.PreSeeRoleType);
    }
}

/// <summary>
/// The hero on the character panel's stage: ShowSpecialEffect plays its level-up effect for
/// EffectTime seconds.
/// </summary>
public class RoleModel : MonoBehaviour
{
    public static RoleModel m_pIns;

    public const float EffectTime = 1.5f;

    public UISprite SpecialEffect;

    void Awake()
    {
        m_pIns = this;
        SpecialEffect.gameObject.SetActive(false);
    }

    public void ShowSpecialEffect()
    {
        SpecialEffect.gameObject.SetActive(true);
        CancelInvoke("hideSpecialEffect");
        Invoke("hideSpecialEffect", EffectTime);
    }

    private void hideSpecialEffect()
    {
        SpecialEffect.gameObject.SetActive(false);
    }
}
