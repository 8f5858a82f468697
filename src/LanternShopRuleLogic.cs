/*
 * Rule page for the lantern shop. Awake publishes the instance through the static m_pIns that the
 * shop panel uses, and both return and refresh forward to a LanterShopRuleView on the same object,
 * cached on first use.
 */
using UnityEngine;

public class LanternShopRuleLogic : BaseWin {
    public static LanternShopRuleLogic m_pIns = null;

    void Awake(){
        m_pIns = this;
    }

    LanterShopRuleView _curLanterShopRuleView;
    LanterShopRuleView curLanterShopRuleView
    {
        get
        {
            if(null ==_curLanterShopRuleView){
                _curLanterShopRuleView = GetComponent<LanterShopRuleView>();
            }
            return _curLanterShopRuleView;
        }
    }

    public void Invoke_Return()
    {
        UILogic.m_pIns.BringLastPanelIn();
        curLanterShopRuleView.RefreshShow();
    }

    public void RefreshShow()
    {
        curLanterShopRuleView.RefreshShow();
    }
}
