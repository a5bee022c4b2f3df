// Stands in for the phone's pay plug-in (Java class cn.fensabex.PayUtil.PayActivity, reached through
// AndroidJavaObject): there is no Alipay or WeChat here, so every payment it is asked for ends
// unpaid, reported back as the plug-in does, by UnitySendMessage to PurchaseManager.
using UnityEngine;

namespace TaldeTecPlayer
{
    public static class PayBridge
    {
        const string PayActivity = "cn.fensabex.PayUtil.PayActivity";

        public static void Register()
        {
            AndroidJavaObject.CallObserver += (className, method, args) =>
            {
                if (className == PayActivity && (method == "aliPay" || method == "weichatPay"))
                    EngineHost.Post(() => EngineHost.UnitySendMessage("PurchaseManager", "PayResultFail", "unpaid"));
            };
        }
    }
}
