// Engine stand-in (not Unity's code): UnityWebRequest and WWW doing real HTTP with HttpClient,
// and reading local files for file:// addresses. The request runs off the frame loop; its
// results are read on the loop once the task is done. The stepped clock waits for it.
using System;
using System.IO;
using System.Net.Http;
using System.Threading.Tasks;

namespace UnityEngine.Networking
{
    public class UploadHandler : IDisposable
    {
        internal byte[] m_Data;
        public byte[] data { get { return m_Data; } }
        public string contentType { get; set; }
        public void Dispose() { }
    }

    public sealed class UploadHandlerRaw : UploadHandler
    {
        public UploadHandlerRaw(byte[] data) { m_Data = data; }
    }

    public class DownloadHandler : IDisposable
    {
        internal byte[] m_Data;
        internal bool m_Done;
        public bool isDone { get { return m_Done; } }
        public byte[] data { get { return m_Data; } }
        public string text { get { return m_Data == null ? "" : System.Text.Encoding.UTF8.GetString(m_Data); } }
        internal virtual void Receive(byte[] body) { m_Data = body; m_Done = true; }
        public void Dispose() { }
    }

    public sealed class DownloadHandlerBuffer : DownloadHandler
    {
        public static string GetContent(UnityWebRequest www) { return www.downloadHandler?.text; }
    }

    public sealed class DownloadHandlerFile : DownloadHandler
    {
        readonly string m_Path;
        public DownloadHandlerFile(string path) { m_Path = path; }
        public bool removeFileOnAbort { get; set; }

        internal override void Receive(byte[] body)
        {
            var dir = Path.GetDirectoryName(m_Path);
            if (!string.IsNullOrEmpty(dir)) Directory.CreateDirectory(dir);
            File.WriteAllBytes(m_Path, body ?? new byte[0]);
            m_Done = true;
        }
    }

    public sealed class DownloadHandlerTexture : DownloadHandler
    {
        Texture2D m_Texture;
        public DownloadHandlerTexture() { }
        public DownloadHandlerTexture(bool readable) { }
        public Texture2D texture { get { if (m_Texture == null && m_Done) { m_Texture = new Texture2D(2, 2); m_Texture.LoadImage(m_Data); } return m_Texture; } }
        public static Texture2D GetContent(UnityWebRequest www) { return (www.downloadHandler as DownloadHandlerTexture)?.texture; }
    }

    public sealed class DownloadHandlerAudioClip : DownloadHandler
    {
        AudioClip m_Clip;
        readonly string m_Url;
        public DownloadHandlerAudioClip(string url, AudioType audioType) { m_Url = url; }
        /// <summary>A blank clip; its length is one second per 16 kB of the file, as an MP3 at 128 kbit/s.</summary>
        public AudioClip audioClip
        {
            get
            {
                if (m_Clip == null && m_Done)
                {
                    int seconds = Math.Max(1, (m_Data?.Length ?? 0) / 16000);
                    m_Clip = AudioClip.Create(Path.GetFileNameWithoutExtension(m_Url ?? "clip"), seconds * 44100, 1, 44100, false);
                }
                return m_Clip;
            }
        }
        public static AudioClip GetContent(UnityWebRequest www) { return (www.downloadHandler as DownloadHandlerAudioClip)?.audioClip; }
    }

    public sealed class DownloadHandlerAssetBundle : DownloadHandler
    {
        public DownloadHandlerAssetBundle(string url, uint crc) { }
        /// <summary>
        /// Each read makes a new empty bundle: the downloaded bytes are never loaded and the crc is
        /// ignored. Unity builds the bundle from the downloaded data.
        /// </summary>
        public AssetBundle assetBundle { get { return m_Done ? new AssetBundle() : null; } }
        public static AssetBundle GetContent(UnityWebRequest www) { return (www.downloadHandler as DownloadHandlerAssetBundle)?.assetBundle; }
    }

    public class UnityWebRequestAsyncOperation : AsyncOperation
    {
        public UnityWebRequest webRequest { get; internal set; }
    }

