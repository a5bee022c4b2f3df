/*
 * Drives a share panel. Awake binds the platform buttons and close controls from the GameObjectRef
 * and subscribes to the share service's success, fail and cancel events. Callers store arguments
 * with SetCommonArgs, SetQQCommonArgs or SetImage; a button click or InitData(platformType) then
 * sets the platform, builds a fresh ShareContent from those fields and passes it to
 * ShareService.SetShare. Outcomes reach the public actions and, while destoryPanelWhenCallback is
 * true, destroy the panel; OnDestroy drops the subscriptions.
 */
using cn.sharesdk.unity3d;
using FensaBex.Common;
using Newtonsoft.Json;
using TaldeTec;
using System.IO;
using System.Threading.Tasks;
using UnityEngine;
using uFrame.Kernel;
using System;
using System.Collections.Generic;

/// <summary>
/// 三方分享gui界面
/// </summary>
public class ThirdShareGui : uFrameComponent
{
    /// <summary>
    /// Platform picked last by a button or by InitData(platformType). GetShareContent and SetShare
    /// read it, and an Unknown value stops before sharing.
    /// </summary>
    private PlatformType _platformType;
    private GameObject WeChat;//微信群
    private GameObject QQ; //QQ群
    private GameObject QZone; //QQ空间
    private GameObject SinaWeibo; //新浪微博
    private GameObject WeChatMoments; //微信朋友圈

    private ShareContent shareContent;

    private GameObject closeBG;
    private GameObject close;
    private GameObject center;

    /// <summary>
    /// Mirrors whether the background close object is active. InitUI turns it on, and hiding it
    /// also removes that object's click-to-close.
    /// </summary>
    public bool HasMask
    {
        get
        {
            return closeBG.activeSelf;
        }
        set
        {
            closeBG.SetActive(value);
        }

    }
    public System.Action shareSuccess;
    public System.Action shareFail;
    public System.Action shareCancel;
    public System.Action shareCancelClick;

    [HideInInspector]
    public bool destoryPanelWhenCallback = true;

    private string screenShotPath;
    private string text;
    private string title;
    private string site;
    private string url;
    private string titleurl;
    private string siteurl;
    private string imagePath;
    private string imagePathName;
    private string imagePathUrl;
    private string content;

    private int ContentType;
    /// <summary>
    /// Set only by SetQQCommonArgs and cleared by ResetArgs. While it is set, QQ shares take their
    /// title, title url and text from qqShareInfo.
    /// </summary>
    private bool isOnlyQQ;//是否只有qq
    private QQShareInfo qqShareInfo;//qq分享信息
    private bool autoPlay;

    /// <summary>
    /// These subscriptions are undone in OnDestroy; otherwise the shared service would keep calling
    /// the handlers of a destroyed panel.
    /// </summary>
    private void Awake()
    {
        ShareService.Instance.ShareFail += OnShareFail;
        ShareService.Instance.ShareSuccess += OnShareSuccess;
        ShareService.Instance.ShareCancel += OnShareCancel;
        InitUI();
    }

    private void InitUI()
    {
        GameObjectRef _objectRef = transform.GetComponent<GameObjectRef>();
        WeChat = _objectRef["ShareWX"].gameObject;
        QQ = _objectRef["ShareQQ"].gameObject;
        SinaWeibo = _objectRef["ShareWEIBO"].gameObject;
        QZone = _objectRef["ShareQZone"].gameObject;
        WeChatMoments = _objectRef["ShareMoments"].gameObject;
        close = _objectRef["Close"].gameObject;
        closeBG = _objectRef["CloseBG"].gameObject;
        center = _objectRef["Center"].gameObject;
        EventTriggerListener.Get(WeChat).OnClick += OnClick;
        EventTriggerListener.Get(QQ).OnClick += OnClick;
        EventTriggerListener.Get(QZone).OnClick += OnClick;
        EventTriggerListener.Get(SinaWeibo).OnClick += OnClick;
        EventTriggerListener.Get(WeChatMoments).OnClick += OnClick;
        EventTriggerListener.Get(close).OnClick += OnCloseClick;
        EventTriggerListener.Get(closeBG).OnClick += OnCloseClick;
        HasMask = true;
    }

    /// <summary>
    /// 公用构造
    /// </summary>
    public void SetCommonArgs(int ContentType, string text = "", string title = "", string site = "", string url = "", string titleurl = "", string siteurl = "",
                              string imagePath = "", string imagePathName = "", string imagePathUrl = "", string content = "")
    {
        // Resetting first makes omitted arguments empty and clears isOnlyQQ, so nothing carries
        // over from an earlier setup.
        ResetArgs();
        this.ContentType = ContentType;
        this.text = text;
        this.title = title;
        this.site = site;
        this.url = url;
        this.titleurl = titleurl;
        this.siteurl = siteurl;
        this.imagePath = imagePath;
        this.imagePathName = imagePathName;
        this.imagePathUrl = imagePathUrl;
        this.content = content;
    }

