using UnityEngine;

/// <summary>
/// Fits the 16:9 layout to longer screens (GameRunningData.NeedFitLongScreen): a backdrop grows to
/// the screen's height, and the coin and candy bars come down below the screen's top edge.
/// </summary>
public static class UIBackgroundFit
{
    /// <summary>
    /// How far the bars come down on a long screen.
    /// </summary>
    public const float LongScreenTopOffset = 60f;

    public static void AdaptiveBG(UISprite _bg)
    {
        if (GameRunningData.m_pIns.NeedFitLongScreen)
        {
            _bg.SetDimensions(_bg.width, _bg.width * Screen.height / Screen.width);
        }
    }

    public static void AdaptiveCoinGem(GameObject _bar)
    {
        if (GameRunningData.m_pIns.NeedFitLongScreen)
        {
            _bar.transform.localPosition -= new Vector3(0f, LongScreenTopOffset, 0f);
        }
    }
}
