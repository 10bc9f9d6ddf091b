// Stand-in for Unity's billing service (UnityEngine.Purchasing), which here always answers unpaid.
using System;
using System.Collections.Generic;

namespace UnityEngine.Purchasing
{
    public enum ProductType { NonConsumable }
    public enum PurchaseProcessingResult { Complete, Pending }
    public enum PurchaseFailureReason { ProductUnavailable, PaymentDeclined }
    public enum InitializationFailureReason { PurchasingUnavailable, NoProductsAvailable, AppNotKnown }

    public interface IStoreListener
    {
        void OnInitialized(IStoreController controller, IExtensionProvider extensions);
        void OnInitializeFailed(InitializationFailureReason error);
        PurchaseProcessingResult ProcessPurchase(PurchaseEventArgs e);
        void OnPurchaseFailed(Product product, PurchaseFailureReason reason);
    }

    public interface IStoreController
    {
        ProductCollection products { get; }
        void InitiatePurchase(string productId);
    }

    public interface IStoreExtension { }

    public interface IExtensionProvider
    {
        T GetExtension<T>() where T : IStoreExtension;
    }

    public interface IAppleExtensions : IStoreExtension
    {
        void RestoreTransactions(Action<bool> callback);
    }

    public interface IPurchasingModule { }

    public class StandardPurchasingModule : IPurchasingModule
    {
        public static StandardPurchasingModule Instance() => new StandardPurchasingModule();
    }

    public class ProductDefinition
    {
        public string id { get; }

        public ProductDefinition(string id, ProductType type)
        {
            this.id = id;
        }
    }

    public class Product
    {
        public ProductDefinition definition { get; }
        public bool hasReceipt { get; }

        public Product(ProductDefinition definition, bool hasReceipt)
        {
            this.definition = definition;
            this.hasReceipt = hasReceipt;
        }
    }

    public class ProductCollection
    {
        private readonly List<Product> _all;

        public ProductCollection(IEnumerable<Product> all) => _all = new List<Product>(all);
        public Product WithID(string id) => _all.Find(p => p.definition.id == id);
    }

    public class PurchaseEventArgs
    {
        public Product purchasedProduct { get; }

        public PurchaseEventArgs(Product purchasedProduct) => this.purchasedProduct = purchasedProduct;
    }

    public class ConfigurationBuilder
    {
        internal readonly List<ProductDefinition> Products = new List<ProductDefinition>();

        public static ConfigurationBuilder Instance(IPurchasingModule first) => new ConfigurationBuilder();

        public ConfigurationBuilder AddProduct(string id, ProductType type)
        {
            Products.Add(new ProductDefinition(id, type));
            return this;
        }
    }

    public static class UnityPurchasing
    {
        public static void Initialize(IStoreListener listener, ConfigurationBuilder builder)
        {
            // Unity initializes asynchronously and may call OnInitializeFailed. This stub calls
            // OnInitialized at once, before Initialize returns, and no product has a receipt.
            var store = new UnpaidStore(listener, builder.Products.ConvertAll(d => new Product(d, false)));
            listener.OnInitialized(store, store);
        }

        private class UnpaidStore : IStoreController, IExtensionProvider, IAppleExtensions
        {
            private readonly IStoreListener _listener;

            public UnpaidStore(IStoreListener listener, List<Product> products)
            {
                _listener = listener;
                this.products = new ProductCollection(products);
            }

            public ProductCollection products { get; }

            public void InitiatePurchase(string productId)
            {
                var product = products.WithID(productId);
                // Every purchase fails here: an unknown id gives ProductUnavailable with a null
                // product, a known one gives PaymentDeclined, and ProcessPurchase is never called.
                // Unity asks the store instead.
                _listener.OnPurchaseFailed(product, product == null ? PurchaseFailureReason.ProductUnavailable : PurchaseFailureReason.PaymentDeclined);
            }

            public T GetExtension<T>() where T : IStoreExtension => this is T extension ? extension : default;

            public void RestoreTransactions(Action<bool> callback) => callback(true);
        }
    }
}
