// Stand-in for the UniWebView plug-in (a native web view), written from the game's calls. Nothing
// is drawn: Load fetches the page over HTTP and reports it loaded (with its status code) or failed.
using System;
using UnityEngine;
using UnityEngine.Networking;

public class UniWebView : MonoBehaviour
{
    public delegate bool ShouldCloseDelegate(UniWebView webView);
    public delegate void PageFinishedDelegate(UniWebView webView, int statusCode, string url);
    public delegate void PageErrorReceivedDelegate(UniWebView webView, int errorCode, string errorMessage);

    public event ShouldCloseDelegate OnShouldClose;
    public event PageFinishedDelegate OnPageFinished;
    public event PageErrorReceivedDelegate OnPageErrorReceived;

    public RectTransform ReferenceRectTransform { get; set; }
    public string Url { get; private set; }
    public bool IsShowing { get; private set; }

    public void SetShowToolbar(bool show, bool animated = false, bool onTop = true, bool adjustInset = false) { }
    public void SetBouncesEnabled(bool enabled) { }
    public void Show() { IsShowing = true; }
    public void Hide() { IsShowing = false; }
    public void Reload() { if (Url != null) Load(Url); }

    public void Load(string url)
    {
        Url = url;
        StartCoroutine(Fetch(url));
    }

    System.Collections.IEnumerator Fetch(string url)
    {
        var request = UnityWebRequest.Get(url);
        yield return request.SendWebRequest();
        if (request.isNetworkError) OnPageErrorReceived?.Invoke(this, -1, request.error);
        else OnPageFinished?.Invoke(this, (int)request.responseCode, url);
    }

    /// <summary>Host: the user closes the page (the back button of the web view).</summary>
    public bool HostClose() { return OnShouldClose == null || OnShouldClose(this); }
}
