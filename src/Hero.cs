using UnityEngine;

/// <summary>
/// The hero model's own part: the wing it wears once all its properties are at the top level.
/// </summary>
public class Hero : Character
{
    public GameObject Wing;

    public void ShowHeroWing()
    {
        Wing.SetActive(true);
    }

    public void HideHeroWing()
    {
        Wing.SetActive(false);
    }
}
