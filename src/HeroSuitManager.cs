using UnityEngine;

/// <summary>
/// The suit a hero model wears; RoleAnimEvent.SwitchCloth puts it on the model.
/// </summary>
public class HeroSuitManager : MonoBehaviour
{
    public CLOTH_INDEX_TYPE CurSuit = CLOTH_INDEX_TYPE.FIRST;

    public void ChangeSuit(CLOTH_INDEX_TYPE _suit)
    {
        CurSuit = _suit;
    }
}
