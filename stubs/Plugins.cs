// 替身：代替三個外掛 —— LeanTween（補間動畫，這裡直接移到終點）、Unity IAP（UnityEngine.Purchasing，
// 計費替身：購買一律回答未付款；只有測試自己呼叫 UnityPurchasing.CompletePurchase 才算付款成功）、
// Google Mobile Ads（GoogleMobileAds.Api，空白廣告：要求載入就載入好，播放後就不再是載入狀態）。
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Purchasing;

public static class LeanTween {
    public static void moveLocalX(GameObject gameObject, float to, float time) => gameObject.transform.localPosition.x = to;
    public static void moveLocalY(GameObject gameObject, float to, float time) => gameObject.transform.localPosition.y = to;
}

namespace UnityEngine.Purchasing {
    public enum ProductType { Consumable, NonConsumable }
    public enum PurchaseProcessingResult { Complete }
    public enum PurchaseFailureReason { PaymentDeclined }
    public enum InitializationFailureReason { PurchasingUnavailable }

    public interface IExtensionProvider { }

    public interface IStoreController {
        ProductCollection products { get; }
        void InitiatePurchase(Product product);
    }

    public interface IStoreListener {
        void OnInitialized(IStoreController controller, IExtensionProvider extensions);
        void OnInitializeFailed(InitializationFailureReason error);
        PurchaseProcessingResult ProcessPurchase(PurchaseEventArgs e);
        void OnPurchaseFailed(Product product, PurchaseFailureReason failureReason);
    }

    public class ProductDefinition {
        public string id, storeSpecificId;
    }

    public class Product {
        public ProductDefinition definition;
        public bool availableToPurchase = true;
    }

    public class ProductCollection {
        internal readonly List<Product> all = new List<Product>();
        public Product WithID(string id) => all.Find(p => p.definition.id == id);
    }

    public class PurchaseEventArgs {
        public Product purchasedProduct;
    }

    public class StandardPurchasingModule {
        public static StandardPurchasingModule Instance() => new StandardPurchasingModule();
    }

    public class ConfigurationBuilder {
        internal readonly ProductCollection products = new ProductCollection();
        public static ConfigurationBuilder Instance(StandardPurchasingModule module) => new ConfigurationBuilder();
        public ConfigurationBuilder AddProduct(string id, ProductType type) {
            // The ProductType argument is discarded and storeSpecificId always equals id. Unity
            // IAP keeps the type in the product definition.
            products.all.Add(new Product { definition = new ProductDefinition { id = id, storeSpecificId = id } });
            return this;
        }
    }

    public static class UnityPurchasing {
        class Store : IStoreController, IExtensionProvider {
            public ProductCollection products { get; set; }
            public IStoreListener listener;
            // 沒有真的商店：一律未付款
            public void InitiatePurchase(Product product) => listener.OnPurchaseFailed(product, PurchaseFailureReason.PaymentDeclined);
        }
        static Store store;

        public static void Initialize(IStoreListener listener, ConfigurationBuilder builder) {
            store = new Store { products = builder.products, listener = listener };
            // The listener gets OnInitialized immediately, inside this call, and initialization
            // cannot fail. In Unity IAP, initialization completes asynchronously and can fail.
            listener.OnInitialized(store, store);
        }
        // 只給測試用：讓這項商品付款成功
        public static PurchaseProcessingResult CompletePurchase(string productId) =>
            store.listener.ProcessPurchase(new PurchaseEventArgs { purchasedProduct = store.products.WithID(productId) });
    }
}

namespace GoogleMobileAds.Api {
    public class AdRequest {
        public class Builder {
            public AdRequest Build() => new AdRequest();
        }
    }

    public class InterstitialAd {
        bool loaded;
        /// <summary>
        /// The ad unit id is ignored and nothing is requested from Google Mobile Ads.
        /// </summary>
        public InterstitialAd(string adUnitId) { }
        public void LoadAd(AdRequest request) => loaded = true;
        public bool IsLoaded() => loaded;
        public void Show() {
            Debug.Log("（播放廣告）");
            loaded = false;
        }
    }
}
