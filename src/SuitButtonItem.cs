using UnityEngine;

/// <summary>
/// A suit button of the suit preview, for one suit of the hero the character panel previews: it
/// shows the lock while the suit is locked and the mark while the suit is previewed, as saved
/// each time it comes in.
/// </summary>
public class SuitButtonItem : MonoBehaviour
{
    public CLOTH_INDEX_TYPE SuitIndex;

    public UISprite LockSpr;

    public UISprite SelectSpr;

    void OnEnable()
    {
        Init();
    }

    public void Init()
    {
        int hero = CharacterPanelLogic.m_pIns.PreSeeRoleType;
        LockSpr.gameObject.SetActive(!Singleton<SuitManager>.Instance.SuitIsUnlock(hero, SuitIndex));
        SelectSpr.gameObject.SetActive(Singleton<SuitManager>.Instance.PreviewSuit(hero) == SuitIndex);
    }

    /// <summary>
    /// Previews the suit on the hero, wearing it when unlocked.
    /// </summary>
    public void Invoke_ClickSuitBtn()
    {
        SuitPreviewLogic.m_pIns.DressThisSuit(CharacterPanelLogic.m_pIns.PreSeeRoleType, SuitIndex);
    }
}
