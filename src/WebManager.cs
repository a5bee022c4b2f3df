/*
 * Wraps one UniWebView component on a persistent singleton object and turns its events into two
 * plain Actions. Awake creates the view. SetView and OpenWeb recreate it after CloseWeb has
 * destroyed it, while ReLoad, Show and Hide expect it to exist.
 */
using FensaBex.Common;
using UnityEngine;
using UnityEngine.UI;

public class WebManager : MonoBehaviour {
    const string MonoSingleName = "WebManager";
    static GameObject monoSingle;//启动脚步单例
    static WebManager instance = null;


    public static WebManager Instance {
        get {
            if (monoSingle == null) {
                monoSingle = GameObject.Find(MonoSingleName);
                if (monoSingle == null) {
                    monoSingle = new GameObject(MonoSingleName);
                    monoSingle.transform.SetParent(CoreMgr.Instance.transform);
                }
            }
            if (instance == null) {
                instance = monoSingle.GetComponent<WebManager>();
                if (instance == null) {
                    instance = monoSingle.AddComponent<WebManager>();
                }
                // This only runs for an object found at the scene root; an object created above
                // has CoreMgr as its parent.
                if (monoSingle.transform.parent == null) {
                    DontDestroyOnLoad(monoSingle);
                }
            }
            return instance;
        }
    }

    UniWebView uniWebView;

    public System.Action OnPageFinish;

    public System.Action OnShouldClose;


    void Awake() {
        CreateView();
    }


    public void CreateView() {
        uniWebView = gameObject.AddComponent<UniWebView>();
        uniWebView.SetShowToolbar(false, false, true, false);
        uniWebView.SetBouncesEnabled(false);
        uniWebView.OnShouldClose += (UniWebView webView) => {
            Debugger.Log("webView OnShouldClose");
            OnShouldClose?.Invoke();
            // Listeners are told first; returning true lets the close go ahead.
            return true;
        };
        uniWebView.OnPageFinished += (UniWebView view, int code, string url) => {
            Debugger.Log("加载web完成！");
            OnPageFinish?.Invoke();
        };
        uniWebView.OnPageErrorReceived += (UniWebView view, int code, string msg) => {
            // A load error also raises OnPageFinish, so listeners get the same signal whether the
            // page loaded or failed.
            OnPageFinish?.Invoke();
        };

    }

    public void SetView(RectTransform rectTransform) {
        if (uniWebView == null) {
            CreateView();
        }
        // The web view follows this RectTransform's area for its position and size.
        uniWebView.ReferenceRectTransform = rectTransform;
    }



    public void OpenWeb(string url) {
        if (uniWebView == null) {
            CreateView();
        }
        uniWebView.Show();
        uniWebView.Load(url);
    }


    public void ReLoad() {
        uniWebView.Reload();
    }

    public void Show() {
        uniWebView.Show();
    }

    public void Hide() {
        uniWebView.Hide();
    }
    public void CloseWeb() {
        if (uniWebView != null) {
            // Destroys only the component. The next OpenWeb or SetView adds a fresh one with the
            // same settings and handlers.
            Destroy(uniWebView);
        }
        uniWebView = null;
    }




}
