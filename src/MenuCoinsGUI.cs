/*
 * Keeps a coin label in step with StrikerData while it is enabled. It subscribes on enable, paints
 * the current count immediately, and unsubscribes on disable.
 */
using System;
using UnityEngine;

using UnityEngine.UI;

public class MenuCoinsGUI : MonoBehaviour
{
    public Text CoinsText;

    public void OnEnable()
    {
        StrikerData.Instance.OnCoinsChanged += OnCoinsChanged;
        OnCoinsChanged(StrikerData.Instance.Coins);
    }

    public void OnDisable()
    {
        StrikerData.Instance.OnCoinsChanged -= OnCoinsChanged;
    }

    private void OnCoinsChanged(Int32 count)
    {
        CoinsText.text = count.ToCoinFormattedString();
    }
}
