/*
 * Checks the service proxies. The store reports an unpaid purchase as a failure with no receipt,
 * and a paid one as a success carrying its product. Sign-in logs the user and lets scores be
 * reported. A duplicate Combre component leaves the first as the instance, and the native alert
 * logs its static Java call with quoted arguments.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Purchasing;
using Xunit;

public class ServicesTests : GameTest
{
    private const string NoAd = "com.RalroRo.SRT.noad";

    /// <summary>
    /// One frame passes after the plugin starts and before any purchase is made.
    /// </summary>
    private static void StartStore()
    {
        IAPStoreProxy.InitializePlugin();
        Frames(1);
    }

    [Fact]
    public void UnpaidPurchaseRunsTheFailureCallback()
    {
        StartStore();

        bool failed = false, succeeded = false;
        // No payment is queued, so only the failure callback runs and the product ends up without
        // a receipt.
        IAPStoreProxy.Purchase(NoAd, e => succeeded = true, () => failed = true);

        Assert.True(failed);
        Assert.False(succeeded);
        Assert.False(IAPStoreProxy.GetProduct(NoAd).hasReceipt);
    }

    [Fact]
    public void PaidPurchaseReachesTheSuccessCallbackWithItsProduct()
    {
        StartStore();
        string bought = null;
        // PayNextPurchase lets the next purchase succeed, and the success callback records the id
        // of the purchased product.
        UnityPurchasing.PayNextPurchase();
        IAPStoreProxy.Purchase(NoAd, e => bought = e.purchasedProduct.definition.id, () => bought = "failed");

        Assert.Equal(NoAd, bought);
    }

    [Fact]
    public void SignInAtStartLogsTheUserAndReportsScores()
    {
        List<string> log = new List<string>();
        Application.logMessageReceived += (message, stack, type) => log.Add(message);

        GameCenterProxy.InitializePlugin();
        GameCenterProxy.ReportScore(7, "matches");

        // The logged user name is the machine's Environment.UserName.
        Assert.Contains(log, m => m.StartsWith("Authentication successful! Username: " + Environment.UserName));
        Assert.True(GameCenterProxy.IsAuthenticated);
        Assert.Equal(7, Social.ReportedScores["matches"]);
    }

    [Fact]
    public void ADestroyedDuplicateLeavesTheCombreSingleton()
    {
        CommercialBreak.CombreSDK first = new GameObject("Combre").AddComponent<CommercialBreak.CombreSDK>();
        new GameObject("Combre copy").AddComponent<CommercialBreak.CombreSDK>();
        // A frame passes so both components start, and the first one created must still be the
        // instance.
        Frames(1);

        Assert.Same(first, CommercialBreak.CombreSDK.Instance);
    }

    [Fact]
    public void CombreAlertCallsTheJavaDialog()
    {
        List<string> log = new List<string>();
        Application.logMessageReceived += (message, stack, type) => log.Add(message);

        CombreNativePlugins.InitNativePlugin();
        CombreNativePlugins.AlertDialog("Combre Init", "Please Provide a key!!", false);

        // All three arguments appear quoted in the logged call, with the flag passed as the string
        // "false".
        Assert.Contains(log, m => m.Contains("CallStatic AlertDialog(\"Combre Init\", \"Please Provide a key!!\", \"false\")"));
    }
}
