using UnityEngine;

/// <summary>
/// The game's button on NGUI: normalSprite is the sprite it shows when not pressed.
/// </summary>
public class NGUIButton : MonoBehaviour
{
    public string normalSprite;
}
