/*
 * Routes in-app purchases to PGIAPManager and grants the rewards when a purchase succeeds. UI
 * entry points named Invoke_* either call a success handler at once, when debugMode is set and
 * that entry checks it, or call callPluginPurchase. callPluginPurchase passes the PayType's
 * integer value to BuyItemTrigger along with a success lambda and a failure lambda. The success
 * lambda switches on the returned item's index and grants goods through AcceptPurchaseItem, which
 * looks a PayType up in ShopItemMap (one currency pair) or PurchaseConfigMap (a bundle), then
 * refreshes panels. Grant handlers share purchaseSuccess, NeedAutoUnlockBox, PowerupLogic's
 * first-gem flag and LocalInfoLogic keys, so the order in which they run matters.
 */
using DG.Tweening;
using EasyMobile;
using GameLogicNew.RoleLogicNew;
using InhouseData;
using Newtonsoft.Json;
using P31RestKit;
using System;
using System.Collections;
using System.Collections.Generic;
using TalkingData;
using Tappx;
using UnityEngine;

/// <summary>
/// Scene component that reaches other systems through their static instances, so those instances
/// must already exist when any purchase or grant method runs.
/// </summary>
public class PayManager : MonoBehaviour
{
    /// <summary>
    /// Global access point assigned in Awake; it stays null until this component has woken, and a
    /// later Awake replaces it.
    /// </summary>
    public static PayManager m_pIns = null;

    /// <summary>
    /// Serialized switch: when true, the Invoke_* methods that check it run their success handler
    /// directly instead of calling the store. Invoke_BuySpecialOfferPackage,
    /// Invoke_BuyAllHeroPackage and Invoke_BuyPreferencePackage do not check it.
    /// </summary>
    [SerializeField]
    private bool debugMode;
    /// <summary>
    /// Set by callbackPurchaseCurrencySuccess before it grants anything, so that AcceptPurchaseItem
    /// for a gem pair can apply the first-purchase doubling.
    /// </summary>
    public bool purchaseSuccess;
    /// <summary>
    /// PayTypes that IsAllItemsRestored checks for a "Restored" flag; all six must be flagged for
    /// it to return true.
    /// </summary>
    private PayType[] _restoreItems;

    /// <summary>
    /// Request to unlock a level box after a VIP purchase; buyVipSuccessHandle consumes it once and
    /// the purchase-failure lambda clears it.
    /// </summary>
    public bool NeedAutoUnlockBox;

    /// <summary>
    /// Bundle contents: each PayType maps to several chip types with counts, and AcceptPurchaseItem
    /// grants every entry. Its keys do not overlap ShopItemMap's, so a PayType is found in at most
    /// one of the two tables.
    /// </summary>
    public readonly IDictionary<PayType, IDictionary<ChipType, int>> PurchaseConfigMap;

    /// <summary>
    /// Single-currency shop items, each one chip type and amount. Coins come from Item6, Item7,
    /// Item8 and Item22, gems from Item9, Item10, Item11 and Item23;
    /// callbackPurchaseCurrencySuccess relies on this split to pick the success popup.
    /// </summary>
    public readonly IDictionary<PayType, KeyValuePair<ChipType, int>> ShopItemMap;

    /// <summary>
    /// Both maps are readonly, so they can only be filled here in the constructor rather than in
    /// Awake.
    /// </summary>
    public PayManager()
    {
        _restoreItems = new PayType[]
        {
            PayType.Item12,
            PayType.Item21,
            PayType.Item30,
            PayType.Item31,
            PayType.Item32,
            PayType.Item33
        };

        // Example: a successful Item2 grants 800 Coin plus one each of IPDash, IPHealHP and
        // IPShield, in the order the inner dictionary enumerates them. A PayType found in neither
        // map is only logged by AcceptPurchaseItem.
        PurchaseConfigMap = new Dictionary<PayType, IDictionary<ChipType, int>>
        {
            {
                PayType.Item1,
                new Dictionary<ChipType, int>
                {
                    {
                        ChipType.IPDash,
                        1
                    },
                    {
                        ChipType.IPShield,
                        1
                    }
                }
            },
            {
                PayType.Item2,
                new Dictionary<ChipType, int>
                {
                    {
                        ChipType.Coin,
                        800
                    },
                    {
                        ChipType.IPDash,
                        1
                    },
                    {
                        ChipType.IPHealHP,
                        1
                    },
                    {
                        ChipType.IPShield,
                        1
                    }
                }
            },
            {
                PayType.Item3,
                new Dictionary<ChipType, int>
                {
                    {
                        ChipType.Coin,
                        8000
                    },
                    {
                        ChipType.Gem,
                        15
                    },
                    {
                        ChipType.IBDash,
                        1
                    },
                    {
                        ChipType.IBMoreHP,
                        1
                    },
                    {
                        ChipType.IBPlane,
                        1
                    }
                }
            },
            {
                PayType.Item4,
                new Dictionary<ChipType, int>
                {
                    {
                        ChipType.Coin,
                        45000
                    },
                    {
                        ChipType.Gem,
                        80
                    },
                    {
                        ChipType.IPDash,
                        3
                    },
                    {
                        ChipType.IPHealHP,
                        3
                    },
                    {
                        ChipType.IPShield,
                        3
                    }
                }
            },
            {
                PayType.Item5,
                new Dictionary<ChipType, int>
                {
                    {
                        ChipType.Coin,
                        30000
                    },
                    {
                        ChipType.Gem,
                        100
                    }
                }
            },
            {
                PayType.Item12,
                new Dictionary<ChipType, int>
                {
                    {
                        ChipType.IronFaceManCloth_SS,
                        1
                    },
                    {
                        ChipType.Gem,
                        80
                    },
                    {
                        ChipType.IBExCoin,
                        6
                    },
                    {
                        ChipType.IBExScore,
                        6
                    },
                    {
                        ChipType.IBExHP,
                        6
                    }
                }
            },
            {
                PayType.Item200,
                new Dictionary<ChipType, int>
                {
                    {
                        ChipType.Coin,
                        3000
                    },
                    {
                        ChipType.IBDash,
                        2
                    },
                    {
                        ChipType.IBMoreHP,
                        2
                    },
                    {
                        ChipType.IBPlane,
                        2
                    }
                }
            },
            {
                PayType.Item201,
                new Dictionary<ChipType, int>
                {
                    {
                        ChipType.Coin,
                        30000
                    },
                    {
                        ChipType.Gem,
                        100
                    }
                }
            },
            {
                PayType.Item230,
                new Dictionary<ChipType, int>
                {
                    {
                        ChipType.SonCloth_B,
                        1
                    },
                    {
                        ChipType.Gem,
                        10
                    },
                    {
                        ChipType.Coin,
                        3000
                    },
                    {
                        ChipType.IBDash,
                        1
                    },
                    {
                        ChipType.IBMoreHP,
                        1
                    },
                    {
                        ChipType.IBPlane,
                        1
                    }
                }
            },
            {
                PayType.Item250,
                new Dictionary<ChipType, int>
                {
                    {
                        ChipType.Gem,
                        20
                    },
                    {
                        ChipType.Coin,
                        18888
                    },
                    {
                        ChipType.IBMoreHP,
                        2
                    },
                    {
                        ChipType.IBPlane,
                        2
                    },
                    {
                        ChipType.IPDash,
                        2
                    },
                    {
                        ChipType.MeiXianChip,
                        20
                    }
                }
            },
            {
                PayType.Item251,
                new Dictionary<ChipType, int>
                {
                    {
                        ChipType.BHFatherCloth_S,
                        1
                    },
                    {
                        ChipType.Gem,
                        56
                    },
                    {
                        ChipType.Au,
                        6
                    }
                }
            },
            {
                PayType.Item252,
                new Dictionary<ChipType, int>
                {
                    {
                        ChipType.MotherCloth_S,
                        1
                    },
                    {
                        ChipType.Gem,
                        36
                    },
                    {
                        ChipType.Lantern,
                        66
                    }
                }
            }
        };

        // Example: Item7 grants 18000 Coin and Item11 grants 150 Gem, one pair per PayType.
        ShopItemMap = new Dictionary<PayType, KeyValuePair<ChipType, int>>
        {
            {
                PayType.Item6,
                new KeyValuePair<ChipType, int>(ChipType.Coin, 5000)
            },
            {
                PayType.Item7,
                new KeyValuePair<ChipType, int>(ChipType.Coin, 18000)
            },
            {
                PayType.Item8,
                new KeyValuePair<ChipType, int>(ChipType.Coin, 45000)
            },
            {
                PayType.Item9,
                new KeyValuePair<ChipType, int>(ChipType.Gem, 20)
            },
            {
                PayType.Item10,
                new KeyValuePair<ChipType, int>(ChipType.Gem, 100)
            },
            {
                PayType.Item11,
                new KeyValuePair<ChipType, int>(ChipType.Gem, 150)
            },
            {
                PayType.Item22,
                new KeyValuePair<ChipType, int>(ChipType.Coin, 80000)
            },
            {
                PayType.Item23,
                new KeyValuePair<ChipType, int>(ChipType.Gem, 250)
            }
        };
    }

