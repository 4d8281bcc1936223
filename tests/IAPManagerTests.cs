/*
 * Runs IAPManager end to end against the purchasing stub, with the store name set to GooglePlay.
 * Each test gets a fresh instance: its constructor hooks both IAPManager events into lists, and
 * its Dispose unhooks them, disposes the manager, clears the analytics hook and the paid payload,
 * then pumps the frame loop so no queued answer reaches the next test. The helpers start a call,
 * run one Frame and return what the callback captured, or null if it never fired. The stub keeps
 * confirmed orders for the whole process, and each test uses its own product ids.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using App.Text;
using SDK_IAP;
using UnityEngine;
using UnityEngine.Purchasing;
using Xunit;

namespace SDK_IAP.Tests
{
    public class IAPManagerTests : IDisposable
    {
        private static readonly ProductDefine Coins = ProductDefine.Simple("coins", ProductType.Consumable);

        private readonly List<bool> initialized = new List<bool>();
        private readonly List<string> delivered = new List<string>();

        public IAPManagerTests()
        {
            Environment.SetEnvironmentVariable("UNITY_IAP_STORE", "GooglePlay");
            IAPManager.OnInitialized += initialized.Add;
            IAPManager.OnDeliver += delivered.Add;
        }

        public void Dispose()
        {
            IAPManager.OnInitialized -= initialized.Add;
            IAPManager.OnDeliver -= delivered.Add;
            IAPManager.Dispose();
            Analytics.OnTrackEvent = null;
            StoreController.PaidPayload = null;
            Frame();
        }

        /// <summary>The game's frame loop, where the store's answers arrive.</summary>
        private static void Frame() => UnityIAPServices.DeliverQueuedAnswers();

        private static bool? Init(params ProductDefine[] products)
        {
            bool? result = null;
            IAPManager.Init(new List<ProductDefine>(products), ok => result = ok);
            // Init must not call back synchronously; the result stays null until the frame
            // delivers the fetch answer.
            Assert.Null(result);
            Frame();
            return result;
        }

        private static PurchaseResult Buy(string productId)
        {
            PurchaseResult result = null;
            IAPManager.Buy(productId, outcome => result = outcome);
            Frame();
            return result;
        }

        private static EntitlementStatus? Check(string productId)
        {
            EntitlementStatus? result = null;
            IAPManager.CheckEntitlement(productId, status => result = status);
            Frame();
            return result;
        }

        [Fact]
        public void InitFetchesTheProductsAndReportsReady()
        {
            var storeIds = new Dictionary<string, string> { ["GooglePlay"] = "noads_gp", ["AppleAppStore"] = "noads_ios" };
            // The constructor set the store to GooglePlay, so the noads product's store-specific
            // id is expected to be noads_gp rather than noads_ios.
            Assert.True(Init(Coins, ProductDefine.WithStoreIds("noads", ProductType.NonConsumable, storeIds)));
            Assert.Equal(new[] { true }, initialized);
            Assert.True(IAPManager.IsInitialized());
            List<Product> products = IAPManager.GetProducts();
            Assert.Equal(new[] { "coins", "noads" }, products.Select(product => product.definition.id));
            Assert.Equal("noads_gp", products[1].definition.storeSpecificId);

            bool? again = null;
            // A second Init on a manager that is already ready answers true at once, with no
            // Frame.
            IAPManager.Init(new List<ProductDefine> { Coins }, ok => again = ok);
            Assert.True(again);
        }

        [Fact]
        public void InitFailsOnAProductTheStoreCannotSell()
        {
            // The stub rejects a product with an empty id, so the whole Init fails and no product
            // is kept.
            Assert.False(Init(Coins, ProductDefine.Simple("", ProductType.Consumable)));
            Assert.Equal(new[] { false }, initialized);
            Assert.False(IAPManager.IsInitialized());
            Assert.Empty(IAPManager.GetProducts());
        }

        [Fact]
        public void UnpaidBuyFailsWithTheStoreReason()
        {
            var events = new List<string>();
            Analytics.OnTrackEvent = (id, args) => events.Add(id);
            Init(Coins);
            PurchaseResult result = Buy("coins");
            Assert.False(result.success);
            Assert.Equal("NotPaid", result.error);
            Assert.Empty(delivered);
            Assert.Contains(StringTable.GetString36(), events);
        }

        [Fact]
        public void PaidBuyDeliversOnceAndRecordsTheTransaction()
        {
            var events = new List<string>();
            Analytics.OnTrackEvent = (id, args) => events.Add(id);
            Init(Coins);
            // Any non-null payload makes the stub sell; "{}" carries no subscription fields.
            StoreController.PaidPayload = "{}";
            PurchaseResult result = Buy("coins");
            Assert.True(result.success);
            Assert.Equal("coins", result.productId);
            Assert.Equal(new[] { "coins" }, delivered);
            Assert.True(PurchaseKeyStore.ContainsKeyJ(result.transactionId));
            Assert.Contains(StringTable.GetString32(), events);
        }

        [Fact]
        public void BuyBeforeInitAndAfterDisposeFails()
        {
            PurchaseResult before = null;
            IAPManager.Buy("coins", outcome => before = outcome);
            // Before Init, Buy answers at once with error 226, without any frame.
            Assert.False(before.success);
            Assert.Equal(StringTable.GetString226(), before.error);

            Init(Coins);
            IAPManager.Dispose();
            Assert.False(IAPManager.IsInitialized());
            Assert.False(Buy("coins").success);
        }

        [Fact]
        public void PaidSubscriptionReportsItsExpiry()
        {
            Init(ProductDefine.Simple("vip", ProductType.Subscription));
            Assert.False(IAPManager.GetSubscriptionInfo("vip").isSubscribed);

            long expiry = DateTimeOffset.UtcNow.AddDays(30).ToUnixTimeMilliseconds();
            // The payload holds field 150 with an expiry 30 days ahead, and GetSubscriptionInfo
            // must return that same instant as a UTC DateTime.
            StoreController.PaidPayload = "{" + ReceiptParserTests.Field(StringTable.GetString150(), expiry) + "}";
            Assert.True(Buy("vip").success);

            SubscriptionInfoLite info = IAPManager.GetSubscriptionInfo("vip");
            Assert.True(info.isSubscribed);
            Assert.Equal(DateTimeOffset.FromUnixTimeMilliseconds(expiry).UtcDateTime, info.expireDate);
        }

        [Fact]
        public void RestoreDeliversAConfirmedNonConsumableOnce()
        {
            RestoreResult early = null;
            IAPManager.Restore(outcome => early = outcome);
            Assert.False(early.success);

            Init(ProductDefine.Simple("sword", ProductType.NonConsumable));
            StoreController.PaidPayload = "{}";
            Buy("sword");
            // As on a new device: the transactions already delivered are not known here.
            PlayerPrefs.SetString(StringTable.GetString98(), "");
            // After the reload, PurchaseKeyStore reads the emptied key, so the sword's transaction
            // counts as not yet delivered.
            PurchaseKeyStoreTests.Reload();

            RestoreResult restored = null;
            IAPManager.Restore(outcome => restored = outcome);
            // Restore waits for the store's purchases answer, so nothing is reported before the
            // frame.
            Assert.Null(restored);
            Frame();
            // This second restore must accept a null callback. It finds the sword's transaction
            // already recorded by the first restore and delivers nothing, so the count stays at
            // two: one from Buy and one from the first Restore.
            IAPManager.Restore(null);
            Frame();

            Assert.True(restored.success);
            Assert.Equal(2, delivered.Count(id => id == "sword"));
        }

        [Fact]
        public void EntitlementFollowsThePayment()
        {
            EntitlementStatus? early = null;
            IAPManager.CheckEntitlement("shield", status => early = status);
            Assert.Equal(EntitlementStatus.Unknown, early);

            Init(ProductDefine.Simple("shield", ProductType.NonConsumable), ProductDefine.Simple("helmet", ProductType.NonConsumable));
            Assert.Equal(EntitlementStatus.NotEntitled, Check("shield"));
            // A product missing from the catalog gives Unknown rather than NotEntitled.
            Assert.Equal(EntitlementStatus.Unknown, Check("missing"));

            StoreController.PaidPayload = "{}";
            Buy("shield");
            EntitlementStatus? helmet = null;
            // The helmet check gets no frame of its own; its queued answer arrives in the pump
            // that Check("shield") runs.
            IAPManager.CheckEntitlement("helmet", status => helmet = status);
            Assert.Equal(EntitlementStatus.Entitled, Check("shield"));
            Assert.Equal(EntitlementStatus.NotEntitled, helmet);
        }

        [Fact]
        public void SetLogEnabledSilencesTheLog()
        {
            TextWriter stdout = Console.Out;
            var output = new StringWriter();
            Console.SetOut(output);
            try
            {
                IAPManager.Init(new List<ProductDefine> { Coins });
                IAPManager.SetLogEnabled(false);
                Frame();
                // The output stays empty, so Init writes nothing before logging is turned off, and
                // the fetch answer delivered afterwards writes nothing either.
                Assert.Equal("", output.ToString());

                IAPManager.SetLogEnabled(true);
                IAPManager.Restore(null);
                // With logging back on, Restore writes getter 227 at once, before any frame runs.
                Assert.Contains(StringTable.GetString227(), output.ToString());
            }
            finally
            {
                Console.SetOut(stdout);
            }
        }
    }
}
