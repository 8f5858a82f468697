using System;
using UnityEngine;

/// <summary>
/// The level choice panel with the box bar: the box the player chose is opened or its timer
/// started once what it needed has been bought. Entering a level with the bar full asks first:
/// the old tip only warns, the new one offers the boxes.
/// </summary>
public class LevelChoicePanelLogic : MonoBehaviour
{
    public static LevelChoicePanelLogic m_pIns;

    void Awake()
    {
        m_pIns = this;
    }

    private FullBoxWarningTip _fullBoxTipObj;
    public FullBoxWarningTip FullBoxTipObj
    {
        get
        {
            if (null == _fullBoxTipObj)
            {
                _fullBoxTipObj = PopPackageLogic.m_pIns.RegistTip<FullBoxWarningTip>("FullBoxTip");
            }
            return _fullBoxTipObj;
        }
    }

    private FullBoxWarningTip _fullBoxWarningTipObj;
    public FullBoxWarningTip FullBoxWarningTipObj
    {
        get
        {
            if (null == _fullBoxWarningTipObj)
            {
                _fullBoxWarningTipObj = PopPackageLogic.m_pIns.RegistTip<FullBoxWarningTip>("FullBoxWarningTip");
            }
            return _fullBoxWarningTipObj;
        }
    }

    /// <summary>
    /// Warns that no box is won while the bar is full; going on runs _onConfirm.
    /// </summary>
    public void ShowOldFullBoxTip(Action _onConfirm)
    {
        FullBoxTipObj.Show(true);
        PopPackageLogic.m_pIns.ShowFailTip("宝箱栏已满", "宝箱栏已满，本关将无法获得宝箱", "继续闯关", "取消", string.Empty, string.Empty, _onConfirm, null, FullBoxTipObj);
    }

    /// <summary>
    /// Offers to open the boxes first, on the level choice panel, or to go on with _onConfirm.
    /// </summary>
    public void ShowFullBoxTip(Action _onConfirm)
    {
        FullBoxWarningTipObj.Show(true);
        PopPackageLogic.m_pIns.ShowFailTip("宝箱栏已满", "先打开宝箱，再来闯关吧", "去开宝箱", "继续闯关", string.Empty, "将无法获得宝箱",
            () => UILogic.m_pIns.BringIn(PANEL_NAME.CHOICELEVEL_PANEL), _onConfirm, FullBoxWarningTipObj);
    }

    /// <summary>
    /// The box bar on this panel.
    /// </summary>
    public BoxPanelLogic BoxPanel;

    /// <summary>
    /// The guide whose finger shows the way on this panel.
    /// </summary>
    public DialogManager CurFingerRootManager
    {
        get { return DialogManager.m_pIns; }
    }

    /// <summary>
    /// Opens the box on the bar's check tip at once, once the gems for it have been bought.
    /// </summary>
    public void AutoOpenBox()
    {
        BoxPanel.AutoOpenBox();
    }

    /// <summary>
    /// Starts the timer of the box on the bar's check tip, once a VIP level has been bought.
    /// </summary>
    public void AutoUnlockBox()
    {
        BoxPanel.AutoUnlockBox();
    }
}
