/*
 * Downloads resources from the resource server into an in-memory cache keyed by their short path,
 * and saves plain files to disk. Each loader first checks the cache. On a miss it appends the
 * short path to UrlHelper.GetResourceSeverUrl() and awaits the DownloadAsset coroutine, which
 * Observable.FromCoroutine wraps. DownloadAsset stores the decoded result in the shared cache and
 * pushes it to the observer. Task-returning overloads wrap the callback forms through a
 * TaskCompletionSource. Instance stays null until Setup runs.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using UnityEngine;
using UnityEngine.Networking;
using System.Security.Cryptography;
using System.IO;
using System.Collections;
using System;
using UniRx;
using FensaBex.Common;

namespace TaldeTec
{
    public class AssetCacheService : AssetCacheServiceBase
    {
        //单例
        public static AssetCacheService Instance { get; private set; }
        //用于缓存
        private readonly Dictionary<string, object> caches = new Dictionary<string, object>();
        private UnityWebRequest unityRequest;

        public override void Setup()
        {
            base.Setup();
            Instance = this;
        }

        public override void Loaded()
        {
            base.Loaded();
        }

        /// <summary>
        /// 用于下载视频，先下载本地然后播放
        /// </summary>
        public async void DownloadFromServer(string url, string savePath, Action callback)
        {
            try
            {
                // The await finishes when DownloadFile completes the observer. An OnError from it
                // throws here, is logged below, and the callback is skipped.
                await Observable.FromCoroutine<object>(observer => DownloadFile(url, savePath, observer));
                if (callback != null)
                    callback();
            }
            catch (Exception e)
            {
                Debug.LogErrorFormat("DownloadFromServer：{0}", e.ToString());
            }
        }

        /// <summary>
        /// 加载文件   assetType：AssetType.AssetBundle
        /// </summary>
        /// <param name="shortUrl">加载路径（包括文件名）</param>
        /// <param name="callback">加载成功回调</param>
        public async void LoadFromServer(string shortUrl, Action<object> callback)
        {
            try
            {
                var cachesName = shortUrl;

                // A cache hit answers synchronously, before this async void method first yields,
                // and no request is sent.
                if (caches.ContainsKey(cachesName))
                {
                    if (callback != null)
                        callback(caches[cachesName]);
                    return;
                }

                // The short path is appended exactly as given, with no separator added.
                var url = UrlHelper.GetResourceSeverUrl() + cachesName;

                // Awaiting the observable gives the last value the coroutine pushed with OnNext.
                // That is the loaded bundle, or null when AnswerNullIfFailed handled a failed
                // request.
                var asset = await Observable.FromCoroutine<object>(observer => DownloadAsset(AssetType.AssetBundle, cachesName, url, observer));

                if (callback != null)
                    callback(asset);
            }
            catch (Exception e) { Debug.LogErrorFormat("加载LoadFromServer错误：{0}", e.ToString()); }
        }

        public async Task<object> LoadFromServer(string shortUrl)
        {
            var tcs = new TaskCompletionSource<object>();

            // The callback form answers through SetResult, so this task completes with the same
            // value, including null after a failed download.
            LoadFromServer(shortUrl, (r) =>
            {
                tcs.SetResult(r);
            });

            return await tcs.Task;
        }

        /// <summary>
        /// 加载文件   assetType：AssetType.Texture2D
        /// </summary>
        /// <param name="shortUrl">加载路径（包括文件名）</param>
        /// <param name="callback">加载成功回调</param>
        public async void LoadTexture2DFromServer(string shortUrl, Action<Texture2D> callback)
        {
            try
            {
                var cachesName = shortUrl;
                if (caches.ContainsKey(cachesName))
                {
                    if (callback != null)
                        callback(caches[cachesName] as Texture2D);
                    return;
                }

                var url = UrlHelper.GetResourceSeverUrl() + cachesName;

                // This follows the same flow as the bundle loader but takes the Texture2D branch.
                // The cache key is the whole short path, including any size suffix added by the
                // sized overload.
                var asset = await Observable.FromCoroutine<object>(observer => DownloadAsset(AssetType.Texture2D, cachesName, url, observer));

                if (callback != null)
                    callback(asset as Texture2D);
            }
            catch (Exception e) { Debug.LogErrorFormat("加载LoadFromServer错误：{0}", e.ToString()); }
        }

        public async Task<Texture2D> LoadTexture2DFromServer(string shortUrl)
        {
            var tcs = new TaskCompletionSource<Texture2D>();

            LoadTexture2DFromServer(shortUrl, (r) =>
            {
                tcs.SetResult(r);
            });

            return await tcs.Task;
        }

        /// <summary>
        /// A size suffix is appended only when both sizes are non-zero. For example, width 200 and
        /// height 100 turn "a.png" into "a.png/4/w/200/h/100", which is also cached under its own
        /// key. Width 200 with height 0 requests the unchanged path.
        /// </summary>
        public async Task<Texture2D> LoadTexture2DFromServer(string shortUrl, int width = 0, int height = 0)
        {
            //下载指定尺寸图片 可以增加下载资源速度，请按需使用
            if (width != 0 && height != 0)
                shortUrl += string.Format("/4/w/{0}/h/{1}", width, height);
            // A call with just the string binds to the one-parameter overload, since C# prefers
            // the candidate that needs no defaulted arguments. So this line does not recurse into
            // itself.
            return await LoadTexture2DFromServer(shortUrl);
        }

        /// <summary>
        /// 加载文件   assetType：AssetType.Text
        /// </summary>
        /// <param name="shortUrl">加载路径（包括文件名）</param>
        /// <param name="callback">加载成功回调</param>
        public async void LoadTextAssetFromServer(string shortUrl, Action<string> callback)
        {
            try
            {
                var cachesName = shortUrl;
                if (caches.ContainsKey(cachesName))
                {
                    if (callback != null)
                        callback(caches[cachesName] as string);
                    return;
                }

                var url = UrlHelper.GetResourceSeverUrl() + cachesName;

                // The Text branch caches and returns the body decoded as a string by the default
                // download handler.
                var asset = await Observable.FromCoroutine<object>(observer => DownloadAsset(AssetType.Text, cachesName, url, observer));

                if (callback != null)
                    callback(asset as string);
            }
            catch (Exception e) { Debug.LogErrorFormat("加载LoadFromServer错误：{0}", e.ToString()); }
        }

        public async Task<string> LoadTextAssetFromServer(string shortUrl)
        {
            var tcs = new TaskCompletionSource<string>();

            LoadTextAssetFromServer(shortUrl, (r) =>
            {
                tcs.SetResult(r);
            });

            return await tcs.Task;
        }

        /// <summary>
        /// This follows the same cache-then-download flow as the other loaders, using
        /// DownloadAsset's AudioClip branch.
        /// </summary>
        public async void LoadAudioAssetFromServer(string shortUrl, Action<AudioClip> callback)
        {
            try
            {
                var cachesName = shortUrl;
                if (caches.ContainsKey(cachesName))
                {
                    if (callback != null)
                        callback(caches[cachesName] as AudioClip);
                    return;
                }

                var url = UrlHelper.GetResourceSeverUrl() + cachesName;

                var asset = await Observable.FromCoroutine<object>(observer => DownloadAsset(AssetType.AudioClip, cachesName, url, observer));

                if (callback != null)
                    callback(asset as AudioClip);
            }
            catch (Exception e) { Debug.LogErrorFormat("加载LoadFromServer错误：{0}", e.ToString()); }
        }

        public async Task<AudioClip> LoadAudioAssetFromServer(string shortUrl)
        {
            var tcs = new TaskCompletionSource<AudioClip>();

            LoadAudioAssetFromServer(shortUrl, (r) =>
            {
                tcs.SetResult(r);
            });

            return await tcs.Task;
        }
        /// <summary>
        /// 通用文件下载 传入下载地址以及保存地址即可 判断本地已经存在的不会重新下载
        /// </summary>
        /// <param name="url">下载地址</param>
        /// <param name="savePath">保存路径</param>
        /// <param name="observer">可以当做回调</param>
        private IEnumerator DownloadFile(string url, string savePath, IObserver<object> observer)
        {
            // An existing file at savePath counts as done; a download is written beside it and
            // takes its name only once complete, so an aborted one is never taken as done.
            if (!System.IO.File.Exists(savePath))
            {
                // DownloadHandlerFile writes straight to the file instead of keeping the body in
                // memory.
                var partPath = savePath + ".part";
                var unityRequest = new UnityWebRequest(url, "GET")
                {
                    downloadHandler = new DownloadHandlerFile(partPath)
                };
                // The coroutine resumes only once the request has ended, whether it succeeded or
                // failed.
                yield return unityRequest.SendWebRequest();

                // A failed download ends the awaiting caller with an error and removes its part
                // file.
                if (unityRequest.isNetworkError || unityRequest.isHttpError)
                {
                    Debugger.LogError("URL = " + unityRequest.url + "\nError = " + unityRequest.error);
                    if (System.IO.File.Exists(partPath)) System.IO.File.Delete(partPath);
                    observer.OnError(new Exception(unityRequest.error));
                    yield break;
                }
                if (unityRequest.downloadHandler.isDone)
                {
                    // The rename puts the finished file at savePath, so a later call for the same
                    // path finds it and answers without a request.
                    System.IO.File.Move(partPath, savePath);
                    observer.OnNext(null);
                    observer.OnCompleted();
                }
            }
            else
            {
                // Existence alone decides here: whatever file already sits at savePath is accepted
                // without a download.
                observer.OnNext(null);
                observer.OnCompleted();
            }
        }

        /// <summary>
        /// A failed download (network or HTTP error) is logged and answers null, so nothing is
        /// cached and the awaiting loader completes.
        /// </summary>
        private static bool AnswerNullIfFailed(UnityWebRequest unityRequest, IObserver<object> observer)
        {
            // It returns false on success so the caller continues with its own branch. True means
            // the observer has already been completed with null, and the caller must stop.
            if (!unityRequest.isNetworkError && !unityRequest.isHttpError)
            {
                return false;
            }
            Debugger.LogError("URL = " + unityRequest.url + "\nError = " + unityRequest.error);
            observer.OnNext(null);
            observer.OnCompleted();
            return true;
        }

        /// <summary>
        /// byte,AssetBundle,AudioClip,Text,Texture2D【下载网络资源并且使用对应格式返回】
        /// </summary>
        /// <param name="assetType">资源类型</param>
        /// <param name="name">名字</param>
        /// <param name="url">网络地址</param>
        /// <param name="observer">回调观察者</param>
        private IEnumerator DownloadAsset(AssetType assetType, string name, string url, IObserver<object> observer)
        {
            UnityWebRequest unityRequest;
            // Each branch sends its own request, waits for it, then bails out through
            // AnswerNullIfFailed. Otherwise it caches the result under name and pushes it to the
            // observer before completing.
            if (assetType == AssetType.Byte)
            {
                unityRequest = UnityWebRequest.Get(url);
                yield return unityRequest.SendWebRequest();
                if (AnswerNullIfFailed(unityRequest, observer)) yield break;
                if (unityRequest.downloadHandler.isDone)
                {
                    if (unityRequest.downloadHandler != null)
                    {
                        caches[name] = unityRequest.downloadedBytes;
                        observer.OnNext(unityRequest.downloadedBytes);
                        observer.OnCompleted();
                    }
                }

            }
            else if (assetType == AssetType.Texture2D)
            {
                unityRequest = UnityWebRequest.Get(url);
                // Passing true keeps the texture readable from script after it is uploaded.
                var texture2D = new DownloadHandlerTexture(true);
                unityRequest.downloadHandler = texture2D;

                yield return unityRequest.SendWebRequest();
                // On failure nothing is stored under name, so the next request for that path tries
                // the server again.
                if (AnswerNullIfFailed(unityRequest, observer)) yield break;
                if (unityRequest.downloadHandler.isDone)
                {
                    if (unityRequest.downloadHandler != null)
                    {
                        // The dictionary keeps this texture object, and every later cache hit
                        // hands out the same instance.
                        caches[name] = texture2D.texture;
                        observer.OnNext(texture2D.texture);
                        observer.OnCompleted();
                    }
                }
            }
            else if (assetType == AssetType.Text)
            {
                unityRequest = UnityWebRequest.Get(url);
                yield return unityRequest.SendWebRequest();
                if (AnswerNullIfFailed(unityRequest, observer)) yield break;
                if (unityRequest.downloadHandler.isDone)
                {
                    if (unityRequest.downloadHandler != null)
                    {
                        caches[name] = unityRequest.downloadHandler.text;
                        observer.OnNext(unityRequest.downloadHandler.text);
                        observer.OnCompleted();
                    }
                }
            }
            else if (assetType == AssetType.AudioClip)
            {
                // GetAudioClip with AudioType.MPEG makes the handler decode the response as MPEG
                // audio.
                unityRequest = UnityWebRequestMultimedia.GetAudioClip(url, UnityEngine.AudioType.MPEG);
                yield return unityRequest.SendWebRequest();
                if (AnswerNullIfFailed(unityRequest, observer)) yield break;
                if (unityRequest.downloadHandler.isDone)
                {
                    if (unityRequest.downloadHandler != null)
                    {
                        // GetContent takes the decoded clip out of the finished request.
                        var audioClip = DownloadHandlerAudioClip.GetContent(unityRequest);
                        caches[name] = audioClip;
                        observer.OnNext(audioClip);
                        observer.OnCompleted();
                    }
                }
            }
            else if (assetType == AssetType.AssetBundle)
            {
                // A UnityWebRequest built from only a URL issues a GET. The bundle handler
                // assigned below receives its body.
                unityRequest = new UnityWebRequest(url);

                // A CRC of 0 skips the check.
                var assetBundle = new DownloadHandlerAssetBundle(url, 0);
                unityRequest.downloadHandler = assetBundle;

                yield return unityRequest.SendWebRequest();
                if (AnswerNullIfFailed(unityRequest, observer)) yield break;
                if (unityRequest.downloadHandler.isDone)
                {
                    if (unityRequest.downloadHandler != null && assetBundle != null)
                    {
                        // The bundle stays in the cache, so later loads of the same short path
                        // reuse it instead of downloading again.
                        caches[name] = assetBundle.assetBundle;
                        observer.OnNext(assetBundle.assetBundle);
                        observer.OnCompleted();
                    }
                }
            }
        }

        /// <summary>
        /// 读取本地文件
        /// </summary>
        public void ReadData(string fileName, Action<string> callback)
        {
            // This runs as a coroutine on this component, so the callback fires in a later frame.
            StartCoroutine(LoadWWW(fileName, callback));
        }

        private IEnumerator LoadWWW(string fileName, Action<string> callback)
        {
            string fp_path = "";
            if (Application.platform == RuntimePlatform.Android)
            {
                fp_path = Application.streamingAssetsPath + "/" + fileName;
            }
            else
            {
                fp_path = "file://" + Application.streamingAssetsPath + "/" + fileName;
            }
            WWW www = new WWW(fp_path);
            // Yielding the WWW object suspends the coroutine until the read has ended.
            yield return www;
            while (!www.isDone)
            {
                yield return new WaitForEndOfFrame();
            }
            if (callback != null)
            {
                // The callback receives the body of the read as text.
                callback(www.text);
            }
        }
    }
}
