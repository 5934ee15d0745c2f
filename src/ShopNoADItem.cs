/*
 * A shop item that keeps all of ShopItemGUI's behaviour unchanged.
 */
using UnityEngine;

using UnityEngine.UI;

public class ShopNoADItem : ShopItemGUI
{
}
