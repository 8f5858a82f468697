/*
 * A window for unlocking one hero. OnEnter must run first, since it stores the hero in
 * curBuyRoleIndex for Invoke_IAPBuy to read. An owned hero gets a fixed label, and its buy button
 * only closes the window; otherwise the price is checked, spent and the hero set active.
 */
using UnityEngine;

/// <summary>
/// The window that unlocks a hero for its price: OnEnter opens it for a hero; Invoke_IAPBuy buys
/// the hero, or, short of the currency, buys it first (buyRoleIAP marks that wait).
/// </summary>
public class UnLockCharacterWin : MonoBehaviour
{
    public static UnLockCharacterWin m_pInstance;

    public bool buyRoleIAP;

    public int curBuyRoleIndex;

    public UISprite Window;
    public UILabel RoleNameLab;
    public UILabel PriceLab;

    void Awake()
    {
        m_pInstance = this;
        Window.gameObject.SetActive(false);
    }

    public void OnEnter(int _hero)
    {
        curBuyRoleIndex = _hero;
        RoleNameLab.SetText(RolePropertyManager.m_pIns.GetRoleName(_hero));
        CurrencyTypeValuePair price = RolePropertyManager.m_pIns.GetRolePrice(_hero);
        PriceLab.SetText(CharacterPanelLogic.isOwned(_hero) ? "已拥有" : price.CurrencyType + " " + price.CurrencyValue);
        Window.gameObject.SetActive(true);
    }

    public void Invoke_IAPBuy()
    {
        // An owned hero needs no purchase, so nothing is spent or changed.
        if (CharacterPanelLogic.isOwned(curBuyRoleIndex))
        {
            Window.gameObject.SetActive(false);
            return;
        }
        CurrencyTypeValuePair price = RolePropertyManager.m_pIns.GetRolePrice(curBuyRoleIndex);
        if (!GameRunningData.m_pIns.CurrencyInfoMap.IsCurrencyEnough(price))
        {
            // The window stays open and nothing is spent; the flag stays set until a later call
            // finds enough currency.
            buyRoleIAP = true;
            return;
        }
        buyRoleIAP = false;
        GameRunningData.m_pIns.CurrencyInfoMap.UseCurrency(price);
        // curBuyRoleIndex must be a key of LoadedHeroInfoMap here.
        GameRunningData.m_pIns.LoadedHeroInfoMap[curBuyRoleIndex].RoleRunningInfoObj.ChangeState(HERO_STATE.ACTIVE);
        Singleton<CollectManager>.Instance.RoleUnlockSuccess(RolePropertyManager.m_pIns.GetRoleName(curBuyRoleIndex));
        Window.gameObject.SetActive(false);
        SoundController.m_pIns.PlaySoundByName("LevelUp", false);
    }
}
