/*
 * Declares the operations an in-app purchase backend offers: setting up with product definitions,
 * buying, restoring, listing products, checking entitlement and reading subscription details.
 * Setup, buying, restoring and entitlement checks report their results through callbacks, while
 * the other queries return directly.
 */
using System;
using System.Collections.Generic;
using OPS.Obfuscator.Attribute;
using UnityEngine.Purchasing;

namespace SDK_IAP
{
    [NotObfuscatedCause("Namespace: Because of the global Namespace obfuscation settings.")]
[NotObfuscatedCause("Namespace: Because of the global Namespace obfuscation settings.")]
    public interface IPurchaseStore
    {
        void Initialize(List<ProductDefine> products, Action<bool> onInitialized);
        bool IsInitialized();
        void PurchaseProduct(string productId, Action<PurchaseResult> onPurchased);
        void RestorePurchases(Action<RestoreResult> onRestored);
        List<Product> GetProducts();
        void CheckEntitlement(string productId, Action<EntitlementStatus> onChecked);
        SubscriptionInfoLite GetSubscriptionInfo(string productId);
    }
}
