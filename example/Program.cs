/*
 * Registers both IAPManager events, initializes three products (one of them with per-store ids),
 * and then runs the list, buy, restore, entitlement and subscription calls in that order. The
 * store stub answers only when UnityIAPServices.DeliverQueuedAnswers() pumps it, so each
 * asynchronous call is followed by a pump. The final Buy runs after Dispose, and no pump follows
 * it.
 */
using System;
using System.Collections.Generic;
using SDK_IAP;
using UnityEngine.Purchasing;

// Plays the game's part: starts the SDK, then calls each IAPManager member and prints what comes back.
// UnityIAPServices.DeliverQueuedAnswers() stands for the game's frame loop, where the store's answers arrive.
IAPManager.OnInitialized += ok => Console.WriteLine($"> OnInitialized: {ok}");
IAPManager.OnDeliver += productId => Console.WriteLine($"> OnDeliver: {productId}");

IAPManager.Init(new List<ProductDefine>
{
    ProductDefine.Simple("coins", ProductType.Consumable),
    ProductDefine.WithStoreIds("noads", ProductType.NonConsumable,
        new Dictionary<string, string> { ["GooglePlay"] = "noads_gp", ["AppleAppStore"] = "noads_ios" }),
    ProductDefine.Simple("vip", ProductType.Subscription),
}, ok => Console.WriteLine($"> Init callback: {ok}"));
UnityIAPServices.DeliverQueuedAnswers();
Console.WriteLine($"> IsInitialized: {IAPManager.IsInitialized()}");

foreach (Product product in IAPManager.GetProducts())
{
    Console.WriteLine($"> Product: {product.definition.id} ({product.definition.type}), store id {product.definition.storeSpecificId}");
}

// The store stub answers every purchase unpaid unless its PaidPayload is set, and this program
// never sets it. So this buy reports failure, and the tests expect the error to be NotPaid.
IAPManager.Buy("coins", result => Console.WriteLine($"> Buy coins: success {result.success}, error {result.error}"));
UnityIAPServices.DeliverQueuedAnswers();

IAPManager.Restore(result => Console.WriteLine($"> Restore: success {result.success}, restored {result.restoredProductIds.Count}"));
UnityIAPServices.DeliverQueuedAnswers();

IAPManager.CheckEntitlement("noads", status => Console.WriteLine($"> CheckEntitlement noads: {status}"));
UnityIAPServices.DeliverQueuedAnswers();

SubscriptionInfoLite vip = IAPManager.GetSubscriptionInfo("vip");
Console.WriteLine($"> GetSubscriptionInfo vip: subscribed {vip.isSubscribed}, expired {vip.isExpired}");
Console.WriteLine($"> NeedShowRestoreButton: {IAPManager.NeedShowRestoreButton()}");

IAPManager.Dispose();
IAPManager.Buy("coins", result => Console.WriteLine($"> Buy after Dispose: success {result.success}, error {result.error}"));
