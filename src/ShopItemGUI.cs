/*
 * Displays and buys one shop item. Setup fills the label, price, icon and reward text, and hides
 * the item when the store reports it as an owned non-consumable. Each frame, items priced by video
 * ad are dimmed and locked while no video is ready. OnButton shows a connecting popup, starts the
 * purchase, and on success refreshes the shop balance and this item, then shows a message suited
 * to the price type.
 */
using System;
using UnityEngine;
using UnityEngine.Purchasing;

using UnityEngine.UI;

public class ShopItemGUI : BaseBehaviour
{
    [HierarchyResolve]
    public UnityEngine.UI.Text Label;
    [HierarchyResolve]
    public UnityEngine.UI.Text Price;
    [HierarchyResolve]

    public RuntimeRawImage Content;
    [HierarchyResolve]
    public UnityEngine.UI.Text ContentText;

    public CanvasGroup cGroup;

    Item item;
    public override void EditorSetup()
    {
        base.EditorSetup();
    }

    public virtual void Setup(Item item)
    {
        var product = IAPStoreProxy.GetProduct(item.Price.RealPriceID);

        // Without a matching product the item keeps its current active state. Consumables stay
        // visible even when they have a receipt.
        if (product != null)
        {
            gameObject.SetActive(!product.hasReceipt || product.definition.type == ProductType.Consumable);
        }

        this.item = item;
        Label.text = item.Name.Value;
        Price.text = item.Price.TagFormattedPrice;
        Content.textureObj = item.Icon;
        ContentText.text = item.RewardString;
    }

    public void Update()
    {
        // Only video-ad items react here, and only when a CanvasGroup is assigned.
        if (item != null && cGroup && item.Price.PriceType == PriceType.VideoAD)
        {
            if (StrikerAds.IsVideoReadyToWatch)
            {
                cGroup.alpha = 1;
                cGroup.interactable = true;
            }
            else
            {
                cGroup.alpha = 0.5f;
                cGroup.interactable = false;
            }
        }
    }

    public void OnButton()
    {


        // The connecting popup's cancel action only shows a "cancelled" message.
        PopUpGUI.Show("Store",
            "Connecting...",
            null,
            new System.Action(() =>
            {
                PopUpGUI.Show("Store", "cancelled", null, new System.Action(() => { }), "Yes", "OK", false);
            }),
            "Yes", "Cancel", false);

        item.Purchase(() =>
        {
            RalroRoSingleton<ShopGUI>.Instance.Repaint();
            // Calling Setup again rechecks the receipt, so a bought non-consumable hides itself.
            Setup(item);
            if (item.Price.PriceType == PriceType.RealMoney)
                PopUpGUI.Show("Store", "Thank you for purchasing", null, new System.Action(() => { }), "Yes", "OK", false);
            else
                PopUpGUI.Hide();
        }, () =>
        {
            PopUpGUI.Show("Store", "Failed", null, new System.Action(() => { }), "Yes", "OK", false);

        });
    }
}
