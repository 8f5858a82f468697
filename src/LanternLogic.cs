/*
 * Holds shared lantern-shop state that the shop panel reads: a running lantern count, the indexes
 * of one-time gifts, and the activity URL that the get-lantern button opens.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class LanternLogic
{
	public int curRuningLanternNums;//跑商灯笼数量

	public IList<int> ExOneTimesGift;

    private LanternLogic()
    {
        // The gift list starts with the single index 4, which GiftsExchangeStateInit uses as an
        // index into the panel's gift item array.
        List<int> list = new List<int>();
        list.Add(4);
        ExOneTimesGift = list;
    }

    public string LanternActivityUrl
    {
        get;
        private set;
    }

    public void SetLanternActivityUrl(string _lanternUrl)
    {
        LanternActivityUrl = _lanternUrl;
        MyDebug.LogError("______________" + _lanternUrl);
    }

    /// <summary>
    /// Plain value that groups a role number, a suit and the number of lanterns needed for it.
    /// </summary>
    public struct RoleSuitNum
	{
		public int RoleNum;
        public CLOTH_INDEX_TYPE SuitNum;
        public int LanternNeed;

        public RoleSuitNum(int _r, CLOTH_INDEX_TYPE _s, int _lanternNeed)
        {
			RoleNum = _r;
			SuitNum = _s;
            LanternNeed = _lanternNeed;
        }
	}


} 
