/*
 * Base purchase manager shared by the platform managers. It holds the result Actions, the
 * paySuccess notifier and a lazily created singleton. Of the PayResult methods, only success goes
 * on to CompletePay; cancel and failure only show a toast, and none of them read the info string.
 */
using FensaBex.Common;
using TaldeTec;
using System;
using uFrame.Kernel;
using UniRx;
using UnityEngine;

public class PurchaseManager : uFrameComponent {

    public Action InitPurchaseFail;
    public Action PurchaseComplete;
    public Action PurchaseFail;

    #region 


    const string MonoSingleName = "PurchaseManager";
    static GameObject monoSingle;//启动脚步单例

    static PurchaseManager instance = null;

    private bool destroyed { get; set; }

    public static bool HasInstance { get { return instance != null; } }
    public static PurchaseManager InitInstance()
    {
        return PurchaseManager.Instance;
    }
    /// <summary>
    /// Finds a GameObject named PurchaseManager, or creates one under CoreMgr, then reuses or adds
    /// a component; the component it adds is the base class. DontDestroyOnLoad is applied only when
    /// the object sits at the scene root, because Unity only accepts root objects there.
    /// </summary>
    public static PurchaseManager Instance {
        get {
            if (monoSingle == null) {
                monoSingle = GameObject.Find(MonoSingleName);
                if (monoSingle == null) {
                    monoSingle = new GameObject();
                    monoSingle.name = MonoSingleName;
                    monoSingle.transform.SetParent(CoreMgr.Instance.transform);
                }
            }
            if (instance == null) {
                instance = monoSingle.GetComponent<PurchaseManager>();
                if (instance == null) {
                    instance = monoSingle.AddComponent<PurchaseManager>();
                }
                if (monoSingle.transform.parent == null) {
                    DontDestroyOnLoad(monoSingle);
                }
            }
            return instance;
        }
    }


    #endregion 



    public  Delegates.Notifier paySuccess;


    public PayType PayType;

    protected virtual void Awake() {
    }


    /// <summary>
    /// IOS初始化IAP内购
    /// </summary>
    public virtual void InitUnityPurchase() {
    }


    public void PayResultSuccess(string info)
    {
        CompletePay();
    }
    public void PayResultCancel(string info)
    {
        TipManager.Instance.Toast("支付取消");
    }
    public void PayResultFail(string info)
    {
        TipManager.Instance.Toast("支付错误");
    }

    public void CompletePay()
    {
            // The null check is needed because paySuccess has no handler until some caller assigns
            // one.
            if(paySuccess!=null)
                paySuccess();
    }
}
