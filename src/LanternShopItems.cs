using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// A cloth of the lantern shop's clothes tab: the index-th cloth row, exchanged for its lanterns.
/// </summary>
public class SuitItemInLanternShop : MonoBehaviour
{
    public UISprite Icon;
    public UILabel NeedLanternLab;

    private LanternShopPanelLogic shopPanel;
    private LanternShop shopItem;

    public void InitSuitShow(LanternShopPanelLogic _shopPanel, LanternLogic _lanternLogic, int _index)
    {
        shopPanel = _shopPanel;
        shopItem = LanternShopInfo.Instance.GetLanternShopClothLst()[_index];
        shopPanel.SetAtlas(ref Icon, shopItem.GiftContent1);
        Icon.spriteName = shopItem.GiftContent1.ToString();
        NeedLanternLab.SetText(shopItem.NeedLantern);
    }

    /// <summary>
    /// With enough lanterns the suit is unlocked, shown, and taken off the tab; else the fail tip.
    /// </summary>
    public void Invoke_Exchange()
    {
        if (!LanternShopInfo.Instance.Exchange(shopItem))
        {
            shopPanel.ShowExPanel();
            return;
        }
        shopPanel.RefreshLanternNum();
        shopPanel.Bind(new Dictionary<ChipType, int> { { shopItem.GiftContent1, shopItem.GiftNum1 } });
        shopPanel.ClothesExchangeStateInit();
    }
}

/// <summary>
/// A spring-festival gift of the gift tab: the index-th gift row. A gift listed in
/// LanternLogic.ExOneTimesGift is exchanged once, saved as "Gifts&lt;index + 1&gt;".
/// </summary>
public class GiftInLanternShop : MonoBehaviour
{
    public UISprite Icon;
    public UILabel NumLab;
    public UILabel NeedLanternLab;

    private LanternShopPanelLogic shopPanel;
    private LanternShop shopItem;
    private int index;

    public void InitGiftShow(LanternShopPanelLogic _shopPanel, int _index)
    {
        shopPanel = _shopPanel;
        index = _index;
        shopItem = LanternShopInfo.Instance.GetLanternShopGiftLst()[_index];
        Icon.spriteName = shopItem.GiftContent1.ToString();
        NumLab.SetText("x" + shopItem.GiftNum1);
        NeedLanternLab.SetText(shopItem.NeedLantern);
    }

    public void Invoke_Exchange()
    {
        if (!LanternShopInfo.Instance.Exchange(shopItem))
        {
            shopPanel.ShowExPanel();
            return;
        }
        if (Singleton<LanternLogic>.Instance.ExOneTimesGift.Contains(index))
        {
            LocalInfoLogic.m_pIns.SetInt("Gifts" + (index + 1), 1);
        }
        shopPanel.RefreshLanternNum();
        shopPanel.Bind(new Dictionary<ChipType, int> { { shopItem.GiftContent1, shopItem.GiftNum1 } });
        shopPanel.GiftsExchangeStateInit();
    }
}

/// <summary>
/// A real thing of the entity tab. Its exchange is ordered from the server, which sends it by
/// mail; the lanterns are spent once the order is taken.
/// </summary>
public class EntityInLanternShop : MonoBehaviour
{
    public UILabel NameLab;
    public UILabel NeedLanternLab;

    private LanternShopPanelLogic shopPanel;
    private EntityDetailData data;

    public void InitShow(LanternShopPanelLogic _shopPanel, EntityDetailData _data)
    {
        shopPanel = _shopPanel;
        data = _data;
        NameLab.SetText(data.Name);
        NeedLanternLab.SetText(data.NeedLantern);
        gameObject.SetActive(true);
    }

    public void Invoke_Exchange()
    {
        if (GameRunningData.m_pIns.CollectionManager.PersistantCollectionMap[StudyItemType.LANTERN].ItemCount < data.NeedLantern)
        {
            shopPanel.ShowExPanel();
            return;
        }
        Singleton<ServerLogic>.Instance.ExchangeEntity(data.ID, (_reply) =>
        {
            LanternShopInfo.Instance.UseLantern(data.NeedLantern);
            shopPanel.RefreshLanternNum();
            shopPanel.ShowExchangeEntitySuccessTip(ChipType.Entity);
        }, (_err) => PopPackageLogic.m_pIns.ShowRequestFail("网络请求失败，请稍后重试！"));
    }
}
