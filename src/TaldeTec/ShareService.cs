/*
 * Wraps the ShareSDK component on its GameObject. It shares content to a platform, starts
 * authorization, fetches user info, and turns the SDK's results into calls to the public callback
 * fields. Awake finds or adds the component and installs the three result handlers, and Setup
 * publishes this object as Instance. Each Set builder returns a new ShareContent with one value
 * filled, which SetShare hands to the SDK. Callers subscribe to the callbacks before starting a
 * request, as ShareMainController does.
 */
using UnityEngine;
using System.Collections;
using System;

namespace TaldeTec {
    public class ShareService : ShareServiceBase {
	    private const string MonoSingleName = "ShareService";
	    private static GameObject monoSingle;
	    private static ShareService instance;
	    /// <summary>
	    /// Static, so every ShareService uses one SDK reference. It is null until Awake runs, and
	    /// SetShare, SetAuthorize and SetGetUserInfo throw before then.
	    /// </summary>
	    private static cn.sharesdk.unity3d.ShareSDK ssdk;
	    
	    /// <summary>
	    /// Raised by ShareResultHandler with no arguments; callers add and remove their own
	    /// subscribers.
	    /// </summary>
	    public Action ShareSuccess;
	    public Action ShareFail;
	    public Action ShareCancel;
	    
	    /// <summary>
	    /// Raised by AuthResultHandler: success carries the user ID, while failure and cancel carry
	    /// the result encoded as JSON.
	    /// </summary>
	    public Action<string> LoginSuccess;
	    public Action<string> LoginFail;
	    public Action<string> LoginCancel;
		
	    /// <summary>
	    /// Raised by GetUserInfoResultHandler, each with the full result encoded as JSON.
	    /// </summary>
	    public Action<string> InfoSuccess;
	    public Action<string> InfoFail;
	    public Action<string> InfoCancel;
	    
	    /// <summary>
	    /// Holds the platform of the last successful authorization; the PlatformType property reads
	    /// and writes it.
	    /// </summary>
	    private cn.sharesdk.unity3d.PlatformType platformType;

	    public override void Setup() {
            base.Setup();
		    // Instance stays null until this runs, so callers that read ShareService.Instance
		    // earlier get null.
		    instance = this;
	    }
		

	    public static bool HasInstance {
		    get { return instance != null; }
	    }

	    /// <summary>
	    /// Returns the existing instance without creating one; it is null before Setup.
	    /// </summary>
	    public static ShareService InitInstance() {
		    return instance;
	    }

        public cn.sharesdk.unity3d.PlatformType PlatformType {
	        get => platformType;
	        set => platformType = value;
        }

	    public static ShareService Instance {
		    get {
			    return instance;
		    }
	    }
	    
	    void Awake() {
		    ssdk = this.gameObject.GetComponent<cn.sharesdk.unity3d.ShareSDK>();
		    if(ssdk == null) {
				ssdk = this.gameObject.AddComponent<cn.sharesdk.unity3d.ShareSDK>();
			}
			InitHandler();
	    }
	    
	    //初始化分享事件，请在Awake函数时调用
	    public void InitHandler() {
		    // With no SDK component there is nowhere to install the handlers, so the call does
		    // nothing.
		    if(ssdk == null) {
				return;
			}
		   	ssdk.shareHandler = ShareResultHandler;
			ssdk.authHandler = AuthResultHandler;
			ssdk.showUserHandler = GetUserInfoResultHandler;
	    }
        
        
	    //-------------------------分享相关功能-------------
	    //分享纯文本
	    public cn.sharesdk.unity3d.ShareContent SetText(string text) {
		    // The builders do not combine. Each returns new content with one value set, so sending
		    // a title and text together means calling both setters on the same ShareContent.
		    cn.sharesdk.unity3d.ShareContent content = new cn.sharesdk.unity3d.ShareContent();
		    content.SetShareType((int)cn.sharesdk.unity3d.ContentType.Text);
		    content.SetText(text);
		    return content;
	    }
	    
	    public cn.sharesdk.unity3d.ShareContent SetTitle(string text) {
		    cn.sharesdk.unity3d.ShareContent content = new cn.sharesdk.unity3d.ShareContent();
		    content.SetShareType((int)cn.sharesdk.unity3d.ContentType.Text);
		    content.SetTitle(text);
		    return content;
	    }
	    
	    public cn.sharesdk.unity3d.ShareContent SetTitleurl(string text) {
		    cn.sharesdk.unity3d.ShareContent content = new cn.sharesdk.unity3d.ShareContent();
		    content.SetShareType((int)cn.sharesdk.unity3d.ContentType.Text);
		    content.SetTitleUrl(text);
		    return content;
	    }

	    /// <summary>
	    /// 网络图片分享(非QQ)
	    /// </summary>
	    /// <param name="text"></param>
	    /// <returns></returns>
	    public cn.sharesdk.unity3d.ShareContent SetImageUrl(string text) {
		    cn.sharesdk.unity3d.ShareContent content = new cn.sharesdk.unity3d.ShareContent();
		    content.SetShareType((int)cn.sharesdk.unity3d.ContentType.Image);
		    content.SetImageUrl(text);
		    return content;
	    }

	    /// <summary>
	    /// 网页url(QQ分享)
	    /// </summary>
	    /// <param name="text"></param>
	    /// <returns></returns>
	    public cn.sharesdk.unity3d.ShareContent SetUrl(string text) {
		    cn.sharesdk.unity3d.ShareContent content = new cn.sharesdk.unity3d.ShareContent();
		    content.SetShareType((int)cn.sharesdk.unity3d.ContentType.Webpage);
		    content.SetUrl(text);
		    return content;
	    }