    private void Awake()
    {
        // Runs before the first frame, so other components can only use m_pIns after this
        // component has awakened.
        m_pIns = this;
    }

    public void Invoke_BuyFreePackage()
    {
        // The free package never goes through the store; the items are granted at once and the
        // popup is closed.
        SuccessBuyFreePackage();
        SoundController.m_pIns.PlaySoundByName("GetProp", false);
    }

    public void Invoke_BuySpecialOfferPackage(Action _callBack = null)
    {
        // When no callback is passed and the main panel is showing, the method calls itself with
        // Invoke_ResurrectYesGoOn as the callback. That second call takes the else branch, so the
        // run resumes once the Item2 purchase succeeds.
        if (_callBack == null && UILogic.m_pIns.CurPanelName == PANEL_NAME.MAIN_PANEL)
            Invoke_BuySpecialOfferPackage(MainPanelLogic.m_pIns.Invoke_ResurrectYesGoOn);
        else
        {
            // The callback is captured by the success lambda and passed to GetSpecialOfferPackage
            // only for an Item2 result.
            callPluginPurchase(PayType.Item2, _callBack);
        }
    }

    public void Invoke_BuyOverValuePackage()
    {
        // Instant grants play "GetProp", while store purchases only play the "Button" click; the
        // reward sound then comes from the success path.
        if (debugMode)
        {
            SuccessBuyOverValuePackage();
            SoundController.m_pIns.PlaySoundByName("GetProp", false);
        }
        else
        {
            SoundController.m_pIns.PlaySoundByName("Button", false);
            callPluginPurchase(PayType.Item3);
        }
    }

    public void Invoke_BuySuperPackage()
    {
        // Same debug and store split as the over-value package, for Item4.
        if (debugMode)
        {
            SuccessBuySuperPackage();
            SoundController.m_pIns.PlaySoundByName("GetProp", false);
        }
        else
        {
            SoundController.m_pIns.PlaySoundByName("Button", false);
            callPluginPurchase(PayType.Item4);
        }
    }

    public void Invoke_BuyMonthPackage()
    {
        // Same debug and store split, for Item5; a store success also ends in
        // SuccessBuyMonthPackage.
        if (debugMode)
        {
            SuccessBuyMonthPackage();
            SoundController.m_pIns.PlaySoundByName("GetProp", false);
        }
        else
        {
            SoundController.m_pIns.PlaySoundByName("Button", false);
            callPluginPurchase(PayType.Item5);
        }
    }

    public void SuccessBuyFreePackage()
    {
        // Grants Item1's bundle (one IPDash and one IPShield) and then closes its popup.
        AcceptPurchaseItem(PayType.Item1);
        PopPackageLogic.m_pIns.Invoke_CloseFreePackage();
    }

    public void SuccessBuySpecialOfferPackage(Action _callBack = null)
    {
        // Grants the Item2 bundle before the tip object runs the optional callback, so the
        // callback sees the updated inventory.
        AcceptPurchaseItem(PayType.Item2);
        PopPackageLogic.m_pIns.SpecialOfferPackageTipObj.GetSpecialOfferPackage(_callBack);
    }

    public void SuccessBuyOverValuePackage()
    {
        AcceptPurchaseItem(PayType.Item3);
        // Grants the Item3 bundle, then shows its popup.
        PopPackageLogic.m_pIns.GetOverValuePackage();
    }

