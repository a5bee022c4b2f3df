/*
 * Sends JSON REST calls to the server whose base URL comes from UrlHelper, using UnityWebRequest
 * coroutines, and exposes them as awaitable tasks. Each public method builds the path, starts a
 * private coroutine and awaits a TaskCompletionSource that the coroutine's callback completes. The
 * coroutines add a Bearer header when Jwt is set, raise the static BeginRequest and EndRequest
 * events around the send, and report connectivity through a per-verb event. GET and POST complete
 * with the body text, or null on failure; the generic GET overloads unwrap an AbpRestResult; PUT
 * and DELETE complete with true only on status 204. Setup sets BaseUrl, the token and Instance.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Text;
using System.Threading.Tasks;
using Newtonsoft.Json;
using UnityEngine;
using UnityEngine.Networking;
using FensaBex.Common;

namespace TaldeTec
{
    [Obsolete("使用 RestService 替代它")]
    public class NetworkService : NetworkServiceBase
    {
        /// <summary>
        /// Setup reads Token from this, so it has to be injected before Setup runs.
        /// </summary>
        [uFrame.IOC.Inject] public SettingService SettingService;

        public static NetworkService Instance;

        /// <summary>
        /// Prefixed to every path by plain concatenation, so the paths callers pass are relative to
        /// it.
        /// </summary>
        public string BaseUrl { get; set; }

        /// <summary>
        /// Copied from SettingService.Token in Setup only when the token is non-empty. A later
        /// assignment applies from the next request on.
        /// </summary>
        public string Jwt { get; set; }

        public override void Setup()
        {
            base.Setup();
            BaseUrl = FensaBex.Common.UrlHelper.GetSeverUrl();
            if (!string.IsNullOrEmpty(SettingService.Token))
                Jwt = SettingService.Token;
            Instance = this;
        }

        /// <summary>
        /// Each handler receives true when responseCode was 0, that is, when no HTTP response
        /// arrived at all.
        /// </summary>
        public static event Action<bool> HttpGetConnect;
        public static event Action<bool> HttPostConnect;
        public static event Action<bool> HttpPutConnect;
        /// <summary>
        /// Static, so subscribers hear requests from any instance. The arguments are the verb name
        /// and the full URL.
        /// </summary>
        public static event Action<string, string> BeginRequest;
        public static event Action<string, string> EndRequest;
        /// <summary>
        /// Get Request
        /// </summary>
        /// <param name="url">request url</param>
        /// <returns></returns>
        public async Task<string> Get(string url, string id = null)
        {
            TaskCompletionSource<string> tcs = new TaskCompletionSource<string>();

            string getUrl = url;
            // The id is added as the single query parameter Id: url "/api/x" with id "5" requests
            // BaseUrl + "/api/x?Id=5".
            if (!String.IsNullOrEmpty(id))
            {
                getUrl = url + "?" + "Id" + "=" + id;
            }

            StartCoroutine(_Get(getUrl, r =>
            {
                tcs.SetResult(r);
            }));
            return await tcs.Task;
        }

        public async Task<T> Get<T>(string url, string id = null)
        {
            string response = await Get(url, id);
            AbpRestResult<T> restResult = null;
            // Null or empty responses, which include failed requests, give default(T) without any
            // parsing.
            if (String.IsNullOrEmpty(response))
            {
                return default(T);
            }

            try
            {
                // Expects the ABP envelope and returns only its Result. A parse error is logged
                // and also gives default(T).
                restResult = JsonConvert.DeserializeObject<AbpRestResult<T>>(response);
            }
            catch (Exception e)
            {
                Debugger.LogError(e);
            }
            return restResult != null ? restResult.Result : default(T);
        }

        public async Task<string> Get(string url, Dictionary<string, string> getParams)
        {
            TaskCompletionSource<string> tcs = new TaskCompletionSource<string>();

            StringBuilder urlBuilder = new StringBuilder(url);
            bool isFirst = true;
            // Pairs are joined as-is in dictionary order: {a:1, b:2} gives url?a=1&b=2. A null or
            // empty dictionary leaves the URL unchanged.
            if (getParams != null && getParams.Count > 0)
            {
                urlBuilder.Append("?");
                foreach (var pair in getParams)
                {
                    if (!isFirst)
                    {
                        urlBuilder.Append("&");
                    }
                    isFirst = false;
                    urlBuilder.Append(pair.Key + "=" + pair.Value);
                }
            }

            StartCoroutine(_Get(urlBuilder.ToString(), r =>
            {
                tcs.SetResult(r);
            }));

            return await tcs.Task;
        }

        public async Task<T> Get<T>(string url, Dictionary<string, string> getParams)
        {
            string response = await Get(url, getParams);
            AbpRestResult<T> restResult = null;
            // Unlike the id overload, nothing checks for an empty response before parsing. Any
            // parse exception is logged and gives default(T).
            try
            {
                restResult = JsonConvert.DeserializeObject<AbpRestResult<T>>(response);
            }
            catch (Exception e)
            {
                Debug.LogError(e);
            }

            return restResult != null ? restResult.Result : default(T);
        }

        public async Task<string> Post<T>(string url, T postData)
        {
            TaskCompletionSource<string> tcs = new TaskCompletionSource<string>();

            // The body is the Newtonsoft serialization of postData, which _Post sends as UTF-8.
            string jsonData = JsonConvert.SerializeObject(postData);

            StartCoroutine(_Post(url, jsonData, r =>
            {
                tcs.SetResult(r);
            }));

            return await tcs.Task;
        }

        public async Task<bool> Put<T>(string url, string id, T putData)
        {
            TaskCompletionSource<bool> tcs = new TaskCompletionSource<bool>();
            // The id is added as a path segment: url "/api/x" with id "5" gives "/api/x/5".
            string putUrl = url + "/" + id;

            string jsonData = JsonConvert.SerializeObject(putData);
            StartCoroutine(_Put(putUrl, jsonData, r =>
            {
                tcs.SetResult(r);
            }));

            return await tcs.Task;
        }

        public async Task<bool> Delete(string url, string id)
        {
            TaskCompletionSource<bool> tcs = new TaskCompletionSource<bool>();

            string delUrl = url + "/" + id;
            StartCoroutine(_Delete(delUrl, r =>
            {
                tcs.SetResult(r);
            }));


            return await tcs.Task;
        }

        private IEnumerator _Get(string url, Action<string> callback)
        {
            string fullUrl = BaseUrl + url;
            using (UnityWebRequest www = UnityWebRequest.Get(fullUrl))
            {
                float startTime = Time.time;
                if (!String.IsNullOrEmpty(Jwt))
                {
                    www.SetRequestHeader("Authorization", "Bearer " + Jwt);
                }
                BeginRequest?.Invoke("Get", fullUrl);
                yield return www.SendWebRequest();
                EndRequest?.Invoke("Get", fullUrl);
                // On a network or HTTP error the callback gets null, so the awaiting task
                // completes with null.
                if (www.isNetworkError || www.isHttpError)
                {
                    Debugger.LogWarning($"Get Url = {fullUrl}, Error : {www.error}, \nHttpCode : {www.responseCode}");
                    callback?.Invoke(null);
                }
                else
                {
                    Debugger.Log($"Get Url = {fullUrl}, 花费时间 = {Time.time - startTime}秒, 内容 = {www.downloadHandler.text}");
                    callback?.Invoke(www.downloadHandler.text);
                }

                // true means no response at all (code 0). An HTTP error status counts as false
                // here.
                HttpGetConnect?.Invoke(www.responseCode == 0);
            }
        }

        private IEnumerator _Post(string url, string postData, Action<string> callback)
        {
            string fullUrl = BaseUrl + url;
            // Created with an empty form, then given a raw upload handler, so the JSON bytes
            // replace the form body and Content-Type is set to application/json.
            using (UnityWebRequest www = UnityWebRequest.Post(fullUrl, ""))
            {
                float startTime = Time.time;

                byte[] postBytes = Encoding.UTF8.GetBytes(postData);
                www.uploadHandler = new UploadHandlerRaw(postBytes);
                www.SetRequestHeader("Content-Type", "application/json");
                if (!String.IsNullOrEmpty(Jwt))
                {
                    www.SetRequestHeader("Authorization", "Bearer " + Jwt);
                }
                BeginRequest?.Invoke("Post", fullUrl);
                yield return www.SendWebRequest();
                EndRequest?.Invoke("Post", fullUrl);
                if (www.isNetworkError || www.isHttpError)
                {
                    Debugger.LogWarning($"Post Url = {fullUrl}, Error : {www.error}, \nHttpCode : {www.responseCode}");
                    callback?.Invoke(null);
                }
                else
                {
                    Debugger.Log($"Post Url = {fullUrl}, PostData = {postData}, 花费时间 = {Time.time - startTime}秒, 内容 = {www.downloadHandler.text}");
                    callback?.Invoke(www.downloadHandler.text);
                }

                HttPostConnect?.Invoke(www.responseCode == 0);
            }
        }

        private IEnumerator _Put(string url, string putData, Action<bool> callback)
        {
            string fullUrl = BaseUrl + url;
            using (UnityWebRequest www = UnityWebRequest.Put(fullUrl, putData))
            {
                float startTime = Time.time;

                www.SetRequestHeader("Content-Type", "application/json");
                if (!String.IsNullOrEmpty(Jwt))
                {
                    www.SetRequestHeader("Authorization", "Bearer " + Jwt);
                }
                Debugger.Log("开始put请求：" + fullUrl);
                Debugger.Log("putData: " + putData);

                BeginRequest?.Invoke("Put", fullUrl);
                yield return www.SendWebRequest();

                EndRequest?.Invoke("Put", fullUrl);
                // Errors are only logged here. The result still comes from the status check
                // further down.
                if (www.isNetworkError || www.isHttpError)
                {
                    Debugger.LogWarning($"Post Url = {fullUrl}, Error : {www.error}, \nHttpCode : {www.responseCode}");
                }
                else
                {
                    Debugger.Log($"Post Url = {fullUrl}, PutData = {putData}, 花费时间 = {Time.time - startTime}秒, 内容 = {www.downloadHandler.text}");
                }
                HttpPutConnect?.Invoke(www.responseCode == 0);
                Debugger.Log("结束put请求：" + fullUrl);
                // True only for 204 No Content, so a 200 response with a body completes the task
                // with false.
                callback?.Invoke(www.responseCode == 204);
            }
        }

        private IEnumerator _Delete(string url, Action<bool> callback)
        {
            string fullUrl = BaseUrl + url;
            using (UnityWebRequest www = UnityWebRequest.Delete(fullUrl))
            {
                float startTime = Time.time;
                if (!String.IsNullOrEmpty(Jwt))
                {
                    www.SetRequestHeader("Authorization", "Bearer " + Jwt);
                }
                Debug.Log("开始delete请求：" + fullUrl);
                BeginRequest?.Invoke("Delete", fullUrl);

                yield return www.SendWebRequest();
                EndRequest?.Invoke("Delete", fullUrl);
                if (www.isNetworkError || www.isHttpError)
                {
                    Debugger.LogWarning($"Delete Url = {fullUrl}, Error : {www.error}, \nHttpCode : {www.responseCode}");
                }
                else
                {
                    Debugger.Log($"Delete Url = {fullUrl}, 花费时间 = {Time.time - startTime}秒, 内容 = {www.downloadHandler.text}");
                }
                Debugger.Log("结束delete请求：" + fullUrl);
                // As with PUT, only a 204 status counts as success, and any other code completes
                // the task with false.
                callback?.Invoke(www.responseCode == 204);
            }
        }
    }
}
