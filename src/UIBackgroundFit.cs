using UnityEngine;

/// <summary>
/// Fits the UI, laid out for 16:9, to a longer screen.
/// </summary>
public static class UIBackgroundFit
{
    /// <summary>
    /// The height the screen has beyond 16:9, in UI units of the 720 wide layout.
    /// </summary>
    private static float extraHeight
    {
        get { return 720f * Screen.height / Screen.width - 1280f; }
    }

    /// <summary>
    /// Stretches a full-screen background over the whole height of a long screen.
    /// </summary>
    public static void AdaptiveBG(UISprite _bg)
    {
        if (GameRunningData.m_pIns.NeedFitLongScreen)
            _bg.SetDimensions(_bg.width, _bg.height + (int)extraHeight);
    }

    /// <summary>
    /// Moves the coin and gem bar up to the top of a long screen.
    /// </summary>
    public static void AdaptiveCoinGem(GameObject _bar)
    {
        if (GameRunningData.m_pIns.NeedFitLongScreen)
            _bar.transform.localPosition += Vector3.up * (extraHeight / 2f);
    }
}
