/*
 * Tracks PK lottery draws for the Cu, Ag and Au tickets, each with its own wheel. lotteryMap holds
 * the tickets owned, and canLotteryCountMap holds the draws still allowed today. Both are loaded
 * lazily from LocalInfoLogic, and every change is written back and announced through the two
 * static events. Init fills the wheels from the server. RefreshAllowedLC resets the daily
 * allowance, and it runs on a new date from both Init and ServerTimeManager. CanPKLotteryOnce and
 * PKLotteryOnce read and spend the two counts.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using LitJson;
using UnityEngine;

public class PKLotteryManager
{
    public static event Action<TICKET_TYPE, int> OnPKAllChangeEvent;

    public static event Action<TICKET_TYPE, int> OnPKAllowedChangeEvent;

    IDictionary<TICKET_TYPE, Wheel> wheelMap;
    private IDictionary<TICKET_TYPE, Int> _lotteryMap;
    private IDictionary<TICKET_TYPE, Int> _canLotteryCountMap;

    private PKLotteryManager() { }

    /// <summary>
    /// Created on first access with one empty wheel per ticket type. Init then fills them in place.
    /// </summary>
    public IDictionary<TICKET_TYPE, Wheel> WheelMap
    {
        get
        {
            if (wheelMap == null)
            {
                wheelMap = new Dictionary<TICKET_TYPE, Wheel>();
                wheelMap.Add(TICKET_TYPE.Cu, new Wheel());
                wheelMap.Add(TICKET_TYPE.Ag, new Wheel());
                wheelMap.Add(TICKET_TYPE.Au, new Wheel());
            }
            return wheelMap;
        }
    }

    public void Init(JsonData _json)
    {
        // A null or empty JSON value drops both maps, so the next access reloads them from local
        // storage.
        if (_json == null || _json.Equals(string.Empty))
        {
            lotteryMap = null;
            canLotteryCountMap = null;
        }
        else
        {
            for (int i = 0; i < _json.Count; i++)
            {
                Wheel wheel = new Wheel(_json[i]);
                // Each JSON entry's ticket type chooses which of the three existing wheels takes
                // its data.
                WheelMap[wheel.CurTicketType].Init(wheel);
            }
            loadLocalInfo();

            // Checked after the wheels are filled, because RefreshAllowedLC reads each wheel's
            // daily maximum.
            if (Singleton<ServerTimeManager>.Instance.IsNewDate())
            {
                RefreshAllowedLC();
            }
        }
    }

    public void RefreshAllowedLC()
    {
        foreach (var item in WheelMap)
        {
            // Replaces the allowance instead of adding to it. A wheel with a daily maximum of 5
            // and 2 draws left goes back to 5, not 7.
            canLotteryCountMap[item.Key] = (Int)WheelMap[item.Key].MaxLotteryCountDaily;
            LocalInfoLogic.m_pIns.SetInt(item.Key.ToString() + "_Allowed", WheelMap[item.Key].MaxLotteryCountDaily);

            if (OnPKAllowedChangeEvent != null)
            {
                OnPKAllowedChangeEvent(item.Key, (int)canLotteryCountMap[item.Key]);
            }
        }
    }

    /// <summary>
    /// Tickets owned per type, saved under "&lt;type&gt;_All" and defaulting to 1 when nothing is
    /// saved. OnPKAllChangeEvent fires for each type as it is loaded.
    /// </summary>
    IDictionary<TICKET_TYPE, Int> lotteryMap
    {
        get
        {
            if (_lotteryMap == null)
            {
                _lotteryMap = new Dictionary<TICKET_TYPE, Int>();
                _lotteryMap.Add(TICKET_TYPE.Cu, (Int)LocalInfoLogic.m_pIns.GetInt(TICKET_TYPE.Cu.ToString() + "_All", 1));
                if (OnPKAllChangeEvent != null)
                {
                    OnPKAllChangeEvent(TICKET_TYPE.Cu, (int)_lotteryMap[TICKET_TYPE.Cu]);
                }
                _lotteryMap.Add(TICKET_TYPE.Ag, (Int)LocalInfoLogic.m_pIns.GetInt(TICKET_TYPE.Ag.ToString() + "_All", 1));
                if (OnPKAllChangeEvent != null)
                {
                    OnPKAllChangeEvent(TICKET_TYPE.Ag, (int)_lotteryMap[TICKET_TYPE.Ag]);
                }
                _lotteryMap.Add(TICKET_TYPE.Au, (Int)LocalInfoLogic.m_pIns.GetInt(TICKET_TYPE.Au.ToString() + "_All", 1));
                if (OnPKAllChangeEvent != null)
                {
                    OnPKAllChangeEvent(TICKET_TYPE.Au, (int)_lotteryMap[TICKET_TYPE.Au]);
                }
            }
            return _lotteryMap;
        }
        set
        {
            _lotteryMap = value;
        }
    }

    /// <summary>
    /// Draws still allowed today per type, saved under "&lt;type&gt;_Allowed" and defaulting to 5
    /// when nothing is saved. OnPKAllowedChangeEvent fires for each type as it is loaded.
    /// </summary>
    private IDictionary<TICKET_TYPE, Int> canLotteryCountMap
    {
        get
        {
            if (_canLotteryCountMap == null)
            {
                _canLotteryCountMap = new Dictionary<TICKET_TYPE, Int>();
                _canLotteryCountMap.Add(TICKET_TYPE.Cu, (Int)LocalInfoLogic.m_pIns.GetInt(TICKET_TYPE.Cu.ToString() + "_Allowed", 5));
                if (OnPKAllowedChangeEvent != null)
                {
                    OnPKAllowedChangeEvent(TICKET_TYPE.Cu, (int)_canLotteryCountMap[TICKET_TYPE.Cu]);
                }
                _canLotteryCountMap.Add(TICKET_TYPE.Ag, (Int)LocalInfoLogic.m_pIns.GetInt(TICKET_TYPE.Ag.ToString() + "_Allowed", 5));
                if (OnPKAllowedChangeEvent != null)
                {
                    OnPKAllowedChangeEvent(TICKET_TYPE.Ag, (int)_canLotteryCountMap[TICKET_TYPE.Ag]);
                }
                _canLotteryCountMap.Add(TICKET_TYPE.Au, (Int)LocalInfoLogic.m_pIns.GetInt(TICKET_TYPE.Au.ToString() + "_Allowed", 5));
                if (OnPKAllowedChangeEvent != null)
                {
                    OnPKAllowedChangeEvent(TICKET_TYPE.Au, (int)_canLotteryCountMap[TICKET_TYPE.Au]);
                }
            }
            return _canLotteryCountMap;
        }
        set
        {
            _canLotteryCountMap = value;
        }
    }

    private void loadLocalInfo()
    {
    }

    /// <summary>
    /// Converts the name to a TICKET_TYPE and hands it to the enum overload.
    /// </summary>
    public void GetAndSave(string _typeName, int _count = 1)
    {
        GetAndSave(_typeName.Convert2EnumType<TICKET_TYPE>(), _count);
    }

    public void GetAndSave(TICKET_TYPE _type, int _count = 1)
    {
        // Only Cu, Ag and Au are ever keys, so any other type is ignored.
        if (!lotteryMap.ContainsKey(_type))
            return;

        lotteryMap[_type] += _count;
        LocalInfoLogic.m_pIns.SetInt(_type.ToString() + "_All", (int)lotteryMap[_type]);

        if (OnPKAllChangeEvent != null)
            OnPKAllChangeEvent(_type, (int)lotteryMap[_type]);
    }

    /// <summary>
    /// Returns 1 when both today's allowance and the ticket count are above zero. It returns -1
    /// when draws are allowed but no ticket is owned, and -2 when today's allowance is used up,
    /// however many tickets there are. For example, 3 allowed with 0 tickets gives -1.
    /// </summary>
    public int CanPKLotteryOnce(TICKET_TYPE _type)
    {
        if ((int)canLotteryCountMap[_type] > 0 && (int)lotteryMap[_type] > 0)
            return 1;
        else if ((int)canLotteryCountMap[_type] > 0)
            return -1;
        else
            return -2;
    }

    public int GetPKLotteryNumber(TICKET_TYPE _type)
    {
        return (int)lotteryMap[_type];
    }

    public int GetPKLotteryRemainNumber(TICKET_TYPE _type)
    {
        return (int)canLotteryCountMap[_type];
    }

    /// <summary>
    /// Checks neither count, so it relies on CanPKLotteryOnce having returned 1; otherwise both
    /// counts go below zero.
    /// </summary>
    public void PKLotteryOnce(TICKET_TYPE _type)
    {
        canLotteryCountMap[_type]--;
        lotteryMap[_type]--;
        LocalInfoLogic.m_pIns.SetInt(_type.ToString() + "_All", (int)lotteryMap[_type]);
        LocalInfoLogic.m_pIns.SetInt(_type.ToString() + "_Allowed", (int)canLotteryCountMap[_type]);

        if (OnPKAllowedChangeEvent != null)
            OnPKAllowedChangeEvent(_type, (int)canLotteryCountMap[_type]);
        if (OnPKAllChangeEvent != null)
            OnPKAllChangeEvent(_type, (int)lotteryMap[_type]);
    }
}
