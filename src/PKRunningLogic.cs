/*
 * Keeps the current battle turn's model, theme and turn IDs, copied from a progress object in
 * Init, and passes them to PKLogic for road queries and the run's end distance. It also overrides
 * SceneBuilder.RoadNumberToChange per turn, holding one backup that RestoreRoadNum2Change writes
 * back. Access goes through the lazily created m_pIns singleton.
 */
using UnityEngine;

public class PKRunningLogic
{
	public float EndPointDis = 2250f;		

    /// <summary>
    /// -1 until Init copies real IDs.
    /// </summary>
    public int CurModelID = -1;
    public int ThemeID = -1;
    public int TurnID = -1;
    

    /// <summary>
    /// 对战阶段初始化
    /// </summary>
    public void Init(PKProgressInfo _pkProgressInfoObj)
    {
        this.TurnID = _pkProgressInfoObj.CurTurnID;
        this.CurModelID = _pkProgressInfoObj.CurModelID;
        this.ThemeID = _pkProgressInfoObj.CurThemeID;
        this.EndPointDis = PKLogic.m_pIns.GetRoadDistance(this.CurModelID, this.TurnID);
    }

    public RoadID RndRoadID(int _roadNum, RoadShapeType _shapeType)
    {
        return PKLogic.m_pIns.RndRoadID(CurModelID, ThemeID, TurnID, _roadNum, _shapeType);
    }

    #region   Run Distance & Roads num To Change

    /// <summary>
    /// 设置跑步距离
    /// </summary>
    public void SetRoadDistance()
    {
        EndPointDis = PKLogic.m_pIns.GetRoadDistance(CurModelID, TurnID);  
    }

    /// <summary>
    /// 设置要变化的道路数量
    /// </summary>
    public void SetRoadNum2Change()
    {
        BackRoadNum2Change();
        SceneBuilder.RoadNumberToChange = PKLogic.m_pIns.GetRoadNum2Change(CurModelID, TurnID);
    }

    /// <summary>
    /// -1 means no backup is held.
    /// </summary>
    private int roadNum2Change = -1;
    /// <summary>
    /// 备份上一次数量
    /// </summary> 
    public void BackRoadNum2Change()
    {
        // Restoring first means repeated calls always save the original value: with original 3 and
        // override 5, the next call restores 3, then saves 3.
        RestoreRoadNum2Change();
        roadNum2Change = SceneBuilder.RoadNumberToChange;
    }

    /// <summary>
    /// 恢复上一次数量
    /// </summary>
    public void RestoreRoadNum2Change()
    {
        if (roadNum2Change != -1)
        {
            SceneBuilder.RoadNumberToChange = roadNum2Change;
            // Clearing the backup turns a second restore into a no-op.
            roadNum2Change = -1;
        }
    }
    #endregion

    #region  Static 静态对象
    private static readonly object lockHelper = new object();
    private static PKRunningLogic _pIns = null;

    private PKRunningLogic()
    { }

    public static PKRunningLogic m_pIns
    {
        get
        {
            // The outer check skips locking once created; the inner one stops two threads both
            // creating instances.
            if (_pIns == null)
            {
                lock (lockHelper)
                {
                    if (_pIns == null)
                    {
                        _pIns = new PKRunningLogic();
                    }
                }
            }

            return _pIns;
        }
    }
    #endregion
}
