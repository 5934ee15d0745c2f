/*
 * Turns a purchase dialog's OK or Cancel into a shared result handler, with all state held in
 * static fields. Each button hides the singleton's object, calls GameManager.Resume, then passes
 * true or false to OnPurchaseCallback. On true with buyWithCash unset, the handler deducts Price
 * from UserData coins and reports success to CurrentCallBack. With buyWithCash set, it clears the
 * flag and pauses the game instead. BuyCoin sets that flag, drops the callback and calls the
 * handler directly.
 */
using UnityEngine;
using UnityEngine.UI;

using RalroRo.Attributes;

[RalroRoSingleton(LoadFromPrefab = true)]
public class PurchaseManager : RalroRoSingleton<PurchaseManager>
{
    /// <summary>
    /// Chooses the branch taken in OnPurchaseCallback; BuyCoin sets it and a true result clears it.
    /// </summary>
    private static bool buyWithCash;
    private static int Price;
    public delegate void CallBackHandler(bool l);
    public static CallBackHandler CurrentCallBack;

    public static void Hide()
    {
        RalroRoSingleton<PurchaseManager>.Instance.SetActive(false);
        GameManager.Resume(float.NegativeInfinity);
    }

    private void OnButtonOK(string name)
    {
        Hide();
        OnPurchaseCallback(true);
    }

    private void OnButtonCancel(string name)
    {
        Hide();
        OnPurchaseCallback(false);
    }

    public static void BuyCoin()
    {
        buyWithCash = true;
        CurrentCallBack = null;
        OnPurchaseCallback(true);
    }

    public static void Buy(int price, CallBackHandler callback)
    {
        
    }

    private static void OnPurchaseCallback(bool l)
    {
        Debug.Log("OnPurchaseCallback");
        if (l)
        {
            if (!buyWithCash)
            {
                UserData.Instance.Coins -= Price;
                if (CurrentCallBack != null) { CurrentCallBack(true); }
            }
            else
            {
                buyWithCash = false;
                GameManager.Pause();
            }
        }
        else
        {
            if (CurrentCallBack != null) { CurrentCallBack(false); }
        }
    }

    static void OnSpoofSuccess()
    {

    }
    static void OnSpoofFailed()
    {

    }

    static void OnProcessCancel(bool l)
    {
    }

    static void OnCoinsBuySuccess(string id)
    {
    }

    static void OnCoinsBuyFailed(string id)
    {
    }

    static void OnCoinsBuyCancelled(string id)
    {
    }
}
