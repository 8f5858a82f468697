using UnityEngine;

/// <summary>
/// The warning that the box columns are full, over a mask that blocks the screen behind it.
/// </summary>
public class FullBoxWarningTip : TipBase
{
    public GameObject Mask;

    /// <summary>
    /// Stretches the mask over the whole screen: on a screen longer than 16:9 its height grows by
    /// the extra length.
    /// </summary>
    public void ChangeMaskScale()
    {
        Mask.transform.localScale = new Vector3(1f, System.Math.Max(1f, Screen.height * 9f / (Screen.width * 16f)), 1f);
    }
}
