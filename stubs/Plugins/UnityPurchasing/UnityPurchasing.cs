// Stand-in for Unity IAP (UnityEngine.Purchasing), written from the game's calls. This is a billing
// service, so it answers unpaid: the store initialises with the products asked for, but every
// purchase fails as declined, and restoring finds nothing.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine.Purchasing
{
    public enum ProductType { Consumable, NonConsumable, Subscription }
    public enum PurchaseProcessingResult { Complete, Pending }
    public enum PurchaseFailureReason { PurchasingUnavailable, ExistingPurchasePending, ProductUnavailable, SignatureInvalid, UserCancelled, PaymentDeclined, DuplicateTransaction, Unknown }
    public enum InitializationFailureReason { PurchasingUnavailable, NoProductsAvailable, AppNotKnown }

    public class ProductDefinition
    {
        public ProductDefinition(string id, ProductType type) { this.id = id; storeSpecificId = id; this.type = type; }
        public string id { get; }
        public string storeSpecificId { get; }
        public ProductType type { get; }
    }

    public class Product
    {
        internal Product(ProductDefinition definition) { this.definition = definition; }
        public ProductDefinition definition { get; }
        /// <summary>
        /// Always true in this stub, while in Unity IAP it follows the product's store metadata, so
        /// a product the store does not offer reads false.
        /// </summary>
        public bool availableToPurchase { get { return true; } }
        public bool hasReceipt { get { return false; } }
        public string receipt { get { return null; } }
        public string transactionID { get { return null; } }
    }

    public class ProductCollection
    {
        internal ProductCollection(IEnumerable<Product> products) { all = products.ToArray(); }
        public Product[] all { get; }
        public Product WithID(string id) { return all.FirstOrDefault(p => p.definition.id == id); }
    }

    public class PurchaseEventArgs
    {
        internal PurchaseEventArgs(Product product) { purchasedProduct = product; }
        public Product purchasedProduct { get; }
    }

    public interface IStoreController
    {
        ProductCollection products { get; }
        void InitiatePurchase(Product product);
        void ConfirmPendingPurchase(Product product);
    }

    public interface IStoreExtension { }

    public interface IAppleExtensions : IStoreExtension
    {
        void RestoreTransactions(Action<bool> callback);
        void RegisterPurchaseDeferredListener(Action<Product> callback);
    }

    public interface IExtensionProvider
    {
        T GetExtension<T>() where T : IStoreExtension;
    }

    public interface IStoreListener
    {
        void OnInitialized(IStoreController controller, IExtensionProvider extensions);
        void OnInitializeFailed(InitializationFailureReason error);
        PurchaseProcessingResult ProcessPurchase(PurchaseEventArgs e);
        void OnPurchaseFailed(Product i, PurchaseFailureReason p);
    }

    public interface IPurchasingModule { }

    public class StandardPurchasingModule : IPurchasingModule
    {
        static readonly StandardPurchasingModule s_Instance = new StandardPurchasingModule();
        public static StandardPurchasingModule Instance() { return s_Instance; }
    }

    public class ConfigurationBuilder
    {
        ConfigurationBuilder() { }
        public HashSet<ProductDefinition> products { get; } = new HashSet<ProductDefinition>();
        /// <summary>
        /// The modules passed in are ignored in this stub, while Unity IAP builds the store's
        /// configuration from them.
        /// </summary>
        public static ConfigurationBuilder Instance(IPurchasingModule first, params IPurchasingModule[] rest) { return new ConfigurationBuilder(); }
        public ConfigurationBuilder AddProduct(string id, ProductType type) { products.Add(new ProductDefinition(id, type)); return this; }
    }

    public static class UnityPurchasing
    {
        public static void Initialize(IStoreListener listener, ConfigurationBuilder builder)
        {
            var store = new Store(listener, builder.products.Select(d => new Product(d)));
            // OnInitializeFailed is never called in this stub, not even when the builder holds no
            // products, while Unity IAP reports NoProductsAvailable when no product can be
            // fetched.
            EngineHost.Post(() => listener.OnInitialized(store, store));
        }

        /// <summary>A store that declines every payment.</summary>
        sealed class Store : IStoreController, IExtensionProvider, IAppleExtensions
        {
            readonly IStoreListener m_Listener;
            public Store(IStoreListener listener, IEnumerable<Product> products) { m_Listener = listener; this.products = new ProductCollection(products); }
            public ProductCollection products { get; }
            public void InitiatePurchase(Product product) { EngineHost.Post(() => m_Listener.OnPurchaseFailed(product, PurchaseFailureReason.PaymentDeclined)); }
            /// <summary>
            /// Does nothing in this stub, while in Unity IAP it finishes a purchase that
            /// ProcessPurchase left Pending.
            /// </summary>
            public void ConfirmPendingPurchase(Product product) { }
            public T GetExtension<T>() where T : IStoreExtension { return (T)(object)this; }
            public void RestoreTransactions(Action<bool> callback) { EngineHost.Post(() => callback(true)); }
            public void RegisterPurchaseDeferredListener(Action<Product> callback) { }
        }
    }
}

namespace UnityEngine.Purchasing.Security
{
    public class IAPSecurityException : Exception
    {
        public IAPSecurityException() { }
        public IAPSecurityException(string message) : base(message) { }
    }
}
