using UnityEngine;

/// <summary>
/// The waiting animation while a request runs, with a mask that blocks clicks when asked.
/// </summary>
public class RequestCacheAnim : TipBase
{
    public GameObject Mask;

    protected override string Text
    {
        get { return "加载中..."; }
    }

    public void ShowRequestCacheAnim(bool _state, bool _needMask)
    {
        Mask.SetActive(_needMask);
        Show(_state);
    }
}