    public class UnityWebRequest : IDisposable
    {
        public const string kHttpVerbGET = "GET";
        public const string kHttpVerbHEAD = "HEAD";
        public const string kHttpVerbPOST = "POST";
        public const string kHttpVerbPUT = "PUT";
        public const string kHttpVerbDELETE = "DELETE";

        static readonly HttpClient s_Client = new HttpClient(new HttpClientHandler { UseProxy = false }) { Timeout = TimeSpan.FromSeconds(30) };

        readonly System.Collections.Generic.Dictionary<string, string> m_Headers = new System.Collections.Generic.Dictionary<string, string>();
        System.Collections.Generic.Dictionary<string, string> m_ResponseHeaders = new System.Collections.Generic.Dictionary<string, string>();
        Task<Result> m_Task;
        bool m_Finished;

        sealed class Result
        {
            public long code; public byte[] body; public string error; public bool network;
            public System.Collections.Generic.Dictionary<string, string> headers = new System.Collections.Generic.Dictionary<string, string>();
        }

        public UnityWebRequest() { }
        public UnityWebRequest(string url) { this.url = url; }
        public UnityWebRequest(string url, string method) { this.url = url; this.method = method; }
        public UnityWebRequest(string url, string method, DownloadHandler downloadHandler, UploadHandler uploadHandler)
        {
            this.url = url; this.method = method; this.downloadHandler = downloadHandler; this.uploadHandler = uploadHandler;
        }
        public UnityWebRequest(Uri uri) : this(uri.ToString()) { }

        public string url { get; set; }
        public string method { get; set; } = kHttpVerbGET;
        public DownloadHandler downloadHandler { get; set; }
        public UploadHandler uploadHandler { get; set; }
        public int timeout { get; set; }
        public bool chunkedTransfer { get; set; }
        public bool useHttpContinue { get; set; }
        public int redirectLimit { get; set; } = 32;
        public bool disposeDownloadHandlerOnDispose { get; set; } = true;
        public bool disposeUploadHandlerOnDispose { get; set; } = true;

        public bool isDone { get { return Finish(); } }
        public long responseCode { get { Finish(); return m_Code; } }
        public string error { get { Finish(); return m_Error; } }
        public bool isNetworkError { get { Finish(); return m_Network; } }
        public bool isHttpError { get { Finish(); return !m_Network && m_Code >= 400; } }
        /// <summary>
        /// Progress jumps from 0 to 1 when Finish sees the task done, with no values in between.
        /// Unity reports fractional progress while the transfer runs.
        /// </summary>
        public float downloadProgress { get { return Finish() ? 1f : 0f; } }
        public float uploadProgress { get { return Finish() ? 1f : 0f; } }
        public ulong downloadedBytes { get { Finish(); return (ulong)(m_Body?.Length ?? 0); } }
        public ulong uploadedBytes { get { return (ulong)(uploadHandler?.data?.Length ?? 0); } }

        long m_Code; string m_Error; bool m_Network; byte[] m_Body;

        public void SetRequestHeader(string name, string value) { m_Headers[name] = value; }
        public string GetRequestHeader(string name) { string v; return m_Headers.TryGetValue(name, out v) ? v : null; }

        public string GetResponseHeader(string name)
        {
            Finish();
            foreach (var p in m_ResponseHeaders) if (string.Equals(p.Key, name, StringComparison.OrdinalIgnoreCase)) return p.Value;
            return null;
        }

        public System.Collections.Generic.Dictionary<string, string> GetResponseHeaders() { Finish(); return m_ResponseHeaders; }

        public UnityWebRequestAsyncOperation SendWebRequest()
        {
            // A second call starts no new request and just wraps the same task in a new operation.
            // Unity throws InvalidOperationException when a request is sent twice.
            if (m_Task == null)
            {
                m_Task = Run();
                EngineHost.TrackIO(m_Task);
            }
            return new UnityWebRequestAsyncOperation { webRequest = this, m_IsDone = Finish };
        }

        public UnityWebRequestAsyncOperation Send() { return SendWebRequest(); }

