/*
 * Defines a serializable product with an id, a Unity purchasing product type and an optional map
 * of store-specific ids, built through two static factories.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Purchasing;

namespace SDK_IAP
{
    /// <summary>商品定義</summary>
    [Serializable]
    [OPS.Obfuscator.Attribute.DoNotObfuscateClass]
    public class ProductDefine
    {
        public string id;
        public ProductType type;
        /// <summary>
        /// Left null by Simple; only WithStoreIds assigns it, keeping the caller's dictionary
        /// reference.
        /// </summary>
        public Dictionary<string, string> storeSpecificIds;

        public static ProductDefine Simple(string id, ProductType type) => new ProductDefine { id = id, type = type };

        public static ProductDefine WithStoreIds(string id, ProductType type, Dictionary<string, string> storeSpecificIds) => new ProductDefine { id = id, type = type, storeSpecificIds = storeSpecificIds };
    }
}
