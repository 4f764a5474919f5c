/*
 * Sets up in-app purchasing with two products, a consumable and a non-consumable, and turns
 * finished purchases into saved game rewards. Start asks for initialization only while the static
 * controller is still unset. The buy methods reach InitiatePurchase only after OnInitialized has
 * stored both the controller and the extension provider. The store then calls back
 * ProcessPurchase, which writes PlayerPrefs and updates the _00_GameControl on the same
 * GameObject, or OnPurchaseFailed.
 */
using UnityEngine;
using UnityEngine.Purchasing;

public class Purchaser : MonoBehaviour, IStoreListener {
    // 一個控制購買的 Controller
    private static IStoreController m_StoreController;
    // 一個從 IAP 平台拿取 平台獨有功能 的拓 Provider
    private static IExtensionProvider m_StoreExtensionProvider;
    // 購買成功會顯示的面板
    public GameObject Thanks_Obj;

    public static string Koban_100 = "koban1000";
    public static string AD_Remove = "ads_remove";


    private void Awake() {
    }
    void Start() {
        //如果controller為空就進行初始化
        if (m_StoreController == null) {
            InitializePurchasing();
        }
    }
    /// <summary>
    /// 初始化
    /// </summary>
    public void InitializePurchasing() {//初始化
        // Stops UnityPurchasing.Initialize from running again once OnInitialized has stored both
        // handles.
        if (IsInitialized()) {
            return;
        }
        // 利用 ConfigureationBulider.instance 並附上數據(數據要照著商品)
        var bulider = ConfigurationBuilder.Instance(StandardPurchasingModule.Instance());
        // 加入消耗品ID
        bulider.AddProduct(Koban_100, ProductType.Consumable);
        // 加入非消耗品ID
        bulider.AddProduct(AD_Remove, ProductType.NonConsumable);
        // The result arrives later through OnInitialized or OnInitializeFailed; until then a
        // purchase attempt only logs the failure branch.
        UnityPurchasing.Initialize(this, bulider);
    }
    public void BuyConsumable() {
        BuyProductID(Koban_100);
    }

    public void BuyNonConsumable() {
        BuyProductID(AD_Remove);
    }
    /// <summary>
    /// 找商品
    /// </summary>
    /// <param name="productId"></param>
    private void BuyProductID(string productId) {
        //是否初始化
        if (IsInitialized()) {
            //找要購買的商品
            Product Pro = m_StoreController.products.WithID(productId);
            //判斷是否有商品&是否可購買商品
            if (Pro != null && Pro.availableToPurchase) {
                Debug.Log(string.Format("購買產品: '{0}'", Pro.definition.id));
                //開始購買
                m_StoreController.InitiatePurchase(Pro);
            } else {
                Debug.Log("產品ID找尋失敗，或該商品已經無法購買");
            }
        } else {
            Debug.Log("初始化失敗");
        }
    }
    // 檢查初始化是否成功
    private bool IsInitialized() {
        return m_StoreController != null && m_StoreExtensionProvider != null;
    }

    //---------------------------------------IStoreListener 以下----------------------------------------------

    /// <summary>
    /// 當內購完成初始化
    /// </summary>
    /// <param name="controller"></param>
    /// <param name="extensions"></param>
    public void OnInitialized(IStoreController controller, IExtensionProvider extensions) {
        Debug.Log("初始化成功");
        m_StoreController = controller;
        m_StoreExtensionProvider = extensions;
    }
    /// <summary>
    /// 當購買完成後
    /// </summary>
    /// <param name="args"></param>
    /// <returns></returns>
    public PurchaseProcessingResult ProcessPurchase(PurchaseEventArgs args) {
        // Ordinal comparison, so ids must match exactly, including case.
        if (string.Equals(args.purchasedProduct.definition.id, Koban_100, System.StringComparison.Ordinal)) {
            Debug.Log("贊助成功，贈送給你1500小判");
            // Adds 1500 to the saved "Koban" total, which reads as 0 if the key is missing; the
            // counters, pointer effect and reward animation follow.
            PlayerPrefs.SetInt("Koban", PlayerPrefs.GetInt("Koban") + 1500);
            GetComponent<_00_GameControl>().Coin_Re();
            GetComponent<_00_GameControl>().Money_J();
            GetComponent<_00_GameControl>().GetAnim.Openthis(1500);
        } else if (string.Equals(args.purchasedProduct.definition.id, AD_Remove, System.StringComparison.Ordinal)) {
            Debug.Log("感謝你購買移除廣告!");
            // Settings.OnOff_AD, Koban_Calculation and Get_Koban_Save treat "Commodity0" == 99 as
            // owned.
            PlayerPrefs.SetInt("Commodity0", 99);
            PlayerPrefs.SetInt("Commodity1", 99);
            Thanks_Obj.gameObject.SetActive(true);
        } else {
            Debug.Log("發生錯誤，無法辨識商品!");
        }
        // Complete tells the store the purchase is finished, even for an unrecognized id, so it is
        // not delivered again.
        return PurchaseProcessingResult.Complete;
    }
    /// <summary>
    /// 當購買失敗
    /// </summary>
    /// <param name="product"></param>
    /// <param name="failureReason"></param>
    public void OnPurchaseFailed(Product product, PurchaseFailureReason failureReason) {
        Debug.Log(string.Format("購買失敗: '{0}', PurchaseFailureReason: {1}", product.definition.storeSpecificId, failureReason));
    }
    /// <summary>
    /// 當初始化失敗
    /// </summary>
    /// <param name="error"></param>
    public void OnInitializeFailed(InitializationFailureReason error) {
        Debug.Log("初始化失敗，初始化失敗原因為:" + error);
    }
}