    public void SuccessBuySuperPackage()
    {
        AcceptPurchaseItem(PayType.Item4);
        // Grants the Item4 bundle, then shows its popup.
        PopPackageLogic.m_pIns.GetSuperPackage();
    }

    /// <summary>
    /// The month package is kept from its first day, and today's claim opens.
    /// </summary>
    public void SuccessBuyMonthPackage()
    {
        // No goods are granted here; the purchase is recorded only through these two keys and by
        // resetting today's claim value to 0.
        LocalInfoLogic.m_pIns.SetInt("HaveBuyMonthPackage", 1);
        LocalInfoLogic.m_pIns.SetInt("GetMonthPackageallDay", 1);
        GamePlayerPrefsData.Instance.SethaveGetTodayMonthPackageValue(0);
        PopPackageLogic.m_pIns.GetMonthPackage();
    }

    public void Invoke_BuyCoin1()
    {
        // Coin buttons map to Item6, Item7, Item8 and Item22; the gem ("Candy") buttons below map
        // to Item9, Item10, Item11 and Item23.
        purchaseCurrency(PayType.Item6);
        SoundController.m_pIns.PlaySoundByName("Button", false);
    }

    public void Invoke_BuyCoin2()
    {
        purchaseCurrency(PayType.Item7);
        SoundController.m_pIns.PlaySoundByName("Button", false);
    }

    public void Invoke_BuyCoin3()
    {
        purchaseCurrency(PayType.Item8);
        SoundController.m_pIns.PlaySoundByName("Button", false);
    }

    public void Invoke_BuyCoin4()
    {
        purchaseCurrency(PayType.Item22);
        SoundController.m_pIns.PlaySoundByName("Button", false);
    }

    public void Invoke_BuyCandy1()
    {
        // Gem packs go through the same purchaseCurrency path; a successful grant also clears the
        // first-gem flag.
        purchaseCurrency(PayType.Item9);
        SoundController.m_pIns.PlaySoundByName("Button", false);
    }

    public void Invoke_BuyCandy2()
    {
        purchaseCurrency(PayType.Item10);
        SoundController.m_pIns.PlaySoundByName("Button", false);
    }

    public void Invoke_BuyCandy3()
    {
        purchaseCurrency(PayType.Item11);
        SoundController.m_pIns.PlaySoundByName("Button", false);
    }

    public void Invoke_BuyCandy4(Action _callBack = null, Action _callBack4Pop = null)
    {
        // Only this gem pack forwards callbacks, and the double-gem hint on the powerups panel is
        // hidden as soon as the purchase is started, before any result.
        purchaseCurrency(PayType.Item23, _callBack, _callBack4Pop);
        SoundController.m_pIns.PlaySoundByName("Button", false);
        PowerupsPanelLogic.m_pIns.SetFirstBuyGemDoubleTipShow(false);
    }

    /// <summary>
    /// Shared start for every ShopItemMap purchase. In debug mode it reproduces the store's success
    /// steps locally; otherwise the store's success lambda does the same work.
    /// </summary>
    private void purchaseCurrency(PayType _payType, Action _callBack = null, Action _callBack4Pop = null)
    {
        if (debugMode)
        {
            if (_callBack != null)
            {
                // In debug mode the caller's callback runs before the grant, whereas on the store
                // path it runs after the grant and only for Item23.
                _callBack();
            }

            callbackPurchaseCurrencySuccess(_payType);
            // The first-gem flag is cleared only after the grant. The grant can then still double
            // the amount, while every later purchase gets the plain amount.
            if (_payType == PayType.Item9 || _payType == PayType.Item10 || _payType == PayType.Item11 || _payType == PayType.Item23)
            {
                Singleton<PowerupLogic>.Instance.IsFirstBuyGem = false;
            }

            // A pending gem-to-coin exchange is carried out once the gems have been added.
            if (PopPackageLogic.m_pIns.NeedExchangeCoin)
            {
                PopPackageLogic.m_pIns.Invoke_GemExCoin();
            }
        }
        else
            callPluginPurchase(_payType, _callBack, _callBack4Pop);
    }

    /// <summary>
    /// Final step of every currency purchase: grant, refresh, popup, one-time gift check, sound.
    /// </summary>
    private void callbackPurchaseCurrencySuccess(PayType _payType)
    {
        // Must come before AcceptPurchaseItem, which reads this flag when deciding whether to
        // double gems.
        purchaseSuccess = true;
        // Passing false skips the gift check inside AcceptPurchaseItem, because this method runs
        // that check itself at the end; the gift is therefore checked once, not twice.
        AcceptPurchaseItem(_payType, false);
        // The indexer throws if the PayType is not a ShopItemMap key; every caller passes one of
        // the eight shop items.
        ChipType _type = ShopItemMap[_payType].Key;
        CharacterPanelLogic.m_pIns.ShowCouldUpdateNumber();
        if (_type == ChipType.Coin)
        {
            // The popup slot is the PayType's enum value minus 6. Item22 sits outside that run and
            // is pinned to slot 3.
            int _index2 = _payType != PayType.Item22 ? (int)(_payType - 6) : 3;
            PopPackageLogic.m_pIns.ShowSuccessBuy(CURRENCY_TYPE.GOLD, ShopItemMap[_payType].Value, _index2);
        }
        else if (_type == ChipType.Gem)
        {
            // The same rule for gems: the enum value minus 9, with Item23 pinned to slot 3.
            int _index2 = _payType != PayType.Item23 ? (int)(_payType - 9) : 3;
            PopPackageLogic.m_pIns.ShowSuccessBuy(CURRENCY_TYPE.GEM, ShopItemMap[_payType].Value, _index2);
        }
        else
        {
            // Reached only if a shop entry holds a chip type other than Coin or Gem; it is logged
            // and no popup is shown.
            Debug.LogError("_payType = " + _payType + "\t\ttType = " + _type);
        }

        // FirstBuy6RMBGem itself returns early once its suit is unlocked, so a repeat trigger
        // changes nothing.
        if (Singleton<GameRunningInfo>.Instance.ShouldPigGift(_payType))
        {
            FirstBuy6RMBGem();
        }

        SoundController.m_pIns.PlaySoundByName("GetProp", false);
    }