	    /// <summary>
	    /// 本地图片分享
	    /// </summary>
	    /// <param name="text"></param>
	    /// <returns></returns>
	    public cn.sharesdk.unity3d.ShareContent SetImagePath(string text) {
		    cn.sharesdk.unity3d.ShareContent content = new cn.sharesdk.unity3d.ShareContent();
		    content.SetShareType((int)cn.sharesdk.unity3d.ContentType.Image);
		    content.SetImagePath(text);
		    return content;
	    }

	    /// <summary>
	    /// 分享入口
	    /// </summary>
	    /// <param name="type"></param>
	    /// <param name="content"></param>
	    public void SetShare(cn.sharesdk.unity3d.PlatformType type, cn.sharesdk.unity3d.ShareContent content) {
		    // The outcome of the request arrives through ShareResultHandler, not as a return
		    // value.
		    ssdk.ShareContent(type, content);
	    }

	    /// <summary>
	    /// 授权入口
	    /// </summary>
	    /// <param name="platformType"></param>
	    public void SetAuthorize(cn.sharesdk.unity3d.PlatformType platformType) {
		    ssdk.Authorize(platformType);
	    }

	    public void SetGetUserInfo(cn.sharesdk.unity3d.PlatformType platformType) {
		    ssdk.GetUserInfo(platformType);
	    }

	    //分享回调函数
	    void ShareResultHandler(int reqID, cn.sharesdk.unity3d.ResponseState state, cn.sharesdk.unity3d.PlatformType type, Hashtable result) {
		    // Any state other than success, failure or cancel raises no callback.
		    if(state == cn.sharesdk.unity3d.ResponseState.Success)
		    {
			    MonoBehaviour.print("share result :");
			    MonoBehaviour.print(MiniJSON.jsonEncode(result));
			    ShareSuccess?.Invoke();
		    }
		    else if(state == cn.sharesdk.unity3d.ResponseState.Fail)
		    {
			    MonoBehaviour.print ("fail! throwable stack = " + result ["stack"] + "; error msg = " + result ["msg"]);
			    ShareFail?.Invoke();
		    }
		    else if(state == cn.sharesdk.unity3d.ResponseState.Cancel) {
			    MonoBehaviour.print ("cancel !");
			    ShareCancel?.Invoke();
		    }
	    }
	    
	    //授权回调函数
	    void AuthResultHandler (int reqID, cn.sharesdk.unity3d.ResponseState state, cn.sharesdk.unity3d.PlatformType type, Hashtable result) {
		    if(state == cn.sharesdk.unity3d.ResponseState.Success)
		    {
			    // On success, the reported result is replaced by the stored auth info for that
			    // platform. Only QQ and WeChat raise LoginSuccess, and other platforms succeed
			    // without a callback. If the info has no "userID" entry, calling ToString on null
			    // throws.
			    platformType = type;
			    result = ssdk.GetAuthInfo(platformType);
			    Debug.Log (string.Format ("result:{0}", result));
			    MonoBehaviour.print ("authorize success !");
			    if (type == cn.sharesdk.unity3d.PlatformType.QQ)
			    {
				    LoginSuccess?.Invoke(result["userID"].ToString());
			    }
			    else if (type == cn.sharesdk.unity3d.PlatformType.WeChat)
			    {
				    LoginSuccess?.Invoke(result["userID"].ToString());
			    }
			
		    }
		    else if(state == cn.sharesdk.unity3d.ResponseState.Fail)
		    {
			    MonoBehaviour.print ("fail! throwable stack = " + result ["stack"] + "; error msg = " + result ["msg"]);
			    // Failure and cancel pass the original result as JSON rather than a user ID.
			    LoginFail?.Invoke(MiniJSON.jsonEncode(result));
		    }
		    else if(state == cn.sharesdk.unity3d.ResponseState.Cancel) {
			    MonoBehaviour.print ("cancel !");
			    LoginCancel?.Invoke(MiniJSON.jsonEncode(result));
		    }
	    }

	    void GetUserInfoResultHandler (int reqID, cn.sharesdk.unity3d.ResponseState state, cn.sharesdk.unity3d.PlatformType type, Hashtable result) {
		    if(state == cn.sharesdk.unity3d.ResponseState.Success)
		    {
			    MonoBehaviour.print ("get user info result :");
			    MonoBehaviour.print (MiniJSON.jsonEncode (result));
			    InfoSuccess?.Invoke(MiniJSON.jsonEncode(result));
		    }
		    else if(state == cn.sharesdk.unity3d.ResponseState.Fail)
		    {
			    MonoBehaviour.print ("fail! throwable stack = " + result ["stack"] + "; error msg = " + result ["msg"]);
			    InfoFail?.Invoke(MiniJSON.jsonEncode(result));
		    }
		    else if(state == cn.sharesdk.unity3d.ResponseState.Cancel) {
			    MonoBehaviour.print ("cancel !");
			    InfoCancel?.Invoke(MiniJSON.jsonEncode(result));
		    }		
	    }
	    
	    //关于获取回调函数的对象类型转化
	    private string GetHashValue(Hashtable ht,string htKey)
	    {
		    // Compares the string form of each key with htKey and logs every entry it visits. It
		    // returns the first match's value, or an empty string when no key matches or the table
		    // is empty. A null value under the matched key throws.
		    foreach (DictionaryEntry de in ht) {
			    Debugger.Log("key="+de.Key+"  value="+de.Value);
			    if (htKey==de.Key.ToString()) {
				    return de.Value.ToString();
			    }	
		    }
		    return "";
	    }

	    // Update is called once per frame
	    void Update () {
		    
	    }
    }
}
