using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Purchasing;

using OPS.Obfuscator.Attribute; // Make compatible with OPS obfuscator attribute

namespace SDK_IAP
{
    /// <summary>
    /// SDK IAP Manager - Static API entry point
    /// Wraps StoreManager singleton for easy programmatic access
    /// </summary>
    [DoNotObfuscateClass]
    public static class IAPManager
    {
        /// <summary>
        /// Singleton service instance (do not use directly outside this class)
        /// </summary>
        private static readonly StoreManager s_Service = new StoreManager();

        #region Properties
        
        /// <summary>
        /// Event triggered when IAP system initialization is complete
        /// </summary>
        public static event Action<bool> OnInitialized
        {
            add => StoreManager.OnInitializationChanged += value;
            remove => StoreManager.OnInitializationChanged -= value;
        }
        
        /// <summary>
        /// Event triggered when a product has been delivered
        /// </summary>
        public static event Action<string> OnDeliver
        {
            add => StoreManager.OnPurchaseRecorded += value;
            remove => StoreManager.OnPurchaseRecorded -= value;
        }
        
        #endregion
        
        #region Static Methods

        public static void Init(List<ProductDefine> products,
                                Action<bool> callback = null,
                                bool enableLog = true)
        {
            IapLogger.LogEnabled = enableLog; // toggle logging
            s_Service.InitializeStoreAsync(products, callback);
        }

        /// <summary>
        /// Check if service is initialized
        /// </summary>
        public static bool IsInitialized() => s_Service.IsStoreReady();
        
        /// <summary>
        /// Execute purchase request
        /// Best practice: Only trust receipt status for entitlement checks (use CheckEntitlement)
        /// </summary>
        /// <param name="productId">Product ID to purchase</param>
        /// <param name="callback">Callback from purchase result</param>
        public static void Buy(string productId, Action<PurchaseResult> callback)
        {
            s_Service.BeginPurchase(productId, callback);
        }

        public static void SetLogEnabled(bool enabled) => IapLogger.LogEnabled = enabled;

        /// <summary>
        /// Restore purchases
        /// </summary>
        /// <param name="callback">Callback from restore result</param>
        public static void Restore(Action<RestoreResult> callback)
        {
            s_Service.RestoreTransactions(callback);
        }
        
        /// <summary>
        /// Check a product's entitlement status
        /// </summary>
        public static void CheckEntitlement(string productId, Action<EntitlementStatus> callback)
        {
            s_Service.CheckEntitlementStatusAlt4(productId, callback);
        }

        public static SubscriptionInfoLite GetSubscriptionInfo(string productId)
        {
            return s_Service.GetSubscription(productId);
        }

        /// <summary>
        /// Get list of all products
        /// </summary>
        public static List<Product> GetProducts()
        {
            return s_Service.GetAvailableProducts();
        }

        /// <summary>
        /// Check if Restore button should be shown
        /// Only needed on iOS
        /// </summary>
        public static bool NeedShowRestoreButton()
        {
#if UNITY_ANDROID || UNITY_WEBGL || UNITY_EDITOR
            return false; 
#else
            return true; 
#endif
        }
        
        /// <summary>
        /// Dispose system and release resources
        /// </summary>
        public static void Dispose()
        {
            s_Service.ResetStore();
        }
        
        #endregion

    }
}
