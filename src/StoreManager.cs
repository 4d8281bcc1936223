/*
 * Wraps the Unity IAP store controller behind callback-based methods for setup, purchases,
 * restores, entitlement checks and subscription lookups. Setup is a chain: InitializeStoreAsync
 * connects and fetches products, the products handler fetches purchases, and the first purchases
 * outcome marks the store initialized and fires the saved init callback. A purchase registers its
 * callback by product id, then the store answers through HandlePurchasePending or
 * HandlePurchaseFailed. ProcessPendingOrder records the transaction id in PurchaseKeyStore before
 * confirming, so an order seen twice is granted once. Restores reuse the purchases fetch, and the
 * many public variants forward to a few shared helpers.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using App.Text;
using Unity.Services.Core;
using UnityEngine.Purchasing;

namespace SDK_IAP
{
    public class StoreManager
    {
        /// <summary>
        /// Null before setup and again after UnregisterStoreEvents; every store handler in this
        /// class is attached to this instance.
        /// </summary>
        private StoreController storeController;
        /// <summary>
        /// Set to true only by the two purchases-fetch handlers, and back to false only by
        /// UnregisterStoreEvents. It gates purchasing, restoring, entitlement checks and product
        /// listing.
        /// </summary>
        private bool isInitialized;
        /// <summary>
        /// Separates a failed first product fetch, which fails setup, from a later partial failure,
        /// which only logs a warning.
        /// </summary>
        private bool productsFetched;
        /// <summary>
        /// Holds the caller's setup callback until the first connection or fetch outcome. Each
        /// handler clears it after invoking, so it fires at most once.
        /// </summary>
        private Action<bool> pendingInitCallback;
        /// <summary>
        /// A combined delegate. Every restore request made before the next purchases-fetch outcome
        /// is appended here, and CompleteRestore invokes all of them with that one result.
        /// </summary>
        private Action<RestoreResult> pendingRestoreCallback;

        /// <summary>
        /// One slot per product id. A second BeginPurchase for the same id replaces the earlier
        /// callback, and the replaced callback is never invoked.
        /// </summary>
        private readonly Dictionary<string, Action<PurchaseResult>> purchaseCallbacks =
            new Dictionary<string, Action<PurchaseResult>>();

        /// <summary>
        /// Filled by UpdateSubscription from parsed receipts and read by GetSubscription. The
        /// newest parse for a product id overwrites the older one.
        /// </summary>
        private readonly Dictionary<string, SubscriptionInfoLite> subscriptions = new Dictionary<string, SubscriptionInfoLite>();

        /// <summary>
        /// Static, so subscribers are shared by every StoreManager and stay attached after
        /// UnregisterStoreEvents.
        /// </summary>
        public static event Action<bool> OnInitializationChanged;
        /// <summary>
        /// Raised with the product id each time RecordPurchase runs, for both new purchases and
        /// restored ones.
        /// </summary>
        public static event Action<string> OnPurchaseRecorded;

        /// <summary>
        /// Starts setup without reporting success itself. Success arrives later through
        /// HandlePurchasesFetched or HandlePurchasesFetchFailed, and failure comes either from the
        /// catch block or from the disconnect and product-fetch-failure handlers.
        /// </summary>
        public async void InitializeStoreAsync(List<ProductDefine> productDefines, Action<bool> onCompleted)
        {
            // A second call after setup succeeded reports true at once and does not reconnect or
            // attach handlers a second time.
            if (isInitialized)
            {
                IapLogger.LogWarning(StringTable.GetString191());
                onCompleted?.Invoke(true);
                return;
            }

            // Clears leftovers from an earlier attempt so that a stale callback cannot fire for
            // this one.
            productsFetched = false;
            pendingInitCallback = null;

            try
            {
                // Unity Services must be running before the IAP controller can be obtained; it is
                // initialized only when it is not already.
                if (UnityServices.State != ServicesInitializationState.Initialized)
                {
                    await UnityServices.InitializeAsync();
                }

                // Handlers are attached before Connect and FetchProducts so that the events those
                // calls raise are not missed.
                storeController = UnityIAPServices.StoreController();
                storeController.OnStoreDisconnected += HandleStoreDisconnected;
                storeController.OnProductsFetched += HandleProductsFetched;
                storeController.OnProductsFetchFailed += HandleProductsFetchFailed;
                storeController.OnPurchasesFetched += HandlePurchasesFetched;
                storeController.OnPurchasesFetchFailed += HandlePurchasesFetchFailed;
                storeController.OnPurchasePending += HandlePurchasePending;
                storeController.OnPurchaseFailed += HandlePurchaseFailed;

                // A connection failure that throws lands in the catch block; a disconnect reported
                // as an event goes to HandleStoreDisconnected.
                await storeController.Connect();

                // BuildCatalog runs inside the try block, so a null productDefines list becomes an
                // init failure rather than an unhandled exception.
                var catalog = BuildCatalog(productDefines);
                List<ProductDefinition> products = catalog.GetProducts();
                storeController.FetchProducts(products);

                // 保存回调，等待商店连接成功后调用
                pendingInitCallback = onCompleted;
            }
            catch (Exception e)
            {
                // pendingInitCallback is still null here, because it is assigned only at the end
                // of the try block. The caller is therefore told false exactly once, directly, and
                // no handler repeats it.
                IapLogger.LogError(StringTable.GetString192() + e.Message + StringTable.GetString193() + e.StackTrace);
                onCompleted?.Invoke(false);
                OnInitializationChanged?.Invoke(false);
                Analytics.TrackIAPInit(false);
            }
        }

        /// <summary>
        /// Same behaviour as InitializeStoreAsync.
        /// </summary>
        public void InitializeStoreAsyncAlt(List<ProductDefine> productDefines, Action<bool> onCompleted)
        {
            InitializeStoreAsync(productDefines, onCompleted);
        }

        /// <summary>
        /// Detaches the same seven handlers that InitializeStoreAsync attached and clears the ready
        /// flags, so a later InitializeStoreAsync runs the full setup again. Purchase callbacks,
        /// pending callbacks and the subscription cache are left as they are.
        /// </summary>
        public void UnregisterStoreEvents()
        {
            if (storeController == null)
            {
                return;
            }

            storeController.OnStoreDisconnected -= HandleStoreDisconnected;
            storeController.OnProductsFetched -= HandleProductsFetched;
            storeController.OnProductsFetchFailed -= HandleProductsFetchFailed;
            storeController.OnPurchasesFetched -= HandlePurchasesFetched;
            storeController.OnPurchasesFetchFailed -= HandlePurchasesFetchFailed;
            storeController.OnPurchasePending -= HandlePurchasePending;
            storeController.OnPurchaseFailed -= HandlePurchaseFailed;
            storeController = null;
            isInitialized = false;
            productsFetched = false;
        }

        /// <summary>
        /// Only unregisters; the cached subscriptions and callbacks survive.
        /// </summary>
        public void ResetStore()
        {
            UnregisterStoreEvents();
        }

        /// <summary>
        /// Identical to ResetStore.
        /// </summary>
        public void DisposeStore()
        {
            UnregisterStoreEvents();
        }

        /// <summary>
        /// Turns each ProductDefine into a catalog entry. When storeSpecificIds has entries, each
        /// pair is added with its Value as the first argument and its Key as the second, so an
        /// entry {K: V} becomes storeIds.Add(V, K). A null or empty map adds the product under its
        /// own id only.
        /// </summary>
        private CatalogProvider BuildCatalog(List<ProductDefine> productDefines)
        {
            CatalogProvider catalog = new CatalogProvider();

            foreach (var define in productDefines)
            {
                if (define.storeSpecificIds != null && define.storeSpecificIds.Count > 0)
                {
                    StoreSpecificIds storeIds = new StoreSpecificIds();
                    foreach (var pair in define.storeSpecificIds)
                    {
                        storeIds.Add(pair.Value, pair.Key);
                    }

                    catalog.AddProduct(define.id, define.type, storeIds);
                }
                else
                {
                    catalog.AddProduct(define.id, define.type);
                }
            }

            return catalog;
        }

        /// <summary>
        /// Before setup completes, a disconnect fails setup and consumes the pending callback.
        /// After setup it is only logged.
        /// </summary>
        private void HandleStoreDisconnected(StoreConnectionFailureDescription failure)
        {
            IapLogger.LogError(StringTable.GetString285() + failure.message);
            if (!isInitialized)
            {
                pendingInitCallback?.Invoke(false);
                pendingInitCallback = null;
                OnInitializationChanged?.Invoke(false);
            }
        }

        /// <summary>
        /// The second step of the setup chain. It marks products as fetched, logs each product with
        /// its localized price, then asks for purchases. Setup is not complete until that purchases
        /// fetch answers.
        /// </summary>
        private void HandleProductsFetched(List<Product> products)
        {
            productsFetched = true;
            IapLogger.LogInfo(string.Format(StringTable.GetString269(), products.Count));

            foreach (var product in products)
            {
                IapLogger.LogInfo(string.Format(StringTable.GetString270(), product.definition.id, product.definition.type, product.metadata.localizedPriceString));
            }

            storeController.FetchPurchases();
        }

        /// <summary>
        /// Setup fails only when at least one product failed and no earlier fetch succeeded. Once
        /// products have been fetched, later failures only log a warning and leave the store ready.
        /// </summary>
        private void HandleProductsFetchFailed(ProductFetchFailed failure)
        {
            if (failure.FailedFetchProducts.Count > 0 && !productsFetched)
            {
                // Each failed definition is logged before the overall reason, and then the pending
                // init callback and OnInitializationChanged both report false.
                foreach (var definition in failure.FailedFetchProducts)
                {
                    IapLogger.LogWarning(StringTable.GetString208() + definition.id);
                }

                IapLogger.LogError(StringTable.GetString209() + failure.FailureReason);

                // 通知初始化失败并调用回调
                pendingInitCallback?.Invoke(false);
                pendingInitCallback = null;
                OnInitializationChanged?.Invoke(false);
            }
            else
            {
                IapLogger.LogWarning(StringTable.GetString210() + failure.FailureReason);
            }
        }

        /// <summary>
        /// Runs after setup and after every restore fetch. Pending orders are processed as new
        /// purchases. For confirmed orders, only non-consumables and subscriptions are recorded,
        /// and only the first cart item of each order is read.
        /// </summary>
        private void HandlePurchasesFetched(Orders orders)
        {
            IapLogger.LogInfo(StringTable.GetString276());
            if (orders.PendingOrders != null)
            {
                foreach (var pendingOrder in orders.PendingOrders)
                {
                    IapLogger.LogInfo(StringTable.GetString277() + pendingOrder.CartOrdered.Items().FirstOrDefault()?.Product.definition.id);
                    ProcessPendingOrder(pendingOrder);
                }
            }

            if (orders.ConfirmedOrders != null)
            {
                foreach (var confirmedOrder in orders.ConfirmedOrders)
                {
                    var cartItem = confirmedOrder.CartOrdered.Items().FirstOrDefault();
                    if (cartItem != null)
                    {
                        var product = cartItem.Product;
                        var productId = product.definition.id;
                        var productType = product.definition.type;

                        // Consumables among confirmed orders are skipped, so restoring never
                        // re-grants them.
                        if (productType == ProductType.NonConsumable || productType == ProductType.Subscription)
                        {
                            IapLogger.LogInfo(string.Format(StringTable.GetString278(), productId, productType));
                            if (productType == ProductType.Subscription)
                            {
                                UpdateSubscription(productId, confirmedOrder.Info?.Receipt);
                            }

                            var transactionId = confirmedOrder.Info?.TransactionID ?? string.Empty;

                            // The key store prevents a repeated restore from raising
                            // OnPurchaseRecorded again for a transaction it already holds.
                            if (!PurchaseKeyStore.ContainsKeyJ(transactionId))
                            {
                                RecordPurchase(productId, transactionId);
                            }
                        }
                    }
                }
            }

            // Only the first successful fetch completes setup. isInitialized is set before the
            // callback so a callback that immediately calls BeginPurchase finds the store ready.
            if (!isInitialized)
            {
                isInitialized = true;
                IapLogger.LogInfo(StringTable.GetString279());

                // 通知初始化成功并调用回调
                pendingInitCallback?.Invoke(true);
                pendingInitCallback = null;
                OnInitializationChanged?.Invoke(true);
                Analytics.TrackIAPInit(true);
            }

            // Each purchases fetch completes any waiting restore, including the fetch that setup
            // started.
            CompleteRestore(new RestoreResult { success = true });
        }

        /// <summary>
        /// The store still counts as initialized when purchase history cannot be loaded, so buying
        /// stays possible. Only a waiting restore is told it failed, and it receives the failure
        /// reason.
        /// </summary>
        private void HandlePurchasesFetchFailed(PurchasesFetchFailureDescription failure)
        {
            IapLogger.LogError(string.Format(StringTable.GetString255(), failure.failureReason, failure.message));

            if (!isInitialized)
            {
                isInitialized = true;
                IapLogger.LogWarning(StringTable.GetString256());

                // 即使获取购买历史失败，也通知初始化成功
                pendingInitCallback?.Invoke(true);
                pendingInitCallback = null;
                OnInitializationChanged?.Invoke(true);
            }

            CompleteRestore(new RestoreResult { success = false, error = failure.failureReason });
        }

        /// <summary>
        /// A new order from the store goes through the same path as a pending order found during a
        /// fetch.
        /// </summary>
        private void HandlePurchasePending(PendingOrder order)
        {
            IapLogger.LogInfo(StringTable.GetString217());

            ProcessPendingOrder(order);
        }

        /// <summary>
        /// Order of checks: an order with an empty cart is confirmed to clear it; an
        /// already-recorded transaction is confirmed without a second grant; an order without a
        /// receipt fails the callback and is not confirmed; otherwise the purchase is recorded and
        /// then confirmed.
        /// </summary>
        private void ProcessPendingOrder(PendingOrder order)
        {
            var cartItem = order.CartOrdered.Items().FirstOrDefault();
            if (cartItem == null)
            {
                IapLogger.LogError(StringTable.GetString286());
                storeController.ConfirmPurchase(order);
                return;
            }

            var product = cartItem.Product;
            var productId = product.definition.id;
            var transactionId = order.Info?.TransactionID ?? string.Empty;
            var receiptStr = order.Info?.Receipt ?? string.Empty;

            IapLogger.LogInfo(StringTable.GetString287() + productId + StringTable.GetString288() + transactionId);

            // Because the transaction is recorded before ConfirmPurchase, an order that arrives
            // again, for example if confirming never happened, reaches this branch and is only
            // confirmed.
            if (PurchaseKeyStore.ContainsKeyJ(transactionId))
            {
                IapLogger.LogInfo(StringTable.GetString289() + transactionId + StringTable.GetString290());
                storeController.ConfirmPurchase(order);
                return;
            }

            // The order is left unconfirmed here, and the transaction id is not added to the key
            // store.
            if (!StringChecks.IsNotNullOrEmpty(receiptStr))
            {
                IapLogger.LogError(StringTable.GetString291() + productId);
                CompletePurchase(productId, PurchaseResult.Fail(StringTable.GetString292()));
                return;
            }

            RecordPurchase(productId, transactionId);

            if (product.definition.type == ProductType.Subscription)
            {
                UpdateSubscription(productId, receiptStr);
            }

            // The caller hears of success before analytics runs and before the order is confirmed.
            CompletePurchase(productId, PurchaseResult.Success(productId, transactionId));

            // The localized price is converted from decimal to double. When the product has no ISO
            // currency code, a table string is sent instead, and the quantity is always 1.
            Analytics.TrackIAPPurchase(
                productId,
                true,
                (double)product.metadata.localizedPrice,
                product.metadata.isoCurrencyCode ?? StringTable.GetString284(),
                1,
                productId,
                transactionId,
                receiptStr,
                null);

            // Confirming is the last step, so every earlier step has already run for this order.
            storeController.ConfirmPurchase(order);
        }

        /// <summary>
        /// The product id comes from the first cart item, or from a table string when the cart is
        /// empty.
        /// </summary>
        private void HandlePurchaseFailed(FailedOrder order)
        {
            var itemForFailure = order.CartOrdered.Items().FirstOrDefault();
            var productIdFail = itemForFailure?.Product.definition.id ?? StringTable.GetString34();

            IapLogger.LogWarning(string.Format(StringTable.GetString280(), productIdFail, order.FailureReason));

            // When the failure reason's text contains this table string, the waiting callback is
            // removed without being invoked and a restore fetch starts instead. The result then
            // shows up only through what that fetch processes and the events it raises.
            if (order.FailureReason.ToString().Contains(StringTable.GetString281()))
            {
                IapLogger.LogInfo(StringTable.GetString282() + productIdFail + StringTable.GetString283());
                purchaseCallbacks.Remove(productIdFail);
                RestoreTransactions(result => IapLogger.LogInfo(string.Format(StringTable.GetString189(), result.success)));
                return;
            }

            // Any other failure hands the reason text to the registered callback once and removes
            // it, then sends a failed purchase to analytics.
            if (purchaseCallbacks.TryGetValue(productIdFail, out var onCompleted))
            {
                purchaseCallbacks.Remove(productIdFail);
                if (onCompleted != null)
                {
                    onCompleted(PurchaseResult.Fail(order.FailureReason.ToString()));
                }
            }

            Analytics.TrackIAPPurchase(
                productIdFail,
                false,
                0d,
                StringTable.GetString284(),
                1,
                null,
                null,
                null,
                order.FailureReason.ToString());
        }

        /// <summary>
        /// Removes the callback before invoking it, so it fires once even if it starts another
        /// purchase of the same product. Orders that have no registered callback, such as ones
        /// found by a fetch, are completed silently.
        /// </summary>
        private void CompletePurchase(string productId, PurchaseResult result)
        {
            Action<PurchaseResult> callback;

            if (purchaseCallbacks.TryGetValue(productId, out callback))
            {
                purchaseCallbacks.Remove(productId);

                if (callback != null)
                {
                    callback(result);
                }
            }
        }

        /// <summary>
        /// Detaches the callback before invoking it, so a callback that starts a new restore
        /// registers into an empty slot instead of having its request cleared.
        /// </summary>
        private void CompleteRestore(RestoreResult result)
        {
            var callback = pendingRestoreCallback;
            pendingRestoreCallback = null;
            callback?.Invoke(result);
        }

        /// <summary>
        /// Adds the transaction id to the key store before raising the event, so a handler that
        /// queries the store already sees the id.
        /// </summary>
        private void RecordPurchase(string productId, string transactionId)
        {
            PurchaseKeyStore.AddKeyIfMissingA(transactionId);
            IapLogger.LogInfo(StringTable.GetString199() + productId + StringTable.GetString200() + transactionId + StringTable.GetString201());
            OnPurchaseRecorded?.Invoke(productId);
        }

        /// <summary>
        /// A null parse leaves the cache unchanged. Parse errors are logged as warnings and
        /// swallowed, so a bad receipt never stops the order from being recorded or confirmed.
        /// </summary>
        private void UpdateSubscription(string productId, string receipt)
        {
            try
            {
                var subLite = SubscriptionReceiptParser.ParseReceiptTenth(productId, receipt);
                if (subLite != null)
                {
                    subscriptions[productId] = subLite;
                    IapLogger.LogInfo(string.Format(StringTable.GetString220(), productId, subLite.expireDate, subLite.isSubscribed));
                }
            }
            catch (Exception e)
            {
                IapLogger.LogWarning(StringTable.GetString221() + e.Message);
            }
        }

        /// <summary>
        /// Fails immediately when the store is not ready. Otherwise it stores the callback before
        /// calling PurchaseProduct, so the pending or failed event can find it.
        /// </summary>
        public void BeginPurchase(string productId, Action<PurchaseResult> onCompleted)
        {
            if (!isInitialized)
            {
                IapLogger.LogError(StringTable.GetString243());

                if (onCompleted != null)
                {
                    onCompleted(PurchaseResult.Fail(StringTable.GetString226()));
                }

                return;
            }

            if (storeController == null)
            {
                IapLogger.LogError(StringTable.GetString244());

                if (onCompleted != null)
                {
                    onCompleted(PurchaseResult.Fail(StringTable.GetString245()));
                }

                return;
            }

            purchaseCallbacks[productId] = onCompleted;

            IapLogger.LogInfo(StringTable.GetString246() + productId);

            storeController.PurchaseProduct(productId);
        }

        public void BeginPurchaseAlt(string productId, Action<PurchaseResult> onCompleted)
        {
            BeginPurchase(productId, onCompleted);
        }

        /// <summary>
        /// The message delegates are called lazily: notReadyError only when the store is not ready,
        /// and startMessage only when a fetch starts. Two requests made before one fetch answers
        /// are combined, and both receive that fetch's single result.
        /// </summary>
        private void FetchPurchasesForRestore(Action<RestoreResult> onCompleted, Func<string> notReadyError, Func<string> startMessage)
        {
            if (!isInitialized)
            {
                if (onCompleted != null)
                {
                    onCompleted(new RestoreResult { success = false, error = notReadyError() });
                }

                return;
            }

            IapLogger.LogInfo(startMessage());
            pendingRestoreCallback += onCompleted;
            // isInitialized is cleared together with storeController, so the controller is set
            // whenever this line runs.
            storeController.FetchPurchases();
        }

        /// <summary>
        /// All the restore methods below forward to FetchPurchasesForRestore. They differ only in
        /// the pair of table strings used for the not-ready error and the start log.
        /// </summary>
        public void RestorePurchases(Action<RestoreResult> onCompleted)
        {
            FetchPurchasesForRestore(onCompleted, StringTable.GetString222, StringTable.GetString223);
        }

        public void RestorePurchasesAlt(Action<RestoreResult> onCompleted)
        {
            FetchPurchasesForRestore(onCompleted, StringTable.GetString222, StringTable.GetString223);
        }

        public void RestoreSubscriptionsOnly(Action<RestoreResult> onCompleted)
        {
            FetchPurchasesForRestore(onCompleted, StringTable.GetString222, StringTable.GetString223);
        }

        public void RestoreEntitlementsAlt7(Action<RestoreResult> onCompleted)
        {
            FetchPurchasesForRestore(onCompleted, StringTable.GetString222, StringTable.GetString223);
        }

        /// <summary>
        /// The purchase-failure path uses this variant to recover orders.
        /// </summary>
        public void RestoreTransactions(Action<RestoreResult> onCompleted)
        {
            FetchPurchasesForRestore(onCompleted, StringTable.GetString226, StringTable.GetString227);
        }

        public void RestoreVerifiedAlt(Action<RestoreResult> onCompleted)
        {
            FetchPurchasesForRestore(onCompleted, StringTable.GetString226, StringTable.GetString227);
        }

        public void RestoreFromStore(Action<RestoreResult> onCompleted)
        {
            FetchPurchasesForRestore(onCompleted, StringTable.GetString271, StringTable.GetString272);
        }

        public void RestoreEntitlementsAlt(Action<RestoreResult> onCompleted)
        {
            FetchPurchasesForRestore(onCompleted, StringTable.GetString271, StringTable.GetString272);
        }

        public void RestoreEntitlementsAlt4(Action<RestoreResult> onCompleted)
        {
            FetchPurchasesForRestore(onCompleted, StringTable.GetString271, StringTable.GetString272);
        }

        public void RestoreEntitlementsAlt6(Action<RestoreResult> onCompleted)
        {
            FetchPurchasesForRestore(onCompleted, StringTable.GetString271, StringTable.GetString272);
        }

        public void RestoreEntitlements(Action<RestoreResult> onCompleted)
        {
            FetchPurchasesForRestore(onCompleted, StringTable.GetString273, StringTable.GetString274);
        }

        public void RestoreEntitlementsAlt2(Action<RestoreResult> onCompleted)
        {
            FetchPurchasesForRestore(onCompleted, StringTable.GetString273, StringTable.GetString274);
        }

        public void RestoreEntitlementsAlt3(Action<RestoreResult> onCompleted)
        {
            FetchPurchasesForRestore(onCompleted, StringTable.GetString273, StringTable.GetString274);
        }

        public void RestoreEntitlementsAlt5(Action<RestoreResult> onCompleted)
        {
            FetchPurchasesForRestore(onCompleted, StringTable.GetString206, StringTable.GetString207);
        }

        /// <summary>
        /// Reports default(EntitlementStatus) when the store is not ready or the product is
        /// unknown. Otherwise it waits for the store's entitlement event.
        /// </summary>
        private void QueryEntitlement(string productId, Action<EntitlementStatus> callback, Func<string> notFoundMessage)
        {
            if (!isInitialized || storeController == null)
            {
                callback?.Invoke(default(EntitlementStatus));
                return;
            }

            var product = storeController.GetProducts().FirstOrDefault(item => item.definition.id == productId);
            if (product == null)
            {
                IapLogger.LogWarning(notFoundMessage() + productId);
                callback?.Invoke(default(EntitlementStatus));
                return;
            }

            // The handler is declared first so that the lambda can refer to itself and detach.
            // Entitlements for other products are ignored, which lets several queries run at once.
            // If no event arrives for this product, the handler stays attached.
            Action<Entitlement> handler = null;
            handler = entitlement =>
            {
                if (entitlement.Product.definition.id != productId)
                {
                    return;
                }

                storeController.OnCheckEntitlement -= handler;
                callback?.Invoke(entitlement.Status);
            };

            storeController.OnCheckEntitlement += handler;
            storeController.CheckEntitlement(product);
        }

        /// <summary>
        /// The entitlement variants differ only in the table string logged when the product id is
        /// not found.
        /// </summary>
        public void CheckEntitlementStatus(string productId, Action<EntitlementStatus> callback)
        {
            QueryEntitlement(productId, callback, StringTable.GetString231);
        }

        public void CheckEntitlementStatusAlt(string productId, Action<EntitlementStatus> callback)
        {
            QueryEntitlement(productId, callback, StringTable.GetString231);
        }

        public void CheckEntitlementStatusAlt10(string productId, Action<EntitlementStatus> callback)
        {
            QueryEntitlement(productId, callback, StringTable.GetString231);
        }

        public void CheckEntitlementStatusAlt2(string productId, Action<EntitlementStatus> callback)
        {
            QueryEntitlement(productId, callback, StringTable.GetString293);
        }

        public void CheckEntitlementStatusAlt5(string productId, Action<EntitlementStatus> callback)
        {
            QueryEntitlement(productId, callback, StringTable.GetString293);
        }

        public void CheckEntitlementStatusAlt7(string productId, Action<EntitlementStatus> callback)
        {
            QueryEntitlement(productId, callback, StringTable.GetString293);
        }

        public void CheckEntitlementStatusAlt3(string productId, Action<EntitlementStatus> callback)
        {
            QueryEntitlement(productId, callback, StringTable.GetString275);
        }

        public void CheckEntitlementStatusAlt6(string productId, Action<EntitlementStatus> callback)
        {
            QueryEntitlement(productId, callback, StringTable.GetString275);
        }

        public void CheckEntitlementStatusAlt4(string productId, Action<EntitlementStatus> callback)
        {
            QueryEntitlement(productId, callback, StringTable.GetString224);
        }

        public void CheckEntitlementStatusAlt8(string productId, Action<EntitlementStatus> callback)
        {
            QueryEntitlement(productId, callback, StringTable.GetString224);
        }

        public void CheckEntitlementStatusAlt9(string productId, Action<EntitlementStatus> callback)
        {
            QueryEntitlement(productId, callback, StringTable.GetString224);
        }

        /// <summary>
        /// A cache miss builds a fresh record each time and does not store it. That record reports
        /// not subscribed and expired.
        /// </summary>
        public SubscriptionInfoLite GetSubscription(string productId)
        {
            SubscriptionInfoLite info;

            if (subscriptions.TryGetValue(productId, out info))
            {
                return info;
            }

            return new SubscriptionInfoLite { productId = productId, isSubscribed = false, isExpired = true };
        }

        /// <summary>
        /// Every GetSubscription variant returns exactly what GetSubscription returns.
        /// </summary>
        public SubscriptionInfoLite GetSubscriptionAlt(string productId)
        {
            return GetSubscription(productId);
        }

        public SubscriptionInfoLite GetSubscriptionAlt2(string productId)
        {
            return GetSubscription(productId);
        }

        public SubscriptionInfoLite GetSubscriptionAlt3(string productId)
        {
            return GetSubscription(productId);
        }

        public SubscriptionInfoLite GetSubscriptionAlt4(string productId)
        {
            return GetSubscription(productId);
        }

        public SubscriptionInfoLite GetSubscriptionAlt5(string productId)
        {
            return GetSubscription(productId);
        }

        public SubscriptionInfoLite GetSubscriptionAlt6(string productId)
        {
            return GetSubscription(productId);
        }

        public SubscriptionInfoLite GetSubscriptionAlt7(string productId)
        {
            return GetSubscription(productId);
        }

        public SubscriptionInfoLite GetSubscriptionAlt8(string productId)
        {
            return GetSubscription(productId);
        }

        public SubscriptionInfoLite GetSubscriptionAlt9(string productId)
        {
            return GetSubscription(productId);
        }

        /// <summary>
        /// Returns a new list, so callers can change it without touching the controller's
        /// collection. Before setup it returns an empty list, never null.
        /// </summary>
        public List<Product> GetAvailableProducts()
        {
            if (!isInitialized || storeController == null)
            {
                return new List<Product>();
            }

            return new List<Product>(storeController.GetProducts());
        }

        public List<Product> GetAvailableProductsAlt()
        {
            return GetAvailableProducts();
        }

        public List<Product> GetAvailableProductsAlt2()
        {
            return GetAvailableProducts();
        }

        public List<Product> GetAvailableProductsAlt3()
        {
            return GetAvailableProducts();
        }

        public List<Product> GetAvailableProductsAlt4()
        {
            return GetAvailableProducts();
        }

        public List<Product> GetAvailableProductsAlt5()
        {
            return GetAvailableProducts();
        }

        /// <summary>
        /// Every readiness method below returns the same flag. It is true from the first
        /// purchases-fetch outcome until UnregisterStoreEvents.
        /// </summary>
        public bool IsStoreInitialized()
        {
            return isInitialized;
        }

        public bool IsStoreReady()
        {
            return isInitialized;
        }

        public bool IsStoreInitializedAlt()
        {
            return isInitialized;
        }

        public bool IsStoreInitializedAlt2()
        {
            return isInitialized;
        }

        public bool IsStoreInitializedAlt3()
        {
            return isInitialized;
        }

        public bool IsStoreInitializedAlt4()
        {
            return isInitialized;
        }

        public bool IsStoreInitializedAlt5()
        {
            return isInitialized;
        }

        public bool IsStoreInitializedAlt6()
        {
            return isInitialized;
        }

        public bool IsStoreInitializedAlt7()
        {
            return isInitialized;
        }

        public bool IsStoreInitializedAlt8()
        {
            return isInitialized;
        }

        public bool IsStoreInitializedAlt9()
        {
            return isInitialized;
        }

        public bool IsStoreInitializedAlt10()
        {
            return isInitialized;
        }

        public bool IsStoreInitializedAlt11()
        {
            return isInitialized;
        }

        public bool IsStoreInitializedAlt12()
        {
            return isInitialized;
        }

        public bool IsStoreInitializedAlt13()
        {
            return isInitialized;
        }

        public bool IsStoreInitializedAlt14()
        {
            return isInitialized;
        }

        public bool IsStoreInitializedAlt15()
        {
            return isInitialized;
        }

        /// <summary>
        /// Attaches the handler to the shared static event. Adding the same handler through two
        /// variants makes it run twice per raise.
        /// </summary>
        public static void SubscribeInitialized(Action<bool> handler)
        {
            OnInitializationChanged += handler;
        }

        public static void SubscribeInitializedAlt(Action<bool> handler)
        {
            OnInitializationChanged += handler;
        }

        public static void SubscribeInitializedAlt2(Action<bool> handler)
        {
            OnInitializationChanged += handler;
        }

        public static void SubscribeInitializedAlt3(Action<bool> handler)
        {
            OnInitializationChanged += handler;
        }

        public static void SubscribeInitializedAlt4(Action<bool> handler)
        {
            OnInitializationChanged += handler;
        }

        public static void SubscribeInitializedAlt5(Action<bool> handler)
        {
            OnInitializationChanged += handler;
        }

        public static void SubscribeInitializedAlt6(Action<bool> handler)
        {
            OnInitializationChanged += handler;
        }

        public static void SubscribeInitializedAlt7(Action<bool> handler)
        {
            OnInitializationChanged += handler;
        }

        public static void SubscribeInitializedAlt8(Action<bool> handler)
        {
            OnInitializationChanged += handler;
        }

        /// <summary>
        /// Each call removes one attached copy of the handler, the most recently added one, and
        /// does nothing if the handler is absent.
        /// </summary>
        public static void UnsubscribeInitialized(Action<bool> handler)
        {
            OnInitializationChanged -= handler;
        }

        public static void UnsubscribeInitializedAlt(Action<bool> handler)
        {
            OnInitializationChanged -= handler;
        }

        public static void UnsubscribeInitializedAlt2(Action<bool> handler)
        {
            OnInitializationChanged -= handler;
        }

        public static void UnsubscribeInitializedAlt3(Action<bool> handler)
        {
            OnInitializationChanged -= handler;
        }

        public static void UnsubscribeInitializedAlt4(Action<bool> handler)
        {
            OnInitializationChanged -= handler;
        }

        public static void UnsubscribeInitializedAlt5(Action<bool> handler)
        {
            OnInitializationChanged -= handler;
        }

        public static void UnsubscribeInitializedAlt6(Action<bool> handler)
        {
            OnInitializationChanged -= handler;
        }

        public static void UnsubscribeInitializedAlt7(Action<bool> handler)
        {
            OnInitializationChanged -= handler;
        }

        /// <summary>
        /// The recorded event fires for new purchases and for restored non-consumable or
        /// subscription transactions the key store did not yet hold.
        /// </summary>
        public static void SubscribeRecorded(Action<string> handler)
        {
            OnPurchaseRecorded += handler;
        }

        public static void SubscribeRecordedAlt(Action<string> handler)
        {
            OnPurchaseRecorded += handler;
        }

        public static void SubscribeRecordedAlt2(Action<string> handler)
        {
            OnPurchaseRecorded += handler;
        }

        public static void SubscribeRecordedAlt3(Action<string> handler)
        {
            OnPurchaseRecorded += handler;
        }

        public static void SubscribeRecordedAlt4(Action<string> handler)
        {
            OnPurchaseRecorded += handler;
        }

        public static void SubscribeRecordedAlt5(Action<string> handler)
        {
            OnPurchaseRecorded += handler;
        }

        public static void SubscribeRecordedAlt6(Action<string> handler)
        {
            OnPurchaseRecorded += handler;
        }

        public static void SubscribeRecordedAlt7(Action<string> handler)
        {
            OnPurchaseRecorded += handler;
        }

        public static void SubscribeRecordedAlt8(Action<string> handler)
        {
            OnPurchaseRecorded += handler;
        }

        public static void SubscribeRecordedAlt9(Action<string> handler)
        {
            OnPurchaseRecorded += handler;
        }

        public static void SubscribeRecordedAlt10(Action<string> handler)
        {
            OnPurchaseRecorded += handler;
        }

        public static void SubscribeRecordedAlt11(Action<string> handler)
        {
            OnPurchaseRecorded += handler;
        }

        public static void SubscribeRecordedAlt12(Action<string> handler)
        {
            OnPurchaseRecorded += handler;
        }

        public static void SubscribeRecordedAlt13(Action<string> handler)
        {
            OnPurchaseRecorded += handler;
        }

        public static void SubscribeRecordedAlt14(Action<string> handler)
        {
            OnPurchaseRecorded += handler;
        }

        public static void SubscribeRecordedAlt15(Action<string> handler)
        {
            OnPurchaseRecorded += handler;
        }

        /// <summary>
        /// Removes one copy of the handler from the shared static event; copies added through other
        /// variants stay attached.
        /// </summary>
        public static void UnsubscribeRecorded(Action<string> handler)
        {
            OnPurchaseRecorded -= handler;
        }

        public static void UnsubscribeRecordedAlt(Action<string> handler)
        {
            OnPurchaseRecorded -= handler;
        }

        public static void UnsubscribeRecordedAlt2(Action<string> handler)
        {
            OnPurchaseRecorded -= handler;
        }

        public static void UnsubscribeRecordedAlt3(Action<string> handler)
        {
            OnPurchaseRecorded -= handler;
        }

        public static void UnsubscribeRecordedAlt4(Action<string> handler)
        {
            OnPurchaseRecorded -= handler;
        }

        public static void UnsubscribeRecordedAlt5(Action<string> handler)
        {
            OnPurchaseRecorded -= handler;
        }

        public static void UnsubscribeRecordedAlt6(Action<string> handler)
        {
            OnPurchaseRecorded -= handler;
        }

        public static void UnsubscribeRecordedAlt7(Action<string> handler)
        {
            OnPurchaseRecorded -= handler;
        }
    }
}
