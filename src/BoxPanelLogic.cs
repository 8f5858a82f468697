/*
 * Manages a row of LevelBoxColumnView columns and one shared CheckLevelBoxTip popup.
 * ShowOpenBoxPop, AutoUnlockBox and AutoOpenBox all reach the popup through a lazily registered
 * property, and Update keeps a network-needed tip in step with the server time tick.
 */
using UnityEngine;

using PG;

public class BoxPanelLogic : MonoBehaviour
{
    public LevelBoxColumnView[] BoxColumn;

    private CheckLevelBoxTip _checkLevelBoxTipObj;
    /// <summary>
    /// Registers the popup with PopPackageLogic on first use only, but calls Init(this) on every
    /// access, so each use rebinds the popup to this panel.
    /// </summary>
    private CheckLevelBoxTip checkLevelBoxTipObj
    {       
        get
        {
            if (null == _checkLevelBoxTipObj)
            {
                _checkLevelBoxTipObj = PopPackageLogic.m_pIns.RegistTip<CheckLevelBoxTip>("CheckLevelBoxTip");
            }
            _checkLevelBoxTipObj.Init(this);
            return _checkLevelBoxTipObj;
        }
    }

    [SerializeField]
    GameObject needNetTip;

    public void InitShow()
    {
        for (int i = 0; i < BoxColumn.Length; i++)
        {
            BoxColumn[i].Init(this);
        }
    }

    /// <summary>
    /// Deletes boxes from column _index to the end and skips null slots; e.g. _index 2 with 4
    /// columns clears columns 2 and 3.
    /// </summary>
    public void ClearBoxColumn(int _index = 0)
    {
        for (int i = _index; i < BoxColumn.Length; i++)
        {
            if (null != BoxColumn[i])
            {
                BoxColumn[i].DeleteBox();
            }
        }
    }

    public void ShowOpenBoxPop(LevelBoxColumnView _data)
    {
        //把当前这个LevelBoxColumnView传进去
        checkLevelBoxTipObj.Show(_data);
    }

    public void AutoUnlockBox()
    {
        this.checkLevelBoxTipObj.Invoke_StartTimingBtn();
    }

    public void AutoOpenBox()
    {
        this.checkLevelBoxTipObj.Invoke_OpenImmediately();
    }

    /// <summary>
    /// Returns the data of the first column whose CurIndex matches, or null when none does.
    /// </summary>
    public BoxData GetLevelBoxData(BOX_INDEX_TYPE _index)
    {
        for (int i = 0; i < BoxColumn.Length; i++)
        {
            if (BoxColumn[i].CurIndex == _index)
            {
                return BoxColumn[i].Data;
            }
        }
        return null;
    }

    void Update()
    {
        // Until the tutorial is finished the tip stays hidden; after that, a stopped server tick
        // shows it and hides the finger through LevelChoicePanelLogic on every frame.
        if (Singleton<TutorialControl>.Instance.TutorialProgress == TUTORIAL_STAGE.FINISH)
        {
            needNetTip.SetActive(!Singleton<ServerTimeManager>.Instance.TickEnable);
            if(!Singleton<ServerTimeManager>.Instance.TickEnable)
            {
                LevelChoicePanelLogic.m_pIns.CurFingerRootManager.HideFinger();
            }
        }
        else
        {
            needNetTip.SetActive(false);
        }
    }
}
