/*
 * Runs the iOS in-app purchase flow on Unity IAP for one consumable product. InitIOSPurchase
 * registers the product and starts store initialization, and the store then answers with
 * OnInitialized or OnInitializeFailed. After a successful start, DoIapPurchase can begin a
 * purchase, and the store delivers it to ProcessPurchase. ProcessPurchase takes the receipt
 * payload and hands it to an asynchronous server check, which calls the inherited CompletePay on
 * success.
 */
using FensaBex.Common;
using TaldeTec;
using System;
using System.Collections;
using UnityEngine;
using UnityEngine.Purchasing;
using UnityEngine.Purchasing.Security;

public class IOSPurchaseManager : PurchaseManager, IStoreListener {

    private PayService payService;
    /// <summary>
    /// Null until OnInitialized runs; while it is null, DoIapPurchase reports an initialization
    /// failure.
    /// </summary>
    private IStoreController m_Controller;
    /// <summary>
    /// Also set in OnInitialized; RetoreIapPurchase does nothing while it is null.
    /// </summary>
    private IAppleExtensions m_AppleExtensions;
    // Product identifier for the consumable item. This must match the iTunes Connect product ID.

    //iTunes Connect 对应的商品ID，和产品id相同
    private string productId= "YOUR_PRODUCT_ID";

    /// <summary>
    /// 支付宝支付
    /// </summary>
    /// <param name="order"></param>
    public static void payAlipay(string order)
    {

    }

    /// <summary>
    /// 微信支付
    /// </summary>
    /// <param name="AppId"></param>
    /// <param name="PartnerId"></param>
    /// <param name="PrepayId"></param>
    /// <param name="Package"></param>
    /// <param name="Noncestr"></param>
    /// <param name="Timestamp"></param>
    /// <param name="Sign"></param>
    public static void payWxpay(string AppId, string PartnerId, string PrepayId, string Package, string Noncestr, string Timestamp, string Sign)
    {

    }

    public void AliPay(string info)
    {
        Debugger.Log("AliPay");
        Debugger.Log(info);
        if(info == null)  return;

        payAlipay(info);
    }

    public void WeChatPay(WxPayOrderDto order)
    {
        if(order == null) return;
        
        Debugger.Log("WeChatPay");
        
        payWxpay(order.AppId, order.PartnerId, order.PrepayId, order.Package, order.Noncestr, order.Timestamp, order.Sign);
    }

    public void InitIOSPurchase(string productId) {
        PayType = PayType.Login;
        var builder = ConfigurationBuilder.Instance(StandardPurchasingModule.Instance());
        // Clearing first leaves exactly one registered product, the id passed in. That id is also
        // stored for the lookup in DoIapPurchase.
        builder.products.Clear();
        builder.AddProduct(productId, ProductType.Consumable);
        this.productId = productId;
        // Initialization finishes later, through OnInitialized or OnInitializeFailed on this
        // object. payService is resolved right after, so AsyncValidate can use it once purchases
        // arrive.
        UnityPurchasing.Initialize(this, builder);
        payService = uFrame.Kernel.uFrameKernel.Container.Resolve<PayService>();
    }
    public void OnInitialized(IStoreController controller, IExtensionProvider extensions) {

        m_Controller = controller;
        // Confirms every known product, so any transaction still pending is finished before new
        // purchases start.
        for (int i = 0; i < m_Controller.products.all.Length; i++) {
            //进行商品转账消耗
            m_Controller.ConfirmPendingPurchase(m_Controller.products.all[i]);
        }
        m_AppleExtensions = extensions.GetExtension<IAppleExtensions>();

        //设置订阅监听
        m_AppleExtensions.RegisterPurchaseDeferredListener(OnDeferred);
        //恢复商品购买
        m_AppleExtensions.RestoreTransactions((result) => {
        });
    }

    public void OnInitializeFailed(InitializationFailureReason error) {
        // Listeners are told first. The reason only picks which message is logged, and any other
        // reason adds nothing beyond the general line.
        InitPurchaseFail?.Invoke();
        Debugger.Log("Billing failed to initialize!");
        switch (error) {
            case InitializationFailureReason.PurchasingUnavailable:
                Debug.Log("Billing disabled!");
                break;
            case InitializationFailureReason.NoProductsAvailable:
                Debugger.Log("No products available for purchase!");
                break;
        }
    }

    /// <summary>
    /// The callback is used only for the two failure cases: no controller, or the product missing
    /// or unavailable. A purchase that does start reports through ProcessPurchase or
    /// OnPurchaseFailed instead.
    /// </summary>
    public void DoIapPurchase(Action<bool, string> callback = null) {
        if (m_Controller != null) {
            Product product = m_Controller.products.WithID(productId);
            if (product != null && product.availableToPurchase) {
                m_Controller.InitiatePurchase(product);
            } else if (callback != null) {
                callback(false, "该产品已下架");
            }
        } else if (callback != null) {
            callback(false, "初始化失败");
        }
    }

    /// <summary>
    /// 恢复购买
    /// </summary>
    /// <returns></returns>
    public void RetoreIapPurchase() {
        if (m_AppleExtensions == null) {
            return;
        }
        //购买恢复
        
        m_AppleExtensions.RestoreTransactions((result) => {
            // Only a failed restore shows a toast; a successful restore is silent.
            if(!result) {
                TipManager.Instance.Toast("恢复购买失败!");
            }
        });
        
    }



    public PurchaseProcessingResult ProcessPurchase(PurchaseEventArgs e) {
        try {
            // The receipt is a JSON string. Its Payload field is taken out and passed on, and it
            // is null when that field is absent.
            var validator = MiniJSON.jsonDecode(e.purchasedProduct.receipt);
            object value = ((Hashtable)validator)["Payload"];

            AsyncValidate(value);

            PurchaseComplete?.Invoke();
            // Complete is returned on both paths, so the store treats the transaction as finished
            // and does not deliver it again. PurchaseComplete fires before the server check in
            // AsyncValidate has answered.
            return PurchaseProcessingResult.Complete;
        } catch (IAPSecurityException) {
            PurchaseFail?.Invoke();
            Debugger.Log("Invalid receipt, not unlocking content");
            return PurchaseProcessingResult.Complete;
        }
    }

    /// <summary>
    /// ProcessPurchase does not wait for this method. A null payload is ignored. Otherwise the text
    /// goes to ReportManager and then to the pay service, and only a true answer triggers
    /// CompletePay.
    /// </summary>
    private async void AsyncValidate(object receipt) {
        if(receipt == null) return;
        
        ReportManager.GetInstance().UpError(receipt.ToString());
        bool result = await payService.GetIosPay(receipt.ToString());
        if (result) {
            CompletePay();
        }
        
    }


    public void OnPurchaseFailed(Product i, PurchaseFailureReason p) {
        // Neither listener gets the reason; p is only logged.
        PurchaseFail?.Invoke();
        Debugger.LogWarning("purchase failed of reason : " + p.ToString());
    }

    private void OnDeferred(Product item) {
        Debugger.LogWarning("Purchase deferred: " + item.definition.id);
    }
}
