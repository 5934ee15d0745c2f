/*
 * Runs the shop panel. Each time the panel becomes visible, it binds every ShopItemGUI to the
 * settings' ShopItems entry at the same index and shows the coin balance. Restoring purchases
 * marks the game ad-free, saves, and rebuilds the panel when the restored product is the no-ads
 * one.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Purchasing;

using UnityEngine.UI;


public partial class ShopGUI : BaseGUI<ShopGUI>, IPanelBecameVisible
{
    [HierarchyResolve(FilterType = HierarchyFilterTypeEnum.Name, Pattern = "ShopItem")]
    public List<ShopItemGUI> ShopItemGUIs;
    [HierarchyResolve]
    public Text Balance;


    public void Repaint()
    {
        Balance.text = StrikerData.Instance.SerializedCoins.ToStringFast();
    }

    public void PanelBecameVisible()
    {
        base.RalroRoAwake();
        // Items are paired by index, so ShopItems needs at least as many entries as ShopItemGUIs.
        for (int i = 0; i < ShopItemGUIs.Count; i++)
        {
            ShopItemGUIs[i].Setup(ScriptableObjectBase<StrikerSettings>.Instance.ShopItems[i]);
        }
        Repaint();
    }

    public void OnRestoreButton()
    {
        IAPStoreProxy.RestorePurchases((t) =>
        {

            // Only the no-ads product is acted on; other restored products are ignored.
            if (t.purchasedProduct.definition.id == "com.RalroRo.SRT.noad")
            {
                StrikerData.Instance.AdFree = true;
                StrikerData.Save();
                PanelBecameVisible();
            }
        });
    }
}
