/*
 * Tracks the common magic box level and the active box type. Both are loaded from LocalInfoLogic
 * with defaults of 1 and -1, and each is written back whenever it changes.
 */
using System;

public class MagicBoxRunningData
{
	private int curActiveMB;

	public int CommonCurLevel
	{
		get;
		private set;
	}

	public int CurActiveMB
	{
		get
		{
			return this.curActiveMB;
		}
		private set
		{
			// Only a real change fires OnActiveMBChangeEvent; during construction no handler is
			// attached yet.
			if (this.curActiveMB != value)
			{
				this.curActiveMB = value;
				if (this.OnActiveMBChangeEvent != null)
				{
					this.OnActiveMBChangeEvent(value);
				}
			}
		}
	}

	public event Action<int> OnActiveMBChangeEvent;

	public MagicBoxRunningData()
	{
		this.CommonCurLevel = LocalInfoLogic.m_pIns.GetInt("CurActiveMBLevel", 1);
		this.CurActiveMB = LocalInfoLogic.m_pIns.GetInt("CurActiveMBType", -1);
	}

	public MagicBoxRunningData(int _level, int _curActiveMB)
	{
		this.CommonCurLevel = _level;
		this.CurActiveMB = _curActiveMB;
	}

	public void ActiveMBType(int _mbType)
	{
		this.CurActiveMB = _mbType;
		LocalInfoLogic.m_pIns.SetInt("CurActiveMBType", this.CurActiveMB);
	}

	public void Upgrade()
	{
		this.CommonCurLevel++;
		LocalInfoLogic.m_pIns.SetInt("CurActiveMBLevel", this.CommonCurLevel);
	}

	public void Reset()
	{
		this.ActiveMBType(-1);
	}
}
