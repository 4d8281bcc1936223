// Stand-in for Unity's purchasing service (UnityEngine.Purchasing), which no registry serves here.
// It is a plain billing stand-in, not a rebuild of the real service: it acts as one store, whose
// name UNITY_IAP_STORE gives, and answers unpaid. Like a store it answers later, never inside a
// call: each answer is queued until the host's frame loop calls
// UnityIAPServices.DeliverQueuedAnswers(). Confirmed orders stay for the rest of the process.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.Json;
using System.Threading.Tasks;

namespace UnityEngine.Purchasing
{
    public enum ProductType
    {
        Consumable,
        NonConsumable,
        Subscription
    }

    public enum EntitlementStatus
    {
        Unknown,
        NotEntitled,
        Entitled
    }

    public class ProductDefinition
    {
        public string id;
        public string storeSpecificId;
        public ProductType type;
    }

    public class ProductMetadata
    {
        public string localizedPriceString;
        public decimal localizedPrice;
        public string isoCurrencyCode;
    }

    public class Product
    {
        public ProductDefinition definition;
        public ProductMetadata metadata = new ProductMetadata();
    }

    public class StoreSpecificIds
    {
        internal readonly Dictionary<string, string> idsByStore = new Dictionary<string, string>();

        public void Add(string id, string store) => idsByStore[store] = id;
    }

    public class CatalogProvider
    {
        private readonly List<ProductDefinition> products = new List<ProductDefinition>();

        public void AddProduct(string id, ProductType type, StoreSpecificIds storeIds = null)
        {
            string storeId = null;
            storeIds?.idsByStore.TryGetValue(UnityIAPServices.StoreName ?? string.Empty, out storeId);
            products.Add(new ProductDefinition { id = id, storeSpecificId = storeId ?? id, type = type });
        }

        public List<ProductDefinition> GetProducts() => products;
    }

    public class CartItem
    {
        public Product Product;
    }

    public class Cart
    {
        private readonly CartItem[] items;

        internal Cart(Product product) => items = new[] { new CartItem { Product = product } };

        public CartItem[] Items() => items;
    }

    public class OrderInfo
    {
        public string TransactionID;
        public string Receipt;
    }

    public abstract class Order
    {
        public Cart CartOrdered;
        public OrderInfo Info;
    }

    public class PendingOrder : Order
    {
    }

    public class ConfirmedOrder : Order
    {
    }

    public class FailedOrder : Order
    {
        public string FailureReason;
    }

    public class Orders
    {
        public List<PendingOrder> PendingOrders;
        public List<ConfirmedOrder> ConfirmedOrders;
    }

    public class Entitlement
    {
        public Product Product;
        public EntitlementStatus Status;
    }

    public class ProductFetchFailed
    {
        public List<ProductDefinition> FailedFetchProducts;
        public string FailureReason;
    }

    public class StoreConnectionFailureDescription
    {
        public string message;
    }

    public class PurchasesFetchFailureDescription
    {
        public string failureReason;
        public string message;
    }

    public static class UnityIAPServices
    {
        private static readonly StoreController controller = new StoreController();

        internal static string StoreName => Environment.GetEnvironmentVariable("UNITY_IAP_STORE");

        public static StoreController StoreController() => controller;

        /// <summary>
        /// The host's frame loop: delivers the queued answers, and those they cause, until none is left.
        /// </summary>
        public static void DeliverQueuedAnswers()
        {
            while (controller.answers.Count > 0)
            {
                controller.answers.Dequeue().Invoke();
            }
        }
    }

    public class StoreController
    {
        /// <summary>
        /// Null answers every purchase unpaid. Only the tests set it, to the payload that a paid
        /// receipt carries.
        /// </summary>
        internal static string PaidPayload;

        internal readonly Queue<Action> answers = new Queue<Action>();
        private readonly List<Product> products = new List<Product>();
        private readonly List<PendingOrder> pendingOrders = new List<PendingOrder>();
        private readonly List<ConfirmedOrder> confirmedOrders = new List<ConfirmedOrder>();

