/*
 * Android payment bridge. InitUnityPurchase must run first: it captures the current Unity
 * activity, its application context and a Java plugin object. After that, AliPay and WeChatPay
 * pass order data to that plugin through JNI calls.
 */
using TaldeTec;
using UnityEngine;


public class AndroidPurchaseManager : PurchaseManager {

    private AndroidJavaObject activity;
    private AndroidJavaObject context;
    private AndroidJavaClass pluginClass;
    private AndroidJavaObject pluginObject;
    public override void InitUnityPurchase() {
        base.Awake();

        AndroidJavaClass unityPlayer = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        activity = unityPlayer.GetStatic<AndroidJavaObject>("currentActivity");
        context = activity.Call<AndroidJavaObject>("getApplicationContext");
        pluginClass = new AndroidJavaClass("cn.fensabex.PayUtil.PayActivity");
        pluginObject = new AndroidJavaObject("cn.fensabex.PayUtil.PayActivity");
    }


    public void AliPay(string info) {
        Debugger.Log(info);
        if (activity != null) {
            // The order string is passed on unchanged. If InitUnityPurchase has not run, activity
            // is null and the call is skipped without any error.
            pluginObject.Call("aliPay", activity, info);
        }
    }


    /// <summary>
    /// 微信支付
    /// </summary>
    /// <param name="order"></param>
    public void WeChatPay(WxPayOrderDto order) {
        if (context != null) {
            // The fields go to the Java method by position, so their order must match its
            // parameters. order must not be null, since it is dereferenced without a check.
            pluginObject.Call("weichatPay", activity, context, order.AppId, order.PartnerId, order.PrepayId, order.Package, order.Noncestr, order.Timestamp, order.Sign);
        }
    }

}
