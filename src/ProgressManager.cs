/*
 * Shows a row of countdown bars for active power-ups. Item types from the game map through
 * SettingMap to a ProgressType. AttachChild moves the matching ProgressItem from the untached pool
 * into the UIGrid, and DetachChild moves it back out. The grid's parent panel is switched on when
 * a bar attaches and off when the last one leaves. Awake must run before any attach, since it sets
 * m_pIns and caches the grid object in father.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using GameLogicNew.ItemLogic;

public class ProgressItem : MonoBehaviour
{
    public ProgressType PT;
    public GameObject ItemRoot;
    public UISprite Icon;
    public NGUISlider SliderObj;
    /// <summary>
    /// 0 ~ 1
    /// </summary>
    public void SetValue(float _value)
    {
        // The slider runs opposite to the value: SetValue(0.25) puts the slider at 0.75, and
        // SetValue(0), as used on attach, shows it full.
        SliderObj.SetValue(1 - _value);
    }
}

public class ProgressManager : BaseWin
{
    public static ProgressManager m_pIns = null;

    public UIGrid UIGridObj;
    private GameObject father;
    public List<ProgressItem> AttachedItemLst;

    [HideInInspector]
    public List<ProgressItem> UntachedItemLst = new List<ProgressItem>();

    /// <summary>
    /// Several item types share one bar: both shield types map to PShield and both dash types map
    /// to Dash, so attaching either one reuses the same ProgressItem.
    /// </summary>
    private IDictionary<int, ProgressType> SettingMap = new Dictionary<int, ProgressType>()
    {
        {ItemType.IBDash, ProgressType.BDash},
        {ItemType.IBPlane, ProgressType.BPaperPlane},
        {ItemType.IPShield, ProgressType.PShield},
        {ItemType.ICPShield, ProgressType.PShield},
        {ItemType.ICPJump, ProgressType.CPJump},
        {ItemType.ICPMagnet, ProgressType.CPMagnet},
        {ItemType.ICPPlane, ProgressType.CPPaperPlane},
        {ItemType.IPDash, ProgressType.Dash},
        {ItemType.ICPDash, ProgressType.Dash},
        {ItemType.ICPTitanDrug, ProgressType.Titan},
        {ItemType.ICPLightning, ProgressType.Lightning},
    };

    void Awake()
    {
        m_pIns = this;
        father = UIGridObj.gameObject;
        for (int i = 0; i < AttachedItemLst.Count; i++)
        {
            // Bars placed in AttachedItemLst in the inspector are hidden from the hierarchy view
            // and then moved to the untached pool by Reset.
            AttachedItemLst[i].gameObject.hideFlags = HideFlags.HideInHierarchy;
        }
        Reset();
    }

    public void Reset()
    {
        Show(true);
        detachAll();
    }

    private void detachAll()
    {
        // The index never advances; each DetachChild call removes the front item from
        // AttachedItemLst, so the loop keeps taking index 0 until the list is empty.
        for (int i = 0; i < AttachedItemLst.Count; )
        {
            var _item = AttachedItemLst[i];
            DetachChild(_item);
        }
    }

    private ProgressItem getProgressItem(IList<ProgressItem> _lst, ProgressType _pt)
    {
        for (int i = 0; i < _lst.Count; i++)
        {
            if (_lst[i].PT == _pt)
                return _lst[i];
        }
        return null;
    }

    public ProgressItem AttachChild(ProgressType _pt)
    {
        // An already attached bar is found first, so attaching the same type twice just resets its
        // value to 0 instead of adding a second bar.
        var item = getProgressItem(AttachedItemLst, _pt);
        if (null == item)
        {
            item = getProgressItem(UntachedItemLst, _pt);
            if (item == null)
            {
                MyDebug.LogError("Can Not Find ProgressItem");
                return null;
            }
        }

        if (!AttachedItemLst.Contains(item))
            AttachedItemLst.Add(item);
        UntachedItemLst.Remove(item);
        // Reparenting under the grid can change the local scale, so it is reset to one before
        // UIGrid lays the bars out again on its next update.
        item.transform.parent = UIGridObj.transform;
        item.transform.localScale = Vector3.one;
        item.gameObject.SetActive(true);
        item.SetValue(0);
        UIGridObj.repositionNow = true;
        if (AttachedItemLst.Count != 0)
            father.transform.parent.gameObject.SetActive(true);
        return item;
    }

    public ProgressItem AttachChild(int _itemType)
    {
        // Item types missing from SettingMap map to None and are ignored, returning null.
        var _pt = MapIT2PT(_itemType);
        if (_pt == ProgressType.None)
            return null;

        return AttachChild(_pt);
    }

    public ProgressItem AttachChild(ProgressItem _pi)
    {
        return AttachChild(_pi.PT);
    }

    public void DetachChild(ProgressType _pt)
    {
        // Only children of the grid are searched, and the loop stops at the first bar with that
        // type; if none matches, nothing moves but the grid is still repositioned.
        for (int i = 0; i < father.transform.childCount; i++)
        {
            var item = father.transform.GetChild(i).GetComponent<ProgressItem>();
            var v = item.PT;
            if (v == _pt)
            {
                AttachedItemLst.Remove(item);
                UntachedItemLst.Add(item);
                // Unparented and deactivated, the bar waits in UntachedItemLst for AttachChild to
                // bring it back.
                item.transform.parent = null;
                item.gameObject.SetActive(false);
                break;
            }
        }
        UIGridObj.repositionNow = true;
        // When no bar remains, the grid's parent object is hidden, which AttachChild reverses.
        if (AttachedItemLst.Count == 0)
            father.transform.parent.gameObject.SetActive(false);
    }

    public void DetachChild(int _itemType)
    {
        var _pt = MapIT2PT(_itemType);
        if (_pt == ProgressType.None)
            return;

        DetachChild(_pt);
    }

    public void DetachChild(ProgressItem _pi)
    {
        DetachChild(_pi.PT);
    }

    private ProgressType MapIT2PT(int _itemType)
    {
        return SettingMap.GetValueByKey(_itemType, ProgressType.None);
    }

    public void Show(bool _show)
    {
        gameObject.SetActive(_show);
    }
}