        public event Action<StoreConnectionFailureDescription> OnStoreDisconnected;
        public event Action<List<Product>> OnProductsFetched;
        public event Action<ProductFetchFailed> OnProductsFetchFailed;
        public event Action<Orders> OnPurchasesFetched;
        public event Action<PurchasesFetchFailureDescription> OnPurchasesFetchFailed;
        public event Action<PendingOrder> OnPurchasePending;
        public event Action<FailedOrder> OnPurchaseFailed;
        public event Action<Entitlement> OnCheckEntitlement;

        /// <summary>
        /// Completes at once and reaches no store, unlike Unity's, which connects to the store and
        /// can fail; nothing here ever raises OnStoreDisconnected.
        /// </summary>
        public Task Connect() => Task.CompletedTask;

        /// <summary>
        /// Only a null or empty id fails here. Every other definition is accepted without asking
        /// any store, and metadata such as the price string keeps its defaults, whereas Unity's
        /// fills it from the store.
        /// </summary>
        public void FetchProducts(List<ProductDefinition> definitions)
        {
            List<ProductDefinition> unsellable = definitions.Where(definition => string.IsNullOrEmpty(definition.id)).ToList();
            if (unsellable.Count > 0)
            {
                answers.Enqueue(() => OnProductsFetchFailed?.Invoke(new ProductFetchFailed { FailedFetchProducts = unsellable, FailureReason = "ProductUnavailable" }));
                return;
            }

            answers.Enqueue(() =>
            {
                products.Clear();
                products.AddRange(definitions.Select(definition => new Product { definition = definition }));
                OnProductsFetched?.Invoke(new List<Product>(products));
            });
        }

        public void FetchPurchases()
        {
            answers.Enqueue(() => OnPurchasesFetched?.Invoke(new Orders
            {
                PendingOrders = new List<PendingOrder>(pendingOrders),
                ConfirmedOrders = new List<ConfirmedOrder>(confirmedOrders)
            }));
        }

        /// <summary>
        /// No payment flow opens, unlike Unity's. With PaidPayload null the purchase fails with
        /// NotPaid; otherwise it turns pending at once with a receipt built here. An id missing
        /// from the fetched products is sold all the same.
        /// </summary>
        public void PurchaseProduct(string productId)
        {
            Product product = products.Find(item => item.definition.id == productId)
                ?? new Product { definition = new ProductDefinition { id = productId, storeSpecificId = productId } };
            if (PaidPayload == null)
            {
                answers.Enqueue(() => OnPurchaseFailed?.Invoke(new FailedOrder { CartOrdered = new Cart(product), FailureReason = "NotPaid" }));
                return;
            }

            string transactionId = Guid.NewGuid().ToString("N");
            string receipt = JsonSerializer.Serialize(new { Store = UnityIAPServices.StoreName, TransactionID = transactionId, Payload = PaidPayload });
            PendingOrder order = new PendingOrder { CartOrdered = new Cart(product), Info = new OrderInfo { TransactionID = transactionId, Receipt = receipt } };
            pendingOrders.Add(order);
            answers.Enqueue(() => OnPurchasePending?.Invoke(order));
        }

        public void ConfirmPurchase(PendingOrder order)
        {
            if (pendingOrders.Remove(order))
            {
                confirmedOrders.Add(new ConfirmedOrder { CartOrdered = order.CartOrdered, Info = order.Info });
            }
        }

        public void CheckEntitlement(Product product)
        {
            answers.Enqueue(() =>
            {
                bool entitled = confirmedOrders.Any(order => order.CartOrdered.Items()[0].Product.definition.id == product.definition.id);
                OnCheckEntitlement?.Invoke(new Entitlement { Product = product, Status = entitled ? EntitlementStatus.Entitled : EntitlementStatus.NotEntitled });
            });
        }

        public List<Product> GetProducts() => products;
    }
}
