using UnityEngine;

/// <summary>
/// The game's slider: a value from 0 to 1 shown as the fill of its foreground sprite.
/// </summary>
public class NGUISlider : MonoBehaviour
{
    public UISprite Foreground;

    public void SetValue(float _value)
    {
        Foreground.fillAmount = System.Math.Max(0f, System.Math.Min(1f, _value));
    }
}