    /// <summary>
    /// 公用构造
    /// </summary>
    public void SetQQCommonArgs(int ContentType, QQShareInfo shareInfo)
    {
        // No reset here: text, url and image fields from an earlier SetCommonArgs stay, and only
        // the QQ fields are layered on top.
        isOnlyQQ = true;
        this.ContentType = ContentType;
        qqShareInfo = shareInfo;
    }

    public void SetImage(int ContentType, string imagePath)
    {
        // After the reset, only ContentType and the image path are set, and every other stored
        // argument is empty.
        ResetArgs();
        this.ContentType = ContentType;
        this.imagePath = imagePath;
    }

    public void ResetArgs()
    {
        ContentType = 0;
        text = "";
        title = "";
        site = "";
        url = "";
        siteurl = "";
        titleurl = "";
        imagePath = "";
        imagePathName = "";
        imagePathUrl = "";
        content = "";
        // Clearing this flag is enough to stop qqShareInfo being read; the struct itself is left
        // as is.
        isOnlyQQ = false;
    }

    public void InitData()
    {
        // Checks the service's own PlatformType, not _platformType. Unknown shows the centre
        // button group so the user can pick; any other value hides it. Nothing is shared here.
        if (ShareService.Instance.PlatformType == PlatformType.Unknown)
        {
            SetAutoPlay(false);
            return;
        }

        SetAutoPlay(true);
    }

    private void SetAutoPlay(bool autoPlay)
    {
        this.autoPlay = autoPlay;
        center.gameObject.SetActive(!autoPlay);
    }

    /// <summary>
    /// 需要直接分享到平台
    /// </summary>
    /// <param name="platformType"></param>
    public async void InitData(PlatformType platformType)
    {
        // This is async void, so callers cannot await the share. An Unknown platform still builds
        // the content but skips SetShare.
        _platformType = platformType;
        SetAutoPlay(true);
        await GetShareContent();

        if (_platformType == PlatformType.Unknown)
            return;

        SetShare(shareContent);
    }

    #region 点击按钮分享事件

    public async void PlayShare()
    {
    }

    private async void OnClick(GameObject obj)
    {
        // A click on none of the five buttons leaves _platformType as before, so the share goes to
        // the last chosen platform, or stops if that is Unknown.
        if (WeChat == obj)
        {
            _platformType = PlatformType.WeChat;
        }
        else if (QQ == obj)
        {
            _platformType = PlatformType.QQ;
        }
        else if (QZone == obj)
        {
            _platformType = PlatformType.QZone;
        }
        else if (SinaWeibo == obj)
        {
            _platformType = PlatformType.SinaWeibo;
        }
        else if (WeChatMoments == obj)
        {
            _platformType = PlatformType.WeChatMoments;
        }

        await GetShareContent();

        if (_platformType == PlatformType.Unknown)
            return;

        SetShare(shareContent);
    }

    #endregion

    private async Task GetShareContent()
    {
        shareContent = new ShareContent();

        shareContent.SetContentType(ContentType);
        //设置分享内容
        shareContent.SetShareType(ContentType);

        // Empty and null strings are skipped, so the empty values ResetArgs leaves call none of
        // the matching setters.
        if (!string.IsNullOrEmpty(title))
        {
            shareContent.SetTitle(title);
        }

        if (!string.IsNullOrEmpty(text))
        {
            shareContent.SetText(text);
        }

        if (!string.IsNullOrEmpty(url))
        {
            shareContent.SetUrl(url);
        }
        if (!string.IsNullOrEmpty(site))
        {
            shareContent.SetSite(site);

        }
        if (!string.IsNullOrEmpty(url))
        {
            shareContent.SetSiteUrl(url);
        }

        if (!string.IsNullOrEmpty(titleurl))
        {
            shareContent.SetTitleUrl(titleurl);
        }
        // Only the first non-empty image source is used: image url, then local path, then a
        // texture name written to disk by SaveIcon. For example, with no url and imagePath
        // "a.png", that path is set and imagePathName is ignored.
        if (!string.IsNullOrEmpty(imagePathUrl))
        {
            shareContent.SetImageUrl(imagePathUrl);
        }
        else if (!string.IsNullOrEmpty(imagePath))
        {
            shareContent.SetImagePath(imagePath);
        }
        else if (!string.IsNullOrEmpty(imagePathName))
        {
            var path = await SaveIcon(imagePathName);
            shareContent.SetImagePath(path);
        }

        ExShareContent(shareContent);
        //QQ分享的额外处理
        QQShareContent(shareContent);
    }

    private void ExShareContent(ShareContent shareContent)
    {
        if (_platformType == PlatformType.WeChat)
        {
            // Only WeChat falls back to the current city scenic name, and only when the title is
            // exactly empty; a null title skips the fallback.
            if (title == "")
            {
                shareContent.SetTitle(LBSService.Instance.CityScenicsCode.name);
            }
        }
    }

    private void QQShareContent(ShareContent shareContent)
    {
        if (_platformType == PlatformType.QQ)
        {
            if (isOnlyQQ)
            {
                shareContent.SetTitle(qqShareInfo.title);
                shareContent.SetTitleUrl(qqShareInfo.titleurl);
                shareContent.SetText(qqShareInfo.text);
            }
        }
    }