    public void ShowBuyRoleSuccess()
    {
        // Acts only while an IAP role purchase is flagged; clearing the flag afterwards makes a
        // repeat call do nothing.
        if (UnLockCharacterWin.m_pInstance.buyRoleIAP)
        {
            UnLockCharacterWin.m_pInstance.OnEnter(UnLockCharacterWin.m_pInstance.curBuyRoleIndex);
            UnLockCharacterWin.m_pInstance.buyRoleIAP = false;
        }
    }

    public void ShowBuySuitSuccess()
    {
    }

    /// <summary>
    /// Returns true only the first time it is called for a PayType, since it sets the flag before
    /// returning. Example: the first call for Item12 writes "RestoredItem12" = 1 and returns true;
    /// every later call returns false.
    /// </summary>
    private bool CheckRestoredItem(PayType _payType)
    {
        string key = "Restored" + _payType;
        if (LocalInfoLogic.m_pIns.GetInt(key, 0) == 0)
        {
            LocalInfoLogic.m_pIns.SetInt(key, 1);
            return true;
        }

        return false;
    }

    public bool IsAllItemsRestored()
    {
        // Walks _restoreItems in order and stops at the first one whose flag is still 0, so the
        // index reaches the array length only when every item is flagged.
        int restoredIndex = 0;
        while (restoredIndex < _restoreItems.Length)
        {
            string key = "Restored" + _restoreItems[restoredIndex];
            if (LocalInfoLogic.m_pIns.GetInt(key, 0) == 0)
            {
                break;
            }

            restoredIndex++;
        }

        // With an empty list the loop never runs and the result is true.
        return restoredIndex >= _restoreItems.Length ? true : false;
    }

    public void AddRestoreProductCallback()
    {
    }

    public void callPluginPurchase(PayType _payType, Action _callBack = null, Action _callBack4Pop = null)
    {
        // The store gets the enum's integer value, and the success lambda converts payItem.index
        // back with the same cast.
        PGIAPManager.sharedInstance.BuyItemTrigger((int)_payType, (PayItem payItem) =>
        {
            // The branch is chosen from the index the store reports, while the analytics call
            // after the switch uses the requested _payType.
            PayType type = (PayType)payItem.index;
            switch (type)
            {
                case PayType.Item1:
                    // Store-side version of SuccessBuyFreePackage, which shows GetFreePackage
                    // instead of closing the popup.
                    AcceptPurchaseItem(PayType.Item1);
                    PopPackageLogic.m_pIns.GetFreePackage();
                    break;
                case PayType.Item2:
                    AcceptPurchaseItem(PayType.Item2);
                    // Only this branch hands the callback from Invoke_BuySpecialOfferPackage to
                    // the tip object.
                    PopPackageLogic.m_pIns.SpecialOfferPackageTipObj.GetSpecialOfferPackage(_callBack);
                    break;
                case PayType.Item3:
                    AcceptPurchaseItem(PayType.Item3);
                    PopPackageLogic.m_pIns.GetOverValuePackage();
                    break;
                case PayType.Item4:
                    AcceptPurchaseItem(PayType.Item4);
                    PopPackageLogic.m_pIns.GetSuperPackage();
                    break;
                case PayType.Item5:
                    // The month package goes through the same handler as its debug path.
                    SuccessBuyMonthPackage();
                    break;
                case PayType.Item6:
                    callbackPurchaseCurrencySuccess(PayType.Item6);
                    break;
                case PayType.Item7:
                    callbackPurchaseCurrencySuccess(PayType.Item7);
                    break;
                case PayType.Item8:
                    callbackPurchaseCurrencySuccess(PayType.Item8);
                    break;
                case PayType.Item9:
                    // Each gem pack clears the first-gem flag only after its grant, so only the
                    // very first gem purchase is doubled.
                    callbackPurchaseCurrencySuccess(PayType.Item9);
                    Singleton<PowerupLogic>.Instance.IsFirstBuyGem = false;
                    break;
                case PayType.Item10:
                    callbackPurchaseCurrencySuccess(PayType.Item10);
                    Singleton<PowerupLogic>.Instance.IsFirstBuyGem = false;
                    break;
                case PayType.Item11:
                    callbackPurchaseCurrencySuccess(PayType.Item11);
                    Singleton<PowerupLogic>.Instance.IsFirstBuyGem = false;
                    break;
                case PayType.Item12:
                    AcceptPurchaseItem(PayType.Item12);
                    CharacterPanelLogic.m_pIns.BuyIconFaceSuccess();
                    // The popup callback is stored on PopPackageLogic before the caller's callback
                    // runs, so that callback finds it already set.
                    PopPackageLogic.m_pIns.callBack = _callBack4Pop;
                    if (_callBack != null)
                    {
                        _callBack();
                    }
                    break;
                case PayType.Item13:
                    // The revive is bought directly; the first purchase ever also adds 20 gems,
                    // guarded by the "FirstBuyRelive" key so the bonus is given once.
                    MainPanelLogic.m_pIns.Invoke_ResurrectYesGoOn();
                    if (LocalInfoLogic.m_pIns.GetInt("FirstBuyRelive", 0) == 0)
                    {
                        GameRunningData.m_pIns.UpdateGem(20);
                        LocalInfoLogic.m_pIns.SetInt("FirstBuyRelive", 1);
                    }
                    break;
                case PayType.Item14:
                    MainPanelLogic.m_pIns.Invoke_ResurrectYesSuper();
                    break;
                case PayType.Item15:
                    GameRunningData.m_pIns.UpgradeAllByOneClickSuccess();
                    break;
                case PayType.Item19:
                    AcceptPurchaseItem(PayType.Item19);
                    CharacterPanelLogic.m_pIns.BuyIconFaceSuccess();
                    break;
                case PayType.Item21:
                    // Unlocks all heroes through GameRunningData, not through the reward maps.
                    GameRunningData.m_pIns.UnlockAllHero();
                    PopPackageLogic.m_pIns.GetAllHeroPackage();
                    CharacterPanelLogic.m_pIns.RefreshBtnStateForAllHeroPackage();
                    PopPackageLogic.m_pIns.callBack = _callBack4Pop;
                    if (_callBack != null)
                    {
                        _callBack();
                    }
                    break;
                case PayType.Item22:
                    callbackPurchaseCurrencySuccess(PayType.Item22);
                    break;
                case PayType.Item23:
                    callbackPurchaseCurrencySuccess(PayType.Item23);
                    Singleton<PowerupLogic>.Instance.IsFirstBuyGem = false;
                    PopPackageLogic.m_pIns.callBack = _callBack4Pop;
                    if (_callBack != null)
                    {
                        _callBack();
                    }
                    break;
                case PayType.Item30:
                    // The "hasBuyPreferencePackage" key is written after the grant and the popup.
                    AcceptPurchaseItem(PayType.Item30);
                    PopPackageLogic.m_pIns.BuyPreferencePackageSuccess();
                    LocalInfoLogic.m_pIns.SetInt("hasBuyPreferencePackage", 1);
                    break;
                case PayType.Item31:
                    // All three VIP PayTypes share one handler, which raises the VIP level and
                    // runs the callback last.
                    buyVipSuccessHandle(_callBack);
                    break;
                case PayType.Item32:
                    buyVipSuccessHandle(_callBack);
                    break;
                case PayType.Item33:
                    buyVipSuccessHandle(_callBack);
                    break;
                // Item20 does nothing inside the switch but still reaches the analytics and
                // gem-exchange steps below.
                case PayType.Item20:
                    break;
                case PayType.Item40:
                    BuySummerPackageSuccess(_callBack);
                    break;
                case PayType.Item41:
                    BuyMrRightPackageSuccess();
                    break;
                case PayType.Item42:
                    BuyGoddesPackageSuccess();
                    break;
            }

            // Runs for every successful result, including indices that match no case.
            Singleton<CollectManager>.Instance.PayItemCollectInfo(_payType);
            
            // A pending gem-to-coin exchange is done after the grant, as in the debug path of
            // purchaseCurrency.
            if (PopPackageLogic.m_pIns.NeedExchangeCoin)
            {
                PopPackageLogic.m_pIns.Invoke_GemExCoin();
            }
        }, (PayItem payItem) =>
        {
            // Failure resets every pending purchase flow (role, suit, box and exchange flags), so
            // a later success cannot complete an earlier abandoned one.
            Debug.LogError("pay faield");
            UnLockCharacterWin.m_pInstance.buyRoleIAP = false;
            SuitCharacterPanel.m_pInstance.m_bIsBuying = false;
			SuitCharacterPanel.m_pInstance.BuySuitIAP = false;
            PopPackageLogic.m_pIns.NeedExchangeCoin = false;
            
            SuitCharacterPanel.m_pInstance.Buy2ExchangeRole = false;
			PopPackageLogic.m_pIns.ToBuyPayBox = false;
			PopPackageLogic.m_pIns.ToOpenLevelBox = false;
            
			// The VIP auto-unlock request is dropped as well, so buyVipSuccessHandle will not open
			// a box for a failed purchase.
			NeedAutoUnlockBox = false;
        });
    }

