/*
 * Tracks how many of one prop the player holds and keeps the count encoded in memory. Each change
 * is saved under the prop type's name through LocalInfoLogic and raised through OnPropNumChange.
 * The three subclasses only fix the prop type and start at zero.
 */
using System;
using GameLogicNew.ItemLogic;
using UnityEngine;

public class PropBase
{
    /// <summary>
    /// The count is kept only in IntEncry form; every read of m_PropNum decodes it with IntDecry.
    /// </summary>
    private int _PropNum;

    //============== 接口
    public Action<int> OnPropNumChange = (_num) => { return; };

	public PropBase(PROP_TYPE _propType, int _propNum = 0)
	{
		PropType = _propType;
        // The starting count is set without saving it or raising OnPropNumChange.
        m_PropNum = _propNum;
	}

    public PROP_TYPE PropType
    {
        get;
        private set;
    }

    public int m_PropNum
    {
        get
        {
            return _PropNum.IntDecry();
        }
        private set
        {
            _PropNum = value.IntEncry();
        }
    }

    public virtual bool UseProp()
	{
	    // At zero the count stays unchanged, an error is logged and false is returned.
	    if (m_PropNum > 0)
	    {
	        m_PropNum--;
            LocalInfoLogic.m_pIns.SetInt(PropType.ToString(), m_PropNum);
	        // OnPropNumChange starts as an empty handler, so it can be raised without a null
	        // check.
	        OnPropNumChange(m_PropNum);
	        return true;
	    }
        
        Debug.LogError("Prop Num None!!");
        return false;
	}

    public virtual bool GetProp(int _delta = 1)
    {
        // The new count is saved and announced the same way as in UseProp.
        int _num = m_PropNum + _delta;
        if (_num <= Int32.MaxValue)
        {
            m_PropNum = _num;
            LocalInfoLogic.m_pIns.SetInt(PropType.ToString(), m_PropNum);
            OnPropNumChange(m_PropNum);
            return true;
        }

        Debug.LogError("Prop Num Max!!");
        return false;
    }
}

/// <summary>
/// 双倍金币道具
/// </summary>
public class PropDoubleCoin : PropBase
{
    public PropDoubleCoin() : base(PROP_TYPE.DOUBLE_COIN)
    {
    }
}

/// <summary>
/// 双倍灵魂道具
/// </summary>
public class PropDoubleSoul : PropBase
{
    public PropDoubleSoul() : base(PROP_TYPE.DOUBLE_SOUL)
    {
        
    }
}

/// <summary>
/// 0.1倍速前进道具
/// </summary>
public class PropBoostAhead : PropBase
{
    public PropBoostAhead() : base(PROP_TYPE.BOOST_AHEAD)
    {

    }
}