        public void Abort()
        {
            // Abort only marks this request finished with a network error. The HTTP task keeps
            // running, and because Finish now returns early, the downloadHandler never receives a
            // body. Unity stops the transfer itself.
            m_Finished = true; m_Network = true; m_Error = "Request aborted";
        }

        bool Finish()
        {
            if (m_Finished) return true;
            if (m_Task == null || !m_Task.IsCompleted) return false;
            m_Finished = true;
            var r = m_Task.Result;
            m_Code = r.code; m_Error = r.error; m_Network = r.network; m_Body = r.body; m_ResponseHeaders = r.headers;
            if (!m_Network) downloadHandler?.Receive(r.body);
            return true;
        }

        async Task<Result> Run()
        {
            var result = new Result();
            try
            {
                if (url == null || (!url.StartsWith("http://", StringComparison.OrdinalIgnoreCase) && !url.StartsWith("https://", StringComparison.OrdinalIgnoreCase)))
                {
                    var path = LocalPath(url);
                    if (File.Exists(path)) { result.body = File.ReadAllBytes(path); result.code = 200; }
                    else { result.network = true; result.error = "Cannot connect to destination host"; }
                    return result;
                }
                var req = new HttpRequestMessage(new HttpMethod(method.ToUpperInvariant()), url);
                var body = uploadHandler?.data;
                if (body != null)
                {
                    req.Content = new ByteArrayContent(body);
                }
                foreach (var h in m_Headers)
                {
                    if (string.Equals(h.Key, "Content-Type", StringComparison.OrdinalIgnoreCase))
                    {
                        if (req.Content == null) req.Content = new ByteArrayContent(new byte[0]);
                        req.Content.Headers.TryAddWithoutValidation(h.Key, h.Value);
                    }
                    else req.Headers.TryAddWithoutValidation(h.Key, h.Value);
                }
                // A timeout of 0 or less becomes 30 seconds here, which is also the shared
                // client's limit. In Unity a timeout of 0 means no timeout. redirectLimit,
                // chunkedTransfer and useHttpContinue are never read.
                using (var cts = new System.Threading.CancellationTokenSource(TimeSpan.FromSeconds(timeout > 0 ? timeout : 30)))
                using (var resp = await s_Client.SendAsync(req, cts.Token).ConfigureAwait(false))
                {
                    result.code = (long)resp.StatusCode;
                    result.body = await resp.Content.ReadAsByteArrayAsync().ConfigureAwait(false);
                    foreach (var h in resp.Headers) result.headers[h.Key] = string.Join(",", h.Value);
                    foreach (var h in resp.Content.Headers) result.headers[h.Key] = string.Join(",", h.Value);
                    if (result.code >= 400) result.error = "HTTP/1.1 " + result.code + " " + resp.ReasonPhrase;
                }
            }
            catch (Exception e)
            {
                result.network = true;
                result.error = e is TaskCanceledException ? "Request timeout" : "Cannot resolve destination host";
            }
            return result;
        }

        internal static string LocalPath(string url)
        {
            if (url == null) return "";
            if (url.StartsWith("file://", StringComparison.OrdinalIgnoreCase)) return url.Substring(7);
            if (url.StartsWith("jar:file://", StringComparison.OrdinalIgnoreCase)) return url.Substring(11);
            return url;
        }

        public static UnityWebRequest Get(string uri) { return new UnityWebRequest(uri, kHttpVerbGET, new DownloadHandlerBuffer(), null); }
        public static UnityWebRequest Head(string uri) { return new UnityWebRequest(uri, kHttpVerbHEAD); }
        public static UnityWebRequest Delete(string uri) { return new UnityWebRequest(uri, kHttpVerbDELETE); }

        public static UnityWebRequest Put(string uri, string bodyData)
        {
            return new UnityWebRequest(uri, kHttpVerbPUT, new DownloadHandlerBuffer(), new UploadHandlerRaw(System.Text.Encoding.UTF8.GetBytes(bodyData ?? "")));
        }

        public static UnityWebRequest Put(string uri, byte[] bodyData) { return new UnityWebRequest(uri, kHttpVerbPUT, new DownloadHandlerBuffer(), new UploadHandlerRaw(bodyData)); }