    /// <summary>
    /// Grants a PayItem with the same per-type steps as the success lambda, but without callbacks.
    /// Item12, Item21 and Item23 do not set PopPackageLogic.callBack, Item40 also shows its success
    /// popup, and there are no analytics or gem-exchange steps afterwards.
    /// </summary>
    public void BuySuccessByBudan(PayItem payItem)
    {
        PayType type = (PayType)payItem.index;
        switch (type)
        {
            case PayType.Item1:
                AcceptPurchaseItem(PayType.Item1);
                PopPackageLogic.m_pIns.GetFreePackage();
                break;
            case PayType.Item2:
                AcceptPurchaseItem(PayType.Item2);
                // Called with no callback, so no resurrection or other follow-up action runs.
                PopPackageLogic.m_pIns.SpecialOfferPackageTipObj.GetSpecialOfferPackage();
                break;
            case PayType.Item3:
                AcceptPurchaseItem(PayType.Item3);
                PopPackageLogic.m_pIns.GetOverValuePackage();
                break;
            case PayType.Item4:
                AcceptPurchaseItem(PayType.Item4);
                PopPackageLogic.m_pIns.GetSuperPackage();
                break;
            case PayType.Item5:
                SuccessBuyMonthPackage();
                break;
            case PayType.Item6:
                callbackPurchaseCurrencySuccess(PayType.Item6);
                break;
            case PayType.Item7:
                callbackPurchaseCurrencySuccess(PayType.Item7);
                break;
            case PayType.Item8:
                callbackPurchaseCurrencySuccess(PayType.Item8);
                break;
            case PayType.Item9:
                callbackPurchaseCurrencySuccess(PayType.Item9);
                Singleton<PowerupLogic>.Instance.IsFirstBuyGem = false;
                break;
            case PayType.Item10:
                callbackPurchaseCurrencySuccess(PayType.Item10);
                Singleton<PowerupLogic>.Instance.IsFirstBuyGem = false;
                break;
            case PayType.Item11:
                callbackPurchaseCurrencySuccess(PayType.Item11);
                Singleton<PowerupLogic>.Instance.IsFirstBuyGem = false;
                break;
            case PayType.Item12:
                AcceptPurchaseItem(PayType.Item12);
                CharacterPanelLogic.m_pIns.BuyIconFaceSuccess();
                break;
            case PayType.Item13:
                MainPanelLogic.m_pIns.Invoke_ResurrectYesGoOn();
                if (LocalInfoLogic.m_pIns.GetInt("FirstBuyRelive", 0) == 0)
                {
                    GameRunningData.m_pIns.UpdateGem(20);
                    LocalInfoLogic.m_pIns.SetInt("FirstBuyRelive", 1);
                }
                break;
            case PayType.Item14:
                MainPanelLogic.m_pIns.Invoke_ResurrectYesSuper();
                break;
            case PayType.Item15:
                GameRunningData.m_pIns.UpgradeAllByOneClickSuccess();
                break;
            case PayType.Item19:
                AcceptPurchaseItem(PayType.Item19);
                CharacterPanelLogic.m_pIns.BuyIconFaceSuccess();
                break;
            case PayType.Item21:
                GameRunningData.m_pIns.UnlockAllHero();
                PopPackageLogic.m_pIns.GetAllHeroPackage();
                CharacterPanelLogic.m_pIns.RefreshBtnStateForAllHeroPackage();
                break;
            case PayType.Item22:
                callbackPurchaseCurrencySuccess(PayType.Item22);
                break;
            case PayType.Item23:
                callbackPurchaseCurrencySuccess(PayType.Item23);
                Singleton<PowerupLogic>.Instance.IsFirstBuyGem = false;
                break;
            case PayType.Item30:
                AcceptPurchaseItem(PayType.Item30);
                PopPackageLogic.m_pIns.BuyPreferencePackageSuccess();
                LocalInfoLogic.m_pIns.SetInt("hasBuyPreferencePackage", 1);
                break;
            case PayType.Item31:
                buyVipSuccessHandle();
                break;
            case PayType.Item32:
                buyVipSuccessHandle();
                break;
            case PayType.Item33:
                buyVipSuccessHandle();
                break;
            case PayType.Item20:
                break;
            case PayType.Item40:
                BuySummerPackageSuccess();
                // This path shows the summer popup itself; the store lambda only calls
                // BuySummerPackageSuccess.
                PopPackageLogic.m_pIns.summerPackageTipObj.successPurchasePop();
                break;
            case PayType.Item41:
                BuyMrRightPackageSuccess();
                break;
            case PayType.Item42:
                BuyGoddesPackageSuccess();
                break;
        }
    }

