// Stand-in for Unity IAP (UnityEngine.Purchasing), billing not rebuilt: Initialize registers exactly
// the products the builder was given and answers OnInitialized at once. A purchase answers
// OnPurchaseFailed (PaymentDeclined) unless a test has paid for it with StandInStore.SetPaid; a paid
// purchase gets a receipt the store records as issued and goes to ProcessPurchase. A non-consumable
// bought that way stays owned, and buying it again fails with DuplicateTransaction. A test may deliver
// a purchase with a forged receipt (DeliverForged). Everything answers at once, on the caller's
// thread. Nothing is ever paid by default.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine.Purchasing
{
    public enum ProductType { Consumable, NonConsumable }
    public enum InitializationFailureReason { NoProductsAvailable }
    public enum PurchaseFailureReason { PaymentDeclined, DuplicateTransaction }
    public enum PurchaseProcessingResult { Complete, Pending }

    public interface IStoreExtension { }

    public interface IAppleExtensions : IStoreExtension
    {
        void RestoreTransactions(Action<bool> callback);
    }

    public interface IExtensionProvider
    {
        T GetExtension<T>() where T : IStoreExtension;
    }

    public interface IStoreController
    {
        ProductCollection products { get; }
        void InitiatePurchase(Product product);
    }

    public interface IStoreListener
    {
        void OnInitialized(IStoreController controller, IExtensionProvider extensions);
        void OnInitializeFailed(InitializationFailureReason error);
        PurchaseProcessingResult ProcessPurchase(PurchaseEventArgs e);
        void OnPurchaseFailed(Product product, PurchaseFailureReason failureReason);
    }

    public class ProductDefinition
    {
        public string id { get; }
        public string storeSpecificId { get; }
        public ProductType type { get; }
        internal ProductDefinition(string id, ProductType type) { this.id = id; storeSpecificId = id; this.type = type; }
    }

    public class Product
    {
        public ProductDefinition definition { get; }
        public bool availableToPurchase => true;
        /// <summary>The receipt of the last paid purchase of this product, or null.</summary>
        public string receipt { get; internal set; }
        internal Product(ProductDefinition definition) { this.definition = definition; }
    }

    public class ProductCollection
    {
        readonly Dictionary<string, Product> byId;
        internal ProductCollection(IEnumerable<Product> all) { byId = all.ToDictionary(p => p.definition.id); }
        /// <summary>The configured product with that id, or null.</summary>
        public Product WithID(string id) => id != null && byId.TryGetValue(id, out var p) ? p : null;
        internal IEnumerable<string> Ids => byId.Keys;
    }

    public class PurchaseEventArgs
    {
        public Product purchasedProduct { get; }
        internal PurchaseEventArgs(Product product) { purchasedProduct = product; }
    }

    public class StandardPurchasingModule
    {
        static readonly StandardPurchasingModule instance = new StandardPurchasingModule();
        public static StandardPurchasingModule Instance() => instance;
    }

    public class ConfigurationBuilder
    {
        internal readonly List<ProductDefinition> definitions = new List<ProductDefinition>();
        public static ConfigurationBuilder Instance(StandardPurchasingModule module) => new ConfigurationBuilder();

        public ConfigurationBuilder AddProduct(string id, ProductType type)
        {
            definitions.RemoveAll(d => d.id == id);
            definitions.Add(new ProductDefinition(id, type));
            return this;
        }
    }

    public static class UnityPurchasing
    {
        public static void Initialize(IStoreListener listener, ConfigurationBuilder builder) => StandInStore.Initialize(listener, builder);
    }

    /// <summary>The stand-in store. Its public members are for the host (tests), not for the game.</summary>
    public static class StandInStore
    {
        static readonly Dictionary<string, int> payments = new Dictionary<string, int>();
        static readonly HashSet<string> owned = new HashSet<string>();
        internal static readonly Dictionary<string, (string productId, string transactionId, DateTime date)> issued =
            new Dictionary<string, (string, string, DateTime)>();
        static Controller current;

        /// <summary>Pays for one purchase of the product: the next InitiatePurchase of that id succeeds.</summary>
        public static void SetPaid(string productId) => payments[productId] = payments.TryGetValue(productId, out int n) ? n + 1 : 1;

        /// <summary>The ids of the products the last Initialize registered.</summary>
        public static IEnumerable<string> ProductIds => current == null ? Enumerable.Empty<string>() : current.products.Ids.ToArray();

        /// <summary>Delivers a purchase of the configured product with a receipt the store did not issue.</summary>
        public static void DeliverForged(string productId)
        {
            var product = current.products.WithID(productId);
            product.receipt = "{\"Store\":\"StandInStore\",\"TransactionID\":\"forged\",\"Payload\":\"" + productId + "\"}";
            current.listener.ProcessPurchase(new PurchaseEventArgs(product));
        }

        /// <summary>Forgets payments, owned products, issued receipts and the initialized store.</summary>
        public static void Reset() { payments.Clear(); owned.Clear(); issued.Clear(); current = null; }

        internal static void Initialize(IStoreListener listener, ConfigurationBuilder builder)
        {
            if (builder.definitions.Count == 0) { listener.OnInitializeFailed(InitializationFailureReason.NoProductsAvailable); return; }
            current = new Controller(listener, builder.definitions.Select(d => new Product(d)));
            listener.OnInitialized(current, current);
        }

        class Controller : IStoreController, IExtensionProvider, IAppleExtensions
        {
            internal readonly IStoreListener listener;
            public ProductCollection products { get; }
            public Controller(IStoreListener listener, IEnumerable<Product> all) { this.listener = listener; products = new ProductCollection(all); }

            public T GetExtension<T>() where T : IStoreExtension => this is T t ? t : default;

            /// <summary>Restores nothing; it only reports that the restore finished.</summary>
            public void RestoreTransactions(Action<bool> callback) => callback?.Invoke(true);

            public void InitiatePurchase(Product product)
            {
                if (product == null || products.WithID(product.definition.id) != product) return;
                string id = product.definition.id;
                if (product.definition.type == ProductType.NonConsumable && owned.Contains(id))
                {
                    listener.OnPurchaseFailed(product, PurchaseFailureReason.DuplicateTransaction);
                    return;
                }
                if (!payments.TryGetValue(id, out int n) || n == 0)
                {
                    listener.OnPurchaseFailed(product, PurchaseFailureReason.PaymentDeclined);
                    return;
                }
                payments[id] = n - 1;
                if (product.definition.type == ProductType.NonConsumable) owned.Add(id);
                string transactionId = Guid.NewGuid().ToString("N");
                product.receipt = "{\"Store\":\"StandInStore\",\"TransactionID\":\"" + transactionId + "\",\"Payload\":\"" + id + "\"}";
                issued[product.receipt] = (id, transactionId, DateTime.UtcNow);
                listener.ProcessPurchase(new PurchaseEventArgs(product));
            }
        }
    }
}
