/*
 * A lazily created singleton that tracks which magic box is active and scales hurt, coin and score
 * values by that box's effect value. On creation it reads the current active box from the
 * MagicBoxManager running data and subscribes to that data's change event, so its three flags
 * follow the active box. At most one flag is true at a time. Callers pass raw values through the
 * GetCur methods and get them back unchanged when the matching box is inactive.
 */
using UnityEngine;

public class MBSystem
{
    #region 单例
    private static readonly object lockHelper = new object();
    private static MBSystem _pIns = null;
    public static MBSystem m_pIns
    {
        get
        {
            // The outer check skips the lock once the instance exists, and the inner check keeps
            // two racing threads from both creating one.
            if (_pIns == null)
            {
                lock (lockHelper)
                {
                    if (_pIns == null)
                    {
                        _pIns = new MBSystem();
                    }
                }
            }
            return _pIns;
        }

        private set
        {

        }
    }
    #endregion

    private MBSystem()
    {
        init();
    }

    private void init()
    {
        bindListener();
    }

    #region 数值属性
    public bool ScoreUpFlag
    {
        get;
        private set;
    }

    public bool CoinUpFlag
    {
        get;
        private set;
    }

    public bool HurtDownFlag
    {
        get;
        private set;
    }
    #endregion

    #region 方法

    #region 外部取值
    public int GetCurHurt(int _hurt)
    {
        if (HurtDownFlag)
        {
            // The effect reduces hurt, and the cast truncates: with effect 0.2 and hurt 50, (1 -
            // 0.2) * 50 gives 40.
            return (int)((1 - MagicBoxManager.m_pIns.GetEffectValue(MagicBoxType.MBHurt)) * _hurt);
        }
        return _hurt;
    }

    public int GetCurCoin(int _coin)
    {
        if (CoinUpFlag)
        {
            // With effect 0.5 and coin 7, 1.5 * 7 = 10.5, which truncates to 10.
            return (int)((1 + MagicBoxManager.m_pIns.GetEffectValue(MagicBoxType.MBCoin)) * _coin);
        }
        return _coin;
    }

    public int GetCurScore(int _score)
    {
        if (ScoreUpFlag)
        {
            return (int)((1 + MagicBoxManager.m_pIns.GetEffectValue(MagicBoxType.MBScore)) * _score);
        }
        return _score;
    }

    /// <summary>
    /// Returns the bare bonus fraction rather than a scaled value, or 0 when the coin box is not
    /// active.
    /// </summary>
    public float GetCurCoinBuff()
    {
        if (CoinUpFlag)
        {
            return MagicBoxManager.m_pIns.GetEffectValue(MagicBoxType.MBCoin);
        }
        return 0;
    }

    public float GetCurScoreBuff()
    {
        if (ScoreUpFlag)
        {
            return MagicBoxManager.m_pIns.GetEffectValue(MagicBoxType.MBScore);
        }
        return 0;
    }
    #endregion

    public void Reset()
    {
        // The flags are not cleared here; they change only when refresh runs.
        MagicBoxManager.m_pIns.Reset();
    }


    private void bindListener()
    {
        // This syncs once before subscribing, so the flags match the current box even if no change
        // event ever fires.
        refresh(MagicBoxManager.m_pIns.MBRunningData.CurActiveMB);
        MagicBoxManager.m_pIns.MBRunningData.OnActiveMBChangeEvent += refresh;
    }

    private void refresh(int _type)
    {
        // Clearing first drops the previous box's flag on a switch, and an unmatched type leaves
        // all three flags false.
        ScoreUpFlag = false;
        CoinUpFlag = false;
        HurtDownFlag = false;

        switch ((MagicBoxType)_type)
        {
            case MagicBoxType.MBScore:
                {
                    ScoreUpFlag = true;
                }
                break;
            case MagicBoxType.MBCoin:
                {
                    CoinUpFlag = true;
                }
                break;
            case MagicBoxType.MBHurt:
                {
                    HurtDownFlag = true;
                }
                break;
        }
    }
    #endregion
}