    private void buyVipSuccessHandle(Action _callBack = null)
    {
        // The VIP level is updated first, so the popup and the PK entrance refresh read the new
        // level.
        Singleton<VipRunningData>.Instance.UpdateVipLevel();
        PopPackageLogic.m_pIns.ShowVipUpgradeSuccess();
        PKEntrancePanelLogic.m_pIns.VipUpgradeRefreshFreeTimes();
        // After refreshing its free-use counts, the PK entrance panel is hidden unless it is the
        // panel currently shown.
        if (UILogic.m_pIns.CurPanelName != PANEL_NAME.PKENTERANCEPANEL)
        {
            PKEntrancePanelLogic.m_pIns.gameObject.SetActive(false);
        }

        if (UILogic.m_pIns.CurPanelName == PANEL_NAME.MAIN_PANEL)
        {
            // During a run on the main panel, the resurrection tip is shown again with the new VIP
            // state.
            MainPanelLogic.m_pIns.ShowResurrectTipReal();
        }

        // Consumed once: the flag is cleared right after the box unlock so the next VIP purchase
        // does not repeat it.
        if (NeedAutoUnlockBox)
        {
            LevelChoicePanelLogic.m_pIns.AutoUnlockBox();
            NeedAutoUnlockBox = false;
        }

        PopPackageLogic.m_pIns.vipTipObj.Show(false);

        if (_callBack != null)
        {
            // The caller's callback runs last, after every UI update above.
            _callBack();
        }
    }

    //用来确认充值的道具，确认之后反馈充值结果给用户
    public void AcceptPurchaseItem(PayType _payType, bool _state = true)
    {
        // ShopItemMap is checked first. Because the two key sets are disjoint, the order only
        // decides which lookup runs, not which reward is given.
        if (ShopItemMap.ContainsKey(_payType))
        {
            AcceptPurchaseItem(ShopItemMap[_payType]);
        }
        else if (PurchaseConfigMap.ContainsKey(_payType))
        {
            AcceptPurchaseItem(PurchaseConfigMap[_payType]);
            // The surplus counters on the main panel are reset only for bundles, since those are
            // the grants that carry item chips.
            MainPanelLogic.m_pIns.surplusNumberInit();
        }
        else
        {
            Debug.LogError("_payType = " + _payType);
        }

        // Callers pass false when they run the gift check themselves, so the gift logic is not
        // triggered twice for one purchase.
        if (_state && Singleton<GameRunningInfo>.Instance.ShouldPigGift(_payType))
        {
            FirstBuy6RMBGem();
        }
    }

    /// <summary>
    /// Gems are the only chip type handled here; every other type goes to
    /// GameRunningData.AcceptReward unchanged.
    /// </summary>
    public void AcceptPurchaseItem(KeyValuePair<ChipType, int> _pair)
    {
        if (_pair.Key == ChipType.Gem)
        {
            // Doubles only when the first-gem flag is still set and a currency purchase has
            // already set purchaseSuccess. Example: a first Item9 purchase adds 40 gems instead of
            // 20. Gems inside bundles pass through the same check.
            if (Singleton<PowerupLogic>.Instance.IsFirstBuyGem && purchaseSuccess)
            {
                GameRunningData.m_pIns.UpdateGem(_pair.Value * 2);
            }
            else
            {
                GameRunningData.m_pIns.UpdateGem(_pair.Value);
            }
        }
        else
        {
            GameRunningData.m_pIns.AcceptReward(_pair);
        }
    }

    public void FirstBuy6RMBGem()
    {
		// Returns early once the BHSon third suit is unlocked, so this can be called repeatedly
		// without changing anything.
		if (Singleton<SuitManager>.Instance.SuitIsUnlock(HeroType.BHSon, CLOTH_INDEX_TYPE.THIRD))
        {
            return;
        }

        // The bought flag is set before the unlock; the UI refresh below only happens if the
        // character panel is currently previewing BHSon.
        Singleton<GameRunningInfo>.Instance.Is6RMBGemBought = true;
        Singleton<SuitManager>.Instance.UnlockOneSuit(HeroType.BHSon, CLOTH_INDEX_TYPE.THIRD, false);
        if (UILogic.m_pIns.CurPanelName == PANEL_NAME.CHARACTER_PANEL && CharacterPanelLogic.m_pIns.PreSeeRoleType == HeroType.BHSon)
        {
            // Dressing the suit, updating the buttons and the preview model keeps the open panel
            // in line with the new unlock.
            SuitPreviewLogic.m_pIns.DressThisSuit(HeroType.BHSon, CLOTH_INDEX_TYPE.THIRD);
            SuitPreviewLogic.m_pIns.UpdateSuitButton();
            CharacterManager.m_pIns.UpdatePreviewSee();
            CharacterPanelLogic.m_pIns.ShowCouldUpdateNumber();
        }
    }

    public void AcceptPurchaseItem(IDictionary<ChipType, int> _map)
    {
        // Each pair goes through the single-pair overload, so gem entries in bundles also get the
        // first-purchase doubling rule.
        foreach (KeyValuePair<ChipType, int> _pair in _map)
        {
            AcceptPurchaseItem(_pair);
        }
    }