    private void FinishShot(string v1, Texture2D t2d)
    {
        SetShare(shareContent);
    }

    private void SetShare(ShareContent shareContent)
    {
        if (shareContent != null)
            ShareService.Instance.SetShare(_platformType, shareContent);
    }

    private void OnCloseClick(GameObject obj)
    {
        // Raises shareCancelClick rather than shareCancel, so owners can tell a manual close from
        // a cancel reported by the service.
        shareCancelClick?.Invoke();
        if (destoryPanelWhenCallback)
        {
            Destroy(gameObject);
        }
    }

    protected override void OnDestroy()
    {
        ClerShareEvents();

        shareContent = null;
    }

    public void SetPlatformType(List<PlatformType> data)
    {
        // All five buttons are hidden first, so only listed platforms show and a null list leaves
        // none. Each shown button moves to the end, so the fixed check order sets the layout, not
        // the list order.
        WeChat.SetActive(false);
        QQ.SetActive(false);
        SinaWeibo.SetActive(false);
        WeChatMoments.SetActive(false);
        QZone.SetActive(false);

        if (data == null)
        {
            Debugger.LogError("类型不能传null");
            return;
        }

        if (data.Contains(PlatformType.WeChat))
        {
            WeChat.SetActive(true);
            WeChat.transform.SetAsLastSibling();
        }
        if (data.Contains(PlatformType.QQ))
        {
            QQ.SetActive(true);
            QQ.transform.SetAsLastSibling();
        }
        if (data.Contains(PlatformType.SinaWeibo))
        {
            SinaWeibo.SetActive(true);
            SinaWeibo.transform.SetAsLastSibling();
        }
        if (data.Contains(PlatformType.WeChatMoments))
        {
            WeChatMoments.SetActive(true);
            WeChatMoments.transform.SetAsLastSibling();
        }
        if (data.Contains(PlatformType.QZone))
        {
            QZone.SetActive(true);
            QZone.transform.SetAsLastSibling();
        }
    }

    #region 监听分享状态更改

    /// <summary>
    /// All three handlers follow this pattern: run the owner's callback if it is set, then destroy
    /// the panel when the flag allows.
    /// </summary>
    private void OnShareSuccess()
    {
        if (shareSuccess != null)
        {

            shareSuccess();
        }
        if (destoryPanelWhenCallback)
        {

            Destroy(gameObject);
        }
    }

    private void OnShareFail()
    {
        if (shareFail != null)
        {
            shareFail();
        }
        if (destoryPanelWhenCallback)
        {
            Destroy(gameObject);
        }
    }

    private void OnShareCancel()
    {
        if (shareCancel != null)
        {
            shareCancel();
        }
        if (destoryPanelWhenCallback)
        {
            Destroy(gameObject);
        }

    }

    private void ClerShareEvents()
    {
        if (ShareService.Instance.ShareFail != null)
        {
            ShareService.Instance.ShareFail -= OnShareFail;
        }
        if (ShareService.Instance.ShareSuccess != null)
        {
            ShareService.Instance.ShareSuccess -= OnShareSuccess;
        }
        if (ShareService.Instance.ShareCancel != null)
        {
            ShareService.Instance.ShareCancel -= OnShareCancel;
        }
    }

    #endregion

    public async Task<string> SaveIcon(string filename)
    {
        // An existing file of that name is deleted and rewritten, so each call writes fresh PNG
        // bytes from the current texture.
        var imagePath = PathForFile(filename + ".png");
        if (File.Exists(imagePath))
        {
            File.Delete(imagePath);
        }
        
        var texture = await ResourceService.Instance.LoadTexture2DAsync(filename);
        var b = texture.EncodeToPNG();
        File.WriteAllBytes(imagePath, b);
        return imagePath;
    }

    public string PathForFile(string filename)
    {
        if (Application.platform == RuntimePlatform.IPhonePlayer)
        {
            // On iOS this drops the last five characters, then the last path segment, and appends
            // Documents. For example, /x/app/Documents becomes /x/app/Docu, then /x/app, giving
            // /x/app/Documents/name.png.
            string path = Application.persistentDataPath.Substring(0, Application.persistentDataPath.Length - 5);

            path = path.Substring(0, path.LastIndexOf('/'));
            return Path.Combine(Path.Combine(path, "Documents"), filename);
        }
        else if (Application.platform == RuntimePlatform.Android)
        {
            // On Android this uses the parent folder of persistentDataPath, so /a/b/files gives
            // /a/b/name.png.
            string path = Application.persistentDataPath;
            path = path.Substring(0, path.LastIndexOf('/'));
            return Path.Combine(path, filename);
        }
        else
        {
            string path = Application.dataPath;
            path = path.Substring(0, path.LastIndexOf('/'));
            return Path.Combine(path, filename);
        }
    }
}

/// <summary>
/// A value type: SetQQCommonArgs stores a copy, so later changes to the caller's variable do not
/// reach the panel.
/// </summary>
public struct QQShareInfo
{
    public string title { get; set; }
    public string titleurl { get; set; }
    public string text { get; set; }
}