        public static UnityWebRequest Post(string uri, string postData)
        {
            var r = new UnityWebRequest(uri, kHttpVerbPOST, new DownloadHandlerBuffer(), new UploadHandlerRaw(System.Text.Encoding.UTF8.GetBytes(Uri.EscapeDataString(postData ?? ""))));
            r.SetRequestHeader("Content-Type", "application/x-www-form-urlencoded");
            return r;
        }

        public static UnityWebRequest Post(string uri, WWWForm formData)
        {
            var r = new UnityWebRequest(uri, kHttpVerbPOST, new DownloadHandlerBuffer(), new UploadHandlerRaw(formData.data));
            r.SetRequestHeader("Content-Type", "application/x-www-form-urlencoded");
            return r;
        }

        public static string EscapeURL(string s) { return Uri.EscapeDataString(s); }
        public static string UnEscapeURL(string s) { return Uri.UnescapeDataString(s); }

        /// <summary>
        /// Dispose does nothing, and neither do the handlers' Dispose methods. Unity's Dispose
        /// releases the request and, with the dispose flags set, its handlers.
        /// </summary>
        public void Dispose() { }
    }

    public static class UnityWebRequestMultimedia
    {
        public static UnityWebRequest GetAudioClip(string uri, AudioType audioType)
        {
            return new UnityWebRequest(uri, UnityWebRequest.kHttpVerbGET, new DownloadHandlerAudioClip(uri, audioType), null);
        }
    }

    public static class UnityWebRequestTexture
    {
        public static UnityWebRequest GetTexture(string uri) { return new UnityWebRequest(uri, UnityWebRequest.kHttpVerbGET, new DownloadHandlerTexture(), null); }
        public static UnityWebRequest GetTexture(string uri, bool nonReadable) { return GetTexture(uri); }
    }

    public static class UnityWebRequestAssetBundle
    {
        public static UnityWebRequest GetAssetBundle(string uri) { return new UnityWebRequest(uri, UnityWebRequest.kHttpVerbGET, new DownloadHandlerAssetBundle(uri, 0), null); }
    }
}

namespace UnityEngine
{
    public class WWWForm
    {
        readonly System.Text.StringBuilder m_Body = new System.Text.StringBuilder();
        public void AddField(string fieldName, string value)
        {
            if (m_Body.Length > 0) m_Body.Append('&');
            m_Body.Append(Uri.EscapeDataString(fieldName)).Append('=').Append(Uri.EscapeDataString(value ?? ""));
        }
        public void AddField(string fieldName, int i) { AddField(fieldName, i.ToString()); }
        public byte[] data { get { return System.Text.Encoding.UTF8.GetBytes(m_Body.ToString()); } }
    }

    /// <summary>The old download class: a GET (or a POST with a form) that can be yielded on.</summary>
    public class WWW : CustomYieldInstruction, IDisposable
    {
        readonly Networking.UnityWebRequest m_Request;

        public WWW(string url)
        {
            this.url = url;
            m_Request = Networking.UnityWebRequest.Get(url);
            m_Request.SendWebRequest();
        }

        public WWW(string url, WWWForm form)
        {
            this.url = url;
            m_Request = Networking.UnityWebRequest.Post(url, form);
            m_Request.SendWebRequest();
        }

        public string url { get; }
        public bool isDone { get { return m_Request.isDone; } }
        public override bool keepWaiting { get { return !isDone; } }
        public float progress { get { return m_Request.downloadProgress; } }
        public string error { get { return isDone ? m_Request.error : null; } }
        public string text { get { return isDone ? m_Request.downloadHandler.text : ""; } }
        public byte[] bytes { get { return isDone ? m_Request.downloadHandler.data : new byte[0]; } }
        public Texture2D texture { get { var t = new Texture2D(2, 2); t.LoadImage(bytes); return t; } }
        public AssetBundle assetBundle { get { return isDone && error == null ? new AssetBundle() : null; } }
        public static string EscapeURL(string s) { return Uri.EscapeDataString(s); }
        public void Dispose() { }
    }
}