    public void Invoke_BuyIronMan(Action _callBack = null, Action _callBack4Pop = null)
    {
        // In debug mode the callbacks are not used; the store path passes both of them to the
        // Item12 branch.
        if (debugMode)
        {
            SuccessBuyIronMan();
            SoundController.m_pIns.PlaySoundByName("GetProp", false);
        }
        else
            callPluginPurchase(PayType.Item12, _callBack, _callBack4Pop);
    }

    public void SuccessBuyIronMan()
    {
        // Same grant as the store branch for Item12, without setting any callbacks.
        AcceptPurchaseItem(PayType.Item12);
        CharacterPanelLogic.m_pIns.BuyIconFaceSuccess();
    }

    public void Invoke_BuyDisIronMan()
    {
    }

    public void Invoke_BuyDisMonth()
    {
    }

    public void Invoke_BuyAllHeroPackage(Action _callBack = null, Action _callBack4Pop = null)
    {
        // Has no debug branch, so this always goes to the store; the callbacks are used in the
        // Item21 branch.
        callPluginPurchase(PayType.Item21, _callBack, _callBack4Pop);
    }

    public void Invoke_BuyPreferencePackage()
    {
        // Always goes to the store; Item30 has no debug shortcut.
        callPluginPurchase(PayType.Item30);
    }

    public void Invoke_BuyRevive()
    {
        SoundController.m_pIns.PlaySoundByName("Button", false);

        // Checks the cases in priority order: tutorial revive, the day's first free revive, VIP
        // revive, rewarded video, and otherwise the no-revive return. Any exception is logged and
        // swallowed.
        try
        {

            //新手教程或者Entrance中主动开始的复活
            if (Singleton<TutorialControl>.Instance.IsTutorialEnable || GameUIController.m_pIns.IsTutorialRevive)
            {
                // The tutorial flag is cleared after use, so only the revive it was set for is
                // free.
                MainPanelLogic.m_pIns.Invoke_ResurrectYesGoOn();
                GameUIController.m_pIns.IsTutorialRevive = false;
            }
            else
            {
                // The first revive each day is free and shows no dialog; setting the value to 1
                // makes the next revive fall through to the later cases.
                if (GamePlayerPrefsData.Instance.TodayfreeResurrect < 1)
                {
                    //修改逻辑  第一次免费复活不在弹框
                    GamePlayerPrefsData.Instance.SetTodayfreeResurrectValue(1);
                    MainPanelLogic.m_pIns.Invoke_ResurrectYesGoOn();
                }
                else
                {
                    if (MainPanelLogic.m_pIns.b_mIsVipRelive)//vip复活
                    {
                        MainPanelLogic.m_pIns.Invoke_ResurrectYesGoOn();
                        // The VIP revive flag is single use and is cleared right after the revive.
                        MainPanelLogic.m_pIns.b_mIsVipRelive = false;
                    }
                    else
                    {
                        if (Singleton<ADStrategy>.Instance.isVideoRevive())
                        {

                            Debug.LogError("video:" + GamePlayerPrefsData.Instance.VideoReviveTimes);
                            // The resurrection is not done here; only the ad is requested.
                            PGIAPManager.sharedInstance.DistributeIncentiveVideoAdv(4);
                        }
                        else
                        {
                            // When no free, VIP or video revive is available, the run ends without
                            // resurrection.
                            MainPanelLogic.m_pIns.Invoke_ResurrectNoReturn();
                        }
                    }
                }
            }
        }
        catch (System.Exception e)
        {
            Debug.LogError("---------Revive Exception!!!=="+e?.Message);
        }
    }

    /// <summary>
    /// The flag is only logged; any call resumes the run through Invoke_ResurrectYesGoOn.
    /// </summary>
    public void VideoReviveCallBack(string flag) {
        Debug.LogError("video--:" + GamePlayerPrefsData.Instance.VideoReviveTimes+",flag:"+flag);
        MainPanelLogic.m_pIns.Invoke_ResurrectYesGoOn();
    }

    public void Invoke_BuySuperRevive()
    {
        // Super revive is blocked during the tutorial, before even the click sound plays.
        if (Singleton<TutorialControl>.Instance.IsTutorialEnable)
        {
            return;
        }

        SoundController.m_pIns.PlaySoundByName("Button", false);
        if (debugMode)
        {
            MainPanelLogic.m_pIns.Invoke_ResurrectYesSuper();
        }
        else
            callPluginPurchase(PayType.Item14);
    }

    public void Invoke_UpgradeAllByOneClick()
    {
        // Debug mode applies the upgrade directly; otherwise the Item15 branch of the store lambda
        // does it.
        if (debugMode)
        {
            GameRunningData.m_pIns.UpgradeAllByOneClickSuccess();
        }
        else
            callPluginPurchase(PayType.Item15);
    }

    private void PlayVideoFail()
    {
        Debug.LogError("PlayVideoFail!");
    }

    public void Invoke_BuyPandaPackage()
    {
        // Delegates to the character unlock window: it opens for HeroType.Panada, starts that
        // window's own IAP purchase, then closes the package popup.
        UnLockCharacterWin.m_pInstance.OnEnter(HeroType.Panada);
        UnLockCharacterWin.m_pInstance.Invoke_IAPBuy();
        PopPackageLogic.m_pIns.ClosePandaPackage();
    }

