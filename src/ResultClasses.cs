/*
 * Holds plain result types for purchase, restore and subscription queries. PurchaseResult is built
 * through its Success or Fail factories, which set either the product and transaction ids or the
 * error text.
 */
using System;
using System.Collections.Generic;

namespace SDK_IAP
{
    /// <summary>구매 결과</summary>
    [OPS.Obfuscator.Attribute.DoNotObfuscateClass]
    public class PurchaseResult
    {
        public bool success;
        public string productId;
        public string transactionId;
        public string error;

        public static PurchaseResult Success(string productId, string tid) => new PurchaseResult { success = true, productId = productId, transactionId = tid };
        /// <summary>
        /// Fail leaves productId and transactionId null, so only error carries information.
        /// </summary>
        public static PurchaseResult Fail(string error) => new PurchaseResult { success = false, error = error };
    }

    /// <summary>복원 결과</summary>
    [OPS.Obfuscator.Attribute.DoNotObfuscateClass]
    public class RestoreResult
    {
        public bool success;
        public List<string> restoredProductIds = new List<string>();
        public string error;

        /// <summary>
        /// With a null list the lifted comparison null &gt; 0 is false rather than throwing, and an
        /// empty list also gives false.
        /// </summary>
        public bool HasRestoredItems() => restoredProductIds?.Count > 0;
    }

    /// <summary>구독 정보 (Lite)</summary>
    [OPS.Obfuscator.Attribute.DoNotObfuscateClass]
    public class SubscriptionInfoLite
    {
        public string productId;
        public bool isSubscribed;
        public bool isExpired;
        public DateTime expireDate;
        public bool isAutoRenewing;
    }
}
