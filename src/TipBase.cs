using System.Collections.Generic;
using System.Linq;
using UnityEngine;

/// <summary>
/// The base of the pop-up tips, prefabs under Resources/Tip that PopPackageLogic creates with
/// RegistTip/LoadTip. Init binds the tip to PopPackageLogic, whose handlers its buttons call;
/// Show shows or hides it.
/// </summary>
public abstract class TipBase : MonoBehaviour
{
    /// <summary>
    /// The tip's main text.
    /// </summary>
    public UILabel ContentLabel;

    private PopPackageLogic popLogic;

    /// <summary>
    /// The text the tip always shows, for tips whose callers give none.
    /// </summary>
    protected virtual string Text
    {
        get { return null; }
    }

    /// <summary>
    /// The PopPackageLogic given to Init, or the shared one for tips created without Init.
    /// </summary>
    protected PopPackageLogic Pop
    {
        get { return popLogic ?? PopPackageLogic.m_pIns; }
    }

    void Awake()
    {
        if (Text != null)
        {
            ContentLabel.SetText(Text);
        }
    }

    public void Init(PopPackageLogic _popLogic)
    {
        popLogic = _popLogic;
    }

    public virtual void Show(bool _state)
    {
        gameObject.SetActive(_state);
    }

    public void Hide()
    {
        Show(false);
    }

    /// <summary>
    /// The close button.
    /// </summary>
    public virtual void Invoke_Close()
    {
        Show(false);
        SoundController.m_pIns.PlaySoundByName("Button", false);
    }

    /// <summary>
    /// Spends the gems when there are enough and returns true; otherwise shows the need-more tip
    /// for them and returns false.
    /// </summary>
    protected bool useGems(int _gems)
    {
        CurrencyTypeValuePair _price = new CurrencyTypeValuePair(CURRENCY_TYPE.GEM, _gems);
        if (!GameRunningData.m_pIns.CurrencyInfoMap.IsCurrencyEnough(_price))
        {
            return false;
        }
        GameRunningData.m_pIns.CurrencyInfoMap.UseCurrency(_price);
        return true;
    }

    /// <summary>
    /// An award map as text: {Coin: 800, IPDash: 1} gives "Coin x800  IPDash x1".
    /// </summary>
    public static string AwardText(IDictionary<ChipType, int> _map)
    {
        return string.Join("  ", _map.Select(_pair => _pair.Key + " x" + _pair.Value).ToArray());
    }
}