    /// <summary>
    /// Unlocks BHMother: records the grant, marks the hero active, logs unlock and purchase, shows
    /// the tip, stores "GoddesPackageHasBuy", then makes BHMother the previewed and selected role.
    /// </summary>
    public void BuyGoddesPackageSuccess()
    {
        AcceptPurchaseItem(PayType.Item42);
        PopPackageLogic.m_pIns.CloseGoddesPackage();
        GameRunningData.m_pIns.LoadedHeroInfoMap[HeroType.BHMother].RoleRunningInfoObj.ChangeState(HERO_STATE.ACTIVE);
        Singleton<CollectManager>.Instance.RoleUnlockSuccess(SuitCharacterPanel.m_pInstance.RoleNameMap[HeroType.BHMother]);
        Singleton<CollectManager>.Instance.RoleBuySuccess(SuitCharacterPanel.m_pInstance.RoleNameMap[HeroType.BHMother]);
        PopPackageLogic.m_pIns.unlockSuccessTipObj.HandRoleSucesss(HeroType.BHMother, RolePropertyManager.m_pIns.GetRoleName(HeroType.BHMother), true);
        SoundController.m_pIns.PlaySoundByName("LevelUp", false);
        LocalInfoLogic.m_pIns.SetInt("GoddesPackageHasBuy", 1);
        GameRunningData.m_pIns.ActiveHero(HeroType.BHMother);
        // The model is switched and the preview suit dressed only when another hero was being
        // previewed, which avoids reloading the same model.
        if (CharacterPanelLogic.m_pIns.PreSeeRoleType != HeroType.BHMother)
        {
            CharacterPanelLogic.m_pIns.PreSeeRoleType = HeroType.BHMother;
            GameRunningData.m_pIns.ActiveHero(HeroType.BHMother);
            CharacterManager.m_pIns.ShowCurHeroModel(HeroType.BHMother);
            SuitPreviewLogic.m_pIns.DressThisSuit(HeroType.BHMother, Singleton<SuitManager>.Instance.PreviewSuit(HeroType.BHMother));
        }
        CharacterPanelLogic.m_pIns.ShowCouldUpdateNumber();
        CharacterPanelLogic.m_pIns.ShowUnlockPanel(HeroType.BHMother);
        SoundController.m_pIns.PlaySoundByName("ChangeRoles", false);
        SuitCharacterPanel.m_pInstance.SwitchRole(HeroType.BHMother);
        CharacterPanelLogic.m_pIns.SetNextLastBtn();
        CharacterPanelLogic.m_pIns.UpdateNewPackage();
        // The powerups panel is refreshed only when it is the current panel.
        if (UILogic.m_pIns.CurPanelName == PANEL_NAME.POWERUPS_PANEL)
        {
            PowerupsPanelLogic.m_pIns.UpdatePackageShow();
        }
    }

    public void Invoke_BuyGoddesPackage(Action _callBack = null, Action _callBack4Pop = null)
    {
        // Debug mode runs the grant directly and plays "GetProp"; the store path ends in the
        // Item42 branch.
        if (debugMode)
        {
            BuyGoddesPackageSuccess();
            SoundController.m_pIns.PlaySoundByName("GetProp", false);
        }
        else
        {
            callPluginPurchase(PayType.Item42, _callBack, _callBack4Pop);
        }
    }

    /// <summary>
    /// Same unlock sequence as BuyGoddesPackageSuccess, applied to BHFather, including the same
    /// LocalInfoLogic key.
    /// </summary>
    public void BuyMrRightPackageSuccess()
    {
        AcceptPurchaseItem(PayType.Item41);
        PopPackageLogic.m_pIns.CloseMrRightPackage();
        GameRunningData.m_pIns.LoadedHeroInfoMap[HeroType.BHFather].RoleRunningInfoObj.ChangeState(HERO_STATE.ACTIVE);
        Singleton<CollectManager>.Instance.RoleUnlockSuccess(SuitCharacterPanel.m_pInstance.RoleNameMap[HeroType.BHFather]);
        Singleton<CollectManager>.Instance.RoleBuySuccess(SuitCharacterPanel.m_pInstance.RoleNameMap[HeroType.BHFather]);
        PopPackageLogic.m_pIns.unlockSuccessTipObj.HandRoleSucesss(HeroType.BHFather, RolePropertyManager.m_pIns.GetRoleName(HeroType.BHFather), true);
        SoundController.m_pIns.PlaySoundByName("LevelUp", false);
        LocalInfoLogic.m_pIns.SetInt("GoddesPackageHasBuy", 1);
        GameRunningData.m_pIns.ActiveHero(HeroType.BHFather);
        if (CharacterPanelLogic.m_pIns.PreSeeRoleType != HeroType.BHFather)
        {
            CharacterPanelLogic.m_pIns.PreSeeRoleType = HeroType.BHFather;
            GameRunningData.m_pIns.ActiveHero(HeroType.BHFather);
            CharacterManager.m_pIns.ShowCurHeroModel(HeroType.BHFather);
            SuitPreviewLogic.m_pIns.DressThisSuit(HeroType.BHFather, Singleton<SuitManager>.Instance.PreviewSuit(HeroType.BHFather));
        }
        CharacterPanelLogic.m_pIns.ShowCouldUpdateNumber();
        CharacterPanelLogic.m_pIns.ShowUnlockPanel(HeroType.BHFather);
        SoundController.m_pIns.PlaySoundByName("ChangeRoles", false);
        SuitCharacterPanel.m_pInstance.SwitchRole(HeroType.BHFather);
        CharacterPanelLogic.m_pIns.SetNextLastBtn();
        CharacterPanelLogic.m_pIns.UpdateNewPackage();
        if (UILogic.m_pIns.CurPanelName == PANEL_NAME.POWERUPS_PANEL)
        {
            PowerupsPanelLogic.m_pIns.UpdatePackageShow();
        }
    }

    public void Invoke_BuyMrRightPackage(Action _callBack = null, Action _callBack4Pop = null)
    {
        // Debug mode grants at once; the store path ends in the Item41 branch.
        if (debugMode)
        {
            BuyMrRightPackageSuccess();
            SoundController.m_pIns.PlaySoundByName("GetProp", false);
        }
        else
        {
            callPluginPurchase(PayType.Item41, _callBack, _callBack4Pop);
        }
    }

    public void Invoke_BuySummerPackage(Action _callBack = null, Action _callBack4Pop = null)
    {
        // Debug mode skips the store and passes the callback straight to the grant handler.
        if (debugMode)
        {
            BuySummerPackageSuccess(_callBack);
        }
        else
            callPluginPurchase(PayType.Item40, _callBack, _callBack4Pop);
    }

    public void BuySummerPackageSuccess(Action _callBack = null)
    {
        AcceptPurchaseItem(PayType.Item40);
        // The bought state is stored both in LocalInfoLogic and on SummerTimeLimit, then the
        // summer package display on the character panel is turned off.
        LocalInfoLogic.m_pIns.SetInt("SummerPackageHasBuy", 1);
        SummerTimeLimit.m_pIns.SummerPackageHasBuy = true;
        SoundController.m_pIns.PlaySoundByName("GetProp", false);
        CharacterPanelLogic.m_pIns.UpdateSummerPackageShow(false);
        if (_callBack != null)
        {
            // The optional callback runs last, after the sound and the UI update.
            _callBack();
        }
    }
}
