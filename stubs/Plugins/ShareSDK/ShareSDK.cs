// Stand-in for Mob's ShareSDK Unity plug-in (cn.sharesdk.unity3d), written from the game's calls.
// There is no WeChat, QQ or Weibo here: a share succeeds, and a sign-in (authorise) succeeds with
// the platform's user id for this device; each answer comes on the next frame, as the SDK's
// callback would. What the user does in the other app can be told first, as a native callback to
// the object that holds the SDK: `send ShareService AnswerNext Cancel` (or Fail) for the next share
// or sign-in.
using System.Collections;
using UnityEngine;

namespace cn.sharesdk.unity3d
{
    public enum PlatformType
    {
        Unknown = 0, SinaWeibo = 1, TencentWeibo = 2, DouBan = 5, QZone = 6, Renren = 7, Kaixin = 8, Facebook = 10, Twitter = 11,
        WeChat = 22, WeChatMoments = 23, WeChatFavorites = 37, QQ = 24, Any = 999
    }

    public enum ContentType { Auto = 0, Text = 1, Image = 2, Webpage = 4, Music = 5, Video = 6, App = 7, File = 8, Emoji = 9 }

    public enum ResponseState { Begin = 0, Success = 1, Fail = 2, Cancel = 3 }

    public class ShareContent
    {
        readonly Hashtable m_Content = new Hashtable();
        public void SetText(string text) { m_Content["text"] = text; }
        public void SetTitle(string title) { m_Content["title"] = title; }
        public void SetTitleUrl(string url) { m_Content["titleUrl"] = url; }
        public void SetImagePath(string path) { m_Content["imagePath"] = path; }
        public void SetImageUrl(string url) { m_Content["imageUrl"] = url; }
        public void SetUrl(string url) { m_Content["url"] = url; }
        public void SetSite(string site) { m_Content["site"] = site; }
        public void SetSiteUrl(string url) { m_Content["siteUrl"] = url; }
        public void SetShareType(int type) { m_Content["type"] = type; }
        public void SetContentType(int type) { m_Content["type"] = type; }
        public Hashtable GetContent() { return m_Content; }
    }

    public class ShareSDK : MonoBehaviour
    {
        public delegate void EventHandler(int reqID, ResponseState state, PlatformType type, Hashtable data);

        public EventHandler shareHandler;
        public EventHandler authHandler;
        public EventHandler showUserHandler;

        int m_ReqId;
        readonly Hashtable m_Authorized = new Hashtable();
        ResponseState m_Next = ResponseState.Success;

        /// <summary>The user's answer in the other app to the next share or sign-in: Success, Cancel or Fail.</summary>
        public void AnswerNext(string state) { m_Next = (ResponseState)System.Enum.Parse(typeof(ResponseState), state, true); }

        ResponseState TakeAnswer()
        {
            var state = m_Next;
            m_Next = ResponseState.Success;
            return state;
        }

        static Hashtable Failure() { return new Hashtable { { "msg", "failed in the other app" }, { "stack", "" } }; }

        /// <summary>What was last shared, for the host to read.</summary>
        public static Hashtable LastShared { get; private set; }

        static string UserId(PlatformType type) { return type.ToString().ToLowerInvariant() + "-" + SystemInfo.deviceUniqueIdentifier; }

        public int ShareContent(PlatformType platform, ShareContent content)
        {
            int id = ++m_ReqId;
            var state = TakeAnswer();
            if (state == ResponseState.Success) LastShared = content.GetContent();
            var data = state == ResponseState.Fail ? Failure() : new Hashtable(content.GetContent());
            EngineHost.Post(() => shareHandler?.Invoke(id, state, platform, data));
            return id;
        }

        public int Authorize(PlatformType platform)
        {
            int id = ++m_ReqId;
            var state = TakeAnswer();
            if (state == ResponseState.Success) m_Authorized[platform] = true;
            var data = state == ResponseState.Success ? GetAuthInfo(platform) : state == ResponseState.Fail ? Failure() : new Hashtable();
            EngineHost.Post(() => authHandler?.Invoke(id, state, platform, data));
            return id;
        }

        public int GetUserInfo(PlatformType platform)
        {
            int id = ++m_ReqId;
            var info = new Hashtable { { "userID", UserId(platform) }, { "nickname", platform + " user" } };
            EngineHost.Post(() => showUserHandler?.Invoke(id, ResponseState.Success, platform, info));
            return id;
        }

        public Hashtable GetAuthInfo(PlatformType platform)
        {
            return new Hashtable { { "userID", UserId(platform) }, { "token", "token-" + UserId(platform) } };
        }

        public bool IsAuthorized(PlatformType platform) { return m_Authorized.ContainsKey(platform); }
        public void CancelAuthorize(PlatformType platform) { m_Authorized.Remove(platform); }
    }
}
