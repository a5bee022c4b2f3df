/*
 * Wraps UnityWebRequest coroutines in awaitable tasks. Each public call builds a relative URL,
 * starts _Action on this service, and completes a TaskCompletionSource from _Action's string
 * callback. The callback receives the body only for HTTP 200 and null otherwise. Two result
 * families exist: the ABP calls return AbpRestResult and turn empty replies into a default result.
 * The Http* calls return RestResult and either yield null or cancel the task. A per-URL response
 * store lets callers who pass cache=true replay earlier successful bodies without a request.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Dynamic;
using System.Text;
using System.Threading.Tasks;
using FensaBex.Common;
using Newtonsoft.Json;
using uFrame.IOC;
using uFrame.Kernel;
using uFrame.MVVM;
using UniRx;
using UnityEngine;
using UnityEngine.Networking;
using Debugger = UnityEngine.Debugger;

namespace TaldeTec
{
    public class RestService :RestServiceBase
    {
        [Inject]
        public UserService UserService { get; set; }
        [Inject]
        public SettingService SettingService { get; set; }

        /// <summary>
        /// This is the only status code treated as success, both for passing the body to callers
        /// and for the true flag of the connect events.
        /// </summary>
        private int rightCode = 200;
        private int interalTime = 1;

        public int buildId = 1;
        /// <summary>
        /// _Action joins this value to each relative url with plain concatenation and adds no
        /// separator.
        /// </summary>
        public string BaseUrl { get; set; }

        private Dictionary<string,long> serviceList;
        /// <summary>
        /// When non-empty, this is sent as a Bearer Authorization header on every request. Setup
        /// copies SettingService.Token only once, so a token obtained later must be assigned here.
        /// </summary>
        public string Jwt { get; set; }
        /// <summary>
        /// These events are raised after each network Get, Post or Put with true only for status
        /// 200. They are not raised for cache hits or for Delete.
        /// </summary>
        public event Action<bool> HttpGetConnect;
        public event Action<bool> HttpPostConnect;
        public event Action<bool> HttpPutConnect;

        /// <summary>
        /// Maps a full URL to the body of the first 200 response for it. Every successful call
        /// fills it regardless of the cache flag, but only callers passing cache=true read it. An
        /// entry is never replaced, so cached reads keep returning the first body seen.
        /// </summary>
        private Dictionary<string, string> responses = new Dictionary<string, string>(); 
        /// <summary>
        /// Created empty in Setup.
        /// </summary>
        public ObservableCollection<Task> InitTasks { get; private set; }
      

        public override void Setup()
        {
            base.Setup();

            serviceList = new Dictionary<string, long>();
            // BaseUrl and Jwt are fixed here from UrlHelper and the injected SettingService, so
            // both must be available before Setup runs.
            BaseUrl = UrlHelper.GetSeverUrl();
            
            if (!String.IsNullOrEmpty(SettingService.Token))
            {
                Jwt = SettingService.Token;
            }

            InitTasks = new ObservableCollection<Task>();
        }

        /* ABP项目Api通用请求*/
        public async Task<AbpRestResult<T>> GetById<T>(string url,int id)
        {
            // For example, id 5 produces url?Id=5.
            var getParams = new Dictionary<string, string>();
            getParams.Add("Id",id.ToString());

            return await Get<T>(url, getParams);
        }
        /// <summary>
        /// Appends the parameters as a query string without URL-escaping them. For example,
        /// {Id:"5", Name:"a"} gives url?Id=5&amp;Name=a, and a null or empty dictionary leaves url
        /// unchanged.
        /// </summary>
        public async Task<AbpRestResult<T>> Get<T>(string url,Dictionary<string,string> getParams=null)
        {
            TaskCompletionSource<AbpRestResult<T>> tcs = new TaskCompletionSource<AbpRestResult<T>>();

            var sb =new StringBuilder(url);
            var isFirst = true;
            if (getParams != null && getParams.Count > 0)
            {
                sb.Append("?");
            
                foreach (var urlParam in getParams)
                {
                    if (!isFirst)
                    {
                        sb.Append("&");
                    }

                    isFirst = false;
                    sb.Append(urlParam.Key + "=" + urlParam.Value);
                }
            }
          
            // The returned task completes only when _Action calls back, which happens after the
            // request finishes or at once on a cache hit.
            StartCoroutine(_Action(sb.ToString(), "Get", null, (r) =>
            {
                // _Action passes null for network errors, HTTP errors and any status other than
                // 200. These become a default result with Success false and a default Result
                // rather than an exception.
                if (String.IsNullOrEmpty(r))
                {
                    tcs.SetResult(new AbpRestResult<T>());
                    return;
                }

                SetParsedResult(tcs, r);
            }));

            return await tcs.Task;
        }

        /// <summary>
        /// Completes tcs with the reply parsed, or with the error when it is not valid JSON, so
        /// the caller's task never waits for good.
        /// </summary>
        private static void SetParsedResult<T>(TaskCompletionSource<AbpRestResult<T>> tcs, string r)
        {
            try
            {
                tcs.SetResult(JsonConvert.DeserializeObject<AbpRestResult<T>>(r));
            }
            catch (Exception e)
            {
                tcs.SetException(e);
            }
        }

        /// <summary>
        /// postData is sent as-is as UTF-8 with a JSON content type, and a null or empty postData
        /// sends no body.
        /// </summary>
        public async Task<AbpRestResult<T>> Post<T>(string url,string postData = null)
        {
            TaskCompletionSource<AbpRestResult<T>> tcs = new TaskCompletionSource<AbpRestResult<T>>();
           
            StartCoroutine(_Action(url, "Post", postData, (r) =>
            {
                if (String.IsNullOrEmpty(r))
                {
                    tcs.SetResult(new AbpRestResult<T>());
                    return;
                }

                SetParsedResult(tcs, r);
            }));

            return await tcs.Task;
        }

        public async Task<AbpRestResult<T>> Put<T>(string url,string putData)
        {
            TaskCompletionSource<AbpRestResult<T>> tcs = new TaskCompletionSource<AbpRestResult<T>>();


            StartCoroutine(_Action(url, "Put", putData, (r) =>
            {
                if (String.IsNullOrEmpty(r))
                {
                    tcs.SetResult(new AbpRestResult<T>());
                    return;
                }

                SetParsedResult(tcs, r);
            }));


            return await tcs.Task;
        }

        public async Task<AbpRestResult<T>> Delete<T>(string url,string id)
        {
            TaskCompletionSource<AbpRestResult<T>> tcs = new TaskCompletionSource<AbpRestResult<T>>();

            // The id is appended without escaping. The Delete verb has no connect event in
            // _Action.
            string newUrl = url + "?Id=" + id;

            StartCoroutine(_Action(newUrl, "Delete", null, (r) =>
            {
                if (String.IsNullOrEmpty(r))
                {
                    tcs.SetResult(new AbpRestResult<T>());
                    return;
                }

                SetParsedResult(tcs, r);
            }));


            return await tcs.Task;
        }

        /* 非Abp项目定制请求*/

        public async Task<RestResult<T>> HttpReContion<T>(string url, Dictionary<string,string> getParams = null, bool cache = false,bool checkNet = false) where T:new()
        {
            TaskCompletionSource<RestResult<T>> tcs = new TaskCompletionSource<RestResult<T>>();

            var sb = new StringBuilder(url);
            var isFirst = true;
            if (getParams != null && getParams.Count > 0)
            {
                sb.Append("?");

                foreach (var urlParam in getParams)
                {
                    if (!isFirst)
                    {
                        sb.Append("&");
                    }

                    isFirst = false;
                    sb.Append(urlParam.Key + "=" + urlParam.Value);
                }
            }

           
            var startTime = TimeCycle.ConvertDateTimeToShortLong(DateTime.Now);
            
            StartCoroutine(_Action(sb.ToString(), "Get", null, (r) =>
            {
                if (String.IsNullOrEmpty(r))
                {
                    // A null result means the request failed or returned a non-200 status, so
                    // callers must check for null before reading status.
                    tcs.SetResult(null);
                
                    return;
                }

                try
                {
                    var dto = JsonConvert.DeserializeObject<RestResult<T>>(r);
                    tcs.SetResult(dto);
                  
                }
                catch 
                {
                    // Every cancel path in the Http* methods calls HttpBusyness's
                    // BusynessCountDescending before cancelling.
                    HttpBusyness.GetInstance().BusynessCountDescending();
                    tcs.SetCanceled();
                }
            }, cache));

            return await tcs.Task;
        }

        /// <summary>
        /// With cache=true, a URL that has succeeded before, including its query string, is
        /// answered from responses without a network request.
        /// </summary>
        public async Task<RestResult<T>> HttpGet<T>(string url, Dictionary<string, string> getParams = null, bool cache = false) where  T:new()
        {
            TaskCompletionSource<RestResult<T>> tcs = new TaskCompletionSource<RestResult<T>>();

            var newUrl = new StringBuilder(url);
            var isFirst = true;
            if (getParams != null && getParams.Count > 0)
            {
                newUrl.Append("?");

                foreach (var urlParam in getParams)
                {
                    if (!isFirst)
                    {
                        newUrl.Append("&");
                    }

                    isFirst = false;
                    newUrl.Append(urlParam.Key + "=" + urlParam.Value);
                }
            }

          

            var startTime = TimeCycle.ConvertDateTimeToShortLong(DateTime.Now);
            
            StartCoroutine(_Action(newUrl.ToString(), "Get", null, (r) =>
            {
                if (String.IsNullOrEmpty(r))
                {
                    // In HttpGet an empty reply is not an exception: the task completes with null
                    // and the failure is only logged.
                    tcs.SetResult(null);
                    
                    Debug.LogError("接收数据为空: " + r + "  url:" + BaseUrl + newUrl);
                    return;
                }

                try
                {
                    var dto = JsonConvert.DeserializeObject<RestResult<T>>(r);
                    tcs.SetResult(dto);
                  
                }
                catch 
                {
                    HttpBusyness.GetInstance().BusynessCountDescending();
                    tcs.SetCanceled();
                    Debug.LogError("接收数据为空: " + r + "  url:" + BaseUrl + newUrl);
                }
            }, cache));

            return await tcs.Task;
        }

        /// <summary>
        /// This is a single-parameter shortcut, so HttpGetByKey(url, "id", "3") requests url?id=3.
        /// </summary>
        public async Task<RestResult<T>> HttpGetByKey<T>(string url, string key, string value, bool cache = false) where T:new()
        {
            var getParams = new Dictionary<string, string>();
            getParams.Add(key, value);
            return await HttpGet<T>(url, getParams, cache);
        }

        /// <summary>
        /// Takes alternating keys and values, so ("/a", "id", 3, "page", 1) becomes {id:"3",
        /// page:"1"}. A repeated key makes Dictionary.Add throw before any request is sent.
        /// </summary>
        public async Task<RestResult<T>> HttpGetByKeys<T>(string url, params  object[] value) where  T:new()
        {
            if (value.Length % 2 != 0)
            {
                // An odd count is only logged. Integer division then leaves the trailing key
                // unread, so (url, "id", 3, "x") sends only id=3.
                Debug.LogError("参数错误");
            }
            var getParams = new Dictionary<string, string>();
            for (int i = 0; i < value.Length / 2; i++)
            {
                getParams.Add(value[i * 2].ToString(), value[i * 2 + 1].ToString());
            }
            return await HttpGet<T>(url, getParams, false);
        }

        /// <summary>
        /// This is the same pairing as HttpGetByKeys, but the request may be answered from the
        /// response store.
        /// </summary>
        public async Task<RestResult<T>> HttpGetByKeysCache<T>(string url, params  object[] value) where T : new()
        {
            if (value.Length % 2 != 0)
            {
                Debug.LogError("参数错误");
            }
            var getParams = new Dictionary<string, string>();
            for (int i = 0; i < value.Length / 2; i++)
            {
                getParams.Add(value[i * 2].ToString(), value[i * 2 + 1].ToString());
            }
            return await HttpGet<T>(url, getParams, true);
        }

        private static bool IsList(System.Object obj)
        {  
            if (obj is System.Collections.IList) 
            { 
                if (((System.Collections.IList)obj).Count > 0)  
                    return false; 
                else  
                    return true;  
            }  
            else  
                return false;  
        }  

        /// <summary>
        /// The object is serialized with Json.NET to form the body. Unlike HttpGet, an empty reply
        /// here cancels the task instead of returning null.
        /// </summary>
        public async Task<RestResult<T>> HttpPost<T>(string url, object json = null, bool cache = false)  where T:new()
        {
            var postData = JsonConvert.SerializeObject(json);


            TaskCompletionSource<RestResult<T>> tcs = new TaskCompletionSource<RestResult<T>>();

            var startTime = TimeCycle.ConvertDateTimeToShortLong(DateTime.Now);
            StartCoroutine(_Action(url, "Post", postData, (r) =>
            {
                if (String.IsNullOrEmpty(r))
                {
                    HttpBusyness.GetInstance().BusynessCountDescending();
                    tcs.SetCanceled();
                    Debug.LogError("接收数据为空 " + r + "  url:" + BaseUrl + url);
                    return;
                }

                try
                {
                    var dto = JsonConvert.DeserializeObject<RestResult<T>>(r);
                    tcs.SetResult(dto);

                }
                catch
                {
                    HttpBusyness.GetInstance().BusynessCountDescending();
                    tcs.SetCanceled();
                    Debug.LogError("解析数据错误 " + r + "  url:" + BaseUrl +url );
                }
            }, cache));

            return await tcs.Task;
        }

        /// <summary>
        /// putData must already be serialized JSON. Empty replies and parse failures both cancel
        /// the task.
        /// </summary>
        public async Task<RestResult<T>> HttpPut<T>(string url, string putData, bool cache = false)  where T:new()
        {
            TaskCompletionSource<RestResult<T>> tcs = new TaskCompletionSource<RestResult<T>>();

            var startTime = TimeCycle.ConvertDateTimeToShortLong(DateTime.Now);
            StartCoroutine(_Action(url, "Put", putData, (r) =>
            {
                if (String.IsNullOrEmpty(r))
                {
                    HttpBusyness.GetInstance().BusynessCountDescending();
                    tcs.SetCanceled();
                    Debug.LogError("接收数据为空 " + r + "  url:" + BaseUrl + url);
                    return;
                }

                try
                {
                    var dto = JsonConvert.DeserializeObject<RestResult<T>>(r);
                    tcs.SetResult(dto);

                }
                catch
                {
                    HttpBusyness.GetInstance().BusynessCountDescending();
                    tcs.SetCanceled();
                    Debug.LogError("解析数据错误 " + r + "  url:" + BaseUrl + url);
                }
            }, cache));

            return await tcs.Task;
        }

        /// <summary>
        /// This call never passes cache, so deletes always go to the network. The id is appended
        /// unescaped as ?Id=.
        /// </summary>
        public async Task<RestResult<T>> HttpDelete<T>(string url, string id)  where T:DtoInfo, new()
        {
            TaskCompletionSource<RestResult<T>> tcs = new TaskCompletionSource<RestResult<T>>();
            
            string newUrl = url + "?Id=" + id;


            var startTime = TimeCycle.ConvertDateTimeToShortLong(DateTime.Now);
            StartCoroutine(_Action(newUrl, "Delete", null, (r) =>
            {
                if (String.IsNullOrEmpty(r))
                {
                    HttpBusyness.GetInstance().BusynessCountDescending();
                    tcs.SetCanceled();
                    Debug.LogError("接收数据为空 " + r + "  url:" + BaseUrl + newUrl);
                    return;
                }

                try
                {
                    var dto = JsonConvert.DeserializeObject<RestResult<T>>(r);
                    tcs.SetResult(dto);

                }
                catch
                {
                    HttpBusyness.GetInstance().BusynessCountDescending();
                    tcs.SetCanceled();
                    Debug.LogError("解析数据错误 " + r + "  url:" + BaseUrl + newUrl);
                }
            }));

            return await tcs.Task;
        }
        /// <summary>
        /// Runs one request and reports through callback exactly once: with the stored body on a
        /// cache hit, with the body on status 200, and with null otherwise. Connect events and
        /// response storage happen only on the network path.
        /// </summary>
        private System.Collections.IEnumerator _Action(string url, string httpVerb, string bodyData, Action<string> callback,bool cache = false)
        {
            // The full URL is also the key into responses, so the same path with different query
            // strings is cached separately.
            var fullUrl = BaseUrl + url;
            long mRightCode = 0;
            
            UploadHandlerRaw bodyRawData = null;

            // An empty bodyData creates no upload handler, so Get and Delete send no body.
            if (!string.IsNullOrEmpty(bodyData))
            {
                bodyRawData = new UploadHandlerRaw(Encoding.UTF8.GetBytes(bodyData));
            }

            // A cache hit calls back synchronously, inside the StartCoroutine call, and raises no
            // connect event, because the event switch sits in the else branch.
            if (cache && responses.ContainsKey(fullUrl))
            {
                callback?.Invoke(responses[fullUrl]);
                mRightCode = 200;
            }
            else
            {
                // The using block disposes the request after its body has been read and stored.
                using (UnityWebRequest www = new UnityWebRequest(fullUrl, httpVerb,
                    new DownloadHandlerBuffer(), bodyRawData))
                {
                    Debugger.Log("发送 " + httpVerb + " Url = " + fullUrl + ", BodyData = " + bodyData + ",内容 = " + www.downloadHandler.text);
                    float startTime = Time.time;

                    www.SetRequestHeader("Content-Type", "application/json");
                    if (!String.IsNullOrEmpty(this.Jwt))
                    {
                        www.SetRequestHeader("Authorization", "Bearer " + this.Jwt);
                    }

                    // The Scenic header is added only for a logged-in user when the city scenic
                    // code is set.
                    if (UserService.IsLogin() && LBSService.Instance.CityScenicsCode !=null)
                    {
                        www.SetRequestHeader("Scenic", LBSService.Instance.CityScenicsCode.id.ToString());
                    }

                    // The coroutine resumes here after the request finishes, so everything below
                    // runs on a later frame.
                    yield return www.SendWebRequest();
                  
                    // For these failures responseCode is not copied, so mRightCode stays 0 and the
                    // connect events report false.
                    if (www.isNetworkError || www.isHttpError)
                    {
                        Debugger.LogWarning(String.Format(
                            "{0} Url = {1}, Error : {2}, \nHttpCode : {3}", httpVerb, fullUrl,
                            www.error, www.responseCode));
                        callback?.Invoke(null);
                    }
                    else
                    {
                        mRightCode = www.responseCode;

                        if (www.responseCode == rightCode)
                        {

                            Debugger.Log(String.Format(
                                "接收 {0} Url = {1}, BodyData = {2}, 花费时间 = {3}秒, 内容 = {4}", httpVerb, fullUrl,
                                bodyData, Time.time - startTime, www.downloadHandler.text));
                            // The callback runs before the body is stored, so the awaiting caller
                            // resumes first.
                            callback?.Invoke(www.downloadHandler.text);
                            // Only the first successful body per URL is kept. Later successes
                            // leave the stored text unchanged.
                            if (!responses.ContainsKey(fullUrl))
                            {
                                responses.Add(fullUrl, www.downloadHandler.text);
                            }
                        }
                        else
                        {
                            // This branch handles non-error codes other than 200: the server's
                            // message is shown to the user and the caller receives null.
                            RespCode(www);
                            callback?.Invoke(null);

                            Debug.LogError(String.Format(
                                "{0} Url = {1}, Error : {2}, \nHttpCode : {3}", httpVerb, fullUrl,
                                www.error, www.responseCode));
                        }
                    }
                }

                // Only Get, Post and Put have events, so Delete reports nothing here.
                switch (httpVerb)
                {
                    case "Get":
                        if (HttpGetConnect != null) HttpGetConnect(mRightCode == rightCode);
                        break;
                    case "Post":
                        if (HttpPostConnect != null) HttpPostConnect(mRightCode == rightCode);
                        break;
                    case "Put":
                        if (HttpPutConnect != null) HttpPutConnect(mRightCode == rightCode);
                        break;
                }
            }
        }


        /// <summary>
        /// Parses the body as a RestResult only to read its message, which is then shown as a
        /// toast.
        /// </summary>
        private static void RespCode(UnityWebRequest www)
        {
            var dto = JsonConvert.DeserializeObject<RestResult<object>>(www.downloadHandler.text);

            // Code 10201 shows a payment prompt and opens VipInterestsGui instead of the server
            // message.
            if (www.responseCode == 10201)
            {
                TipManager.Instance.Toast("请付费后解锁更多玩法!");
                GuiManager.Instance.Open<VipInterestsGui>();
                return;
            }

            // A body that parses to null shows no toast.
            if (dto != null)
            {
                TipManager.Instance.Toast(dto.message);
            }
        }
    }

    /// <summary>
    /// Mirrors the ABP response wrapper, with Result holding the payload and Error set on failure.
    /// A default instance, as produced for empty replies, has Success false.
    /// </summary>
    public class AbpRestResult<T>
    {
        public T Result;

        public string TargetUrl;

        public bool Success;

        public ErrorMessage Error;

        public bool UnAuthorizedRequest;

        public bool __abp;
    }

    /// <summary>
    /// Holds the ABP error details. ValidationErrors is kept as a single string.
    /// </summary>
    public class ErrorMessage
    {
        public int Code;

        public string Message;

        public string Details;

        public string ValidationErrors;
    }
}
