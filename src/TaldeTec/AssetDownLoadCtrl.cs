/*
 * Downloads and loads the asset bundle for the currently selected area when it receives the
 * DownloadArea command. DownloadABInfo fetches a JSON index of bundle files once and caches it by
 * file name in downloadBytes. CompareAssetBundle then checks the area's bundle and manifest
 * against local files by MD5 and queues the missing ones in assetBundleBytes. LoadAsset streams
 * each queued file to persistent storage and posts progress from LoadMapProgeress; once the ratio
 * reaches 1 and ReCheckFile passes, LoadArea loads the bundle into AssetBundleManager and posts
 * OpenMap. Network failures go through OpenNetwork, whose confirm button restarts the whole
 * sequence through RetryDownload.
 */
using AssetBundles;
using FensaBex.Common;
using FensaBex.TaldeTec.View;
using Newtonsoft.Json;
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using UnityEngine.Networking;

namespace TaldeTec
{
    public class AssetDownLoadCtrl : ControllerBase
    {
        /// <summary>
        /// Index of every file listed in the cloud JSON, keyed by file name. It is null until the
        /// index has been fetched, and it is set back to null after a failed fetch so that the next
        /// attempt downloads it again.
        /// </summary>
        private Dictionary<string, downloadByte> downloadBytes;
        /// <summary>
        /// Files that must be fetched for the current area. The list is rebuilt on each comparison
        /// and is read by LoadAsset and by the progress calculation.
        /// </summary>
        private List<downloadByte> assetBundleBytes;
        /// <summary>
        /// 下载总字节
        /// </summary>
        private long totalSize;
        /// <summary>
        /// 下载当前总字节
        /// </summary>
        private float curSize;
        public void Awake()
        {
            cache = true;
        }

        /// <summary>
        /// Starts the download flow for DownloadArea, and passes every command on to the base
        /// implementation, so other command names fall through unchanged.
        /// </summary>
        public override object ExecuteCommand(string cmdName, params object[] cmdArgs)
        {
            if (cmdName == "DownloadArea")
            {
                StartCoroutine(DownloadABInfo());
            }
            return base.ExecuteCommand(cmdName, cmdArgs);
        }

        /// <summary>
        /// 获取云端地图资源配置文件
        /// </summary>
        /// <returns></returns>
        private IEnumerator DownloadABInfo()
        {
            // The index is fetched only while the dictionary is null; later calls reuse the cached
            // entries and go straight to the comparison.
            if (downloadBytes == null)
            {
                downloadBytes = new Dictionary<string, downloadByte>();
                string rootPath = UrlHelper.GetAssetBundlesSeverUrl();
                string packagePath = rootPath + "AbCloudInfos.json";
                using (UnityWebRequest www = UnityWebRequest.Get(packagePath))
                {
                    yield return www.SendWebRequest();
                    if (www.isNetworkError || www.isHttpError)
                    {
                        downloadBytes = null;
                        RetryDownload();
                        Debug.LogError("无法下载AbCloudInfos.json");
                        yield return null;
                    }
                    if (www.downloadHandler.isDone)
                    {
                        // Each index entry becomes a downloadByte whose url is the server root
                        // combined with the file name and whose savePath is the persistent path
                        // plus the same name. Dictionary.Add throws if the index lists a file name
                        // twice.
                        AbInfo mapResourceInfos = JsonConvert.DeserializeObject<AbInfo>(www.downloadHandler.text);
                        for (int i = 0; i < mapResourceInfos.AbFileInfos.Count; i++)
                        {
                            downloadByte n = new downloadByte();
                            n.name = mapResourceInfos.AbFileInfos[i].FileName;
                            n.url = Path.Combine(rootPath, mapResourceInfos.AbFileInfos[i].FileName);
                            n.size = mapResourceInfos.AbFileInfos[i].FileSize;
                            n.md5 = mapResourceInfos.AbFileInfos[i].MD5;
                            // ExistFile builds its path with the same concatenation, so the saved
                            // file and the checked file share a path.
                            string path = UnityUtils.GetPersistentPath() + mapResourceInfos.AbFileInfos[i].FileName;
                            n.savePath = path;
                            n.downloadSize = 0;
                            downloadBytes.Add(mapResourceInfos.AbFileInfos[i].FileName, n);
                        }
                    }
                }
            }
            // Runs both when the index was just fetched and when it was already cached.
            CompareAssetBundle();
        }

        protected void CompareAssetBundle()
        {
            // Without a selected area there is nothing to compare, so nothing is downloaded or
            // opened.
            if (LBSService.Instance.CityScenicsCode == null)
            {
                Debug.LogError("没有选择地区无法加载地图资源");
                return;
            }
            int areaID = LBSService.Instance.CityScenicsCode.id;
            assetBundleBytes = new List<downloadByte>();
            // Each area needs two files: its bundle and the matching manifest. For area id 12
            // these are area_12 and area_12.manifest.
            List<string> fileList = new List<string>()
            {
                "area_" + areaID,
                "area_" + areaID+".manifest",
            };
            for (int i = 0; i < fileList.Count; i++)
            {
                string name = fileList[i];
                //文件不存在或者存在但是md5值不同时重下AssetBundle
                if (!ExistFile(name) && downloadBytes.ContainsKey(name))//如果i=0的话就一定是要下载的（assetBundle），i=1表示要下载manifest
                {
                    assetBundleBytes.Add(downloadBytes[name]);
                }
                else
                {
                    continue;
                }
            }
            if (assetBundleBytes.Count > 0)
            {
                // totalSize is the sum of the index sizes of the queued files, for example 3000
                // and 200 bytes give 3200. It is the denominator for LoadMapProgeress.
                totalSize = 0;
                //下载数据大小统计
                for (int i = 0; i < assetBundleBytes.Count; i++)
                {
                    totalSize += assetBundleBytes[i].size;
                }
                // The loading view opens before the download coroutine starts, so progress
                // notifications have a view to reach.
                GuiManager.Instance.Open<AreaLoadingGui>();
                //计算出需要下载的单个文件的累计大小
                //下载文件（单个文件）
                try
                {
                    StartCoroutine(LoadAsset());
                }
                catch(Exception e)
                {
                    RetryDownload();
                }
            }
            else
            {
                // Nothing needs downloading, so the existing bundle is loaded from disk and the
                // map is opened.
                string pathName = "area_" + areaID;
                StartCoroutine(LoadArea(pathName, () =>
                {
                    PostNotification("OpenMap");//加载完场馆资源包打开地图界面
                }));
            }
        }

        /// <summary>
        /// 判断文件资源是否存在+md5验证
        /// </summary>
        /// <param name="fileName"></param>
        /// <returns></returns>
        private bool ExistFile(string fileName, bool isDel = true)
        {
            string rootPath = UrlHelper.GetAssetBundlesSeverUrl();
            //检测本地文件是否存在
            string savePath = Path.Combine(UnityUtils.GetPersistentPath() + fileName);
            if (!File.Exists(savePath))
            {
                return false;
            }
            // A file counts as valid when it exists and either the index has no entry for it or
            // its MD5 matches. Passing isDel as false lets ReCheckFile verify a file without
            // deleting it.
            string md5File = EncryptHelper.MD5File(savePath);
            //存在md5不一致时删除文件
            if (downloadBytes != null && downloadBytes.ContainsKey(fileName))
            {
                if (md5File != downloadBytes[fileName].md5)
                {
                    if (isDel)
                    {
                        File.Delete(savePath);
                    }
                    return false;
                }
            }
            return true;
        }
        /// <summary>
        /// 下载异步AB包资源
        /// </summary>
        private IEnumerator LoadAsset()
        {
            // The queue is walked in reverse, so when both files are queued the manifest downloads
            // before the bundle.
            for (int i = assetBundleBytes.Count - 1; i >= 0; i--)
            {
                Debug.Log(assetBundleBytes[i].url);
                //检测网络
                UnityWebRequest headRequest = UnityWebRequest.Head(assetBundleBytes[i].url);
                yield return headRequest.SendWebRequest();
                if (headRequest.isNetworkError || headRequest.isHttpError)
                {
                    OpenNetwork();
                }

                UnityWebRequest request = new UnityWebRequest(assetBundleBytes[i].url, UnityWebRequest.kHttpVerbGET);
                // DownloadHandlerFile writes the response body straight to savePath.
                request.downloadHandler = new DownloadHandlerFile(assetBundleBytes[i].savePath);
                var operation = request.SendWebRequest();
                while (!operation.isDone)
                {
                    yield return null;
                    Debug.Log(LoadMapProgeress());
                    // Each frame converts the request's 0 to 1 progress into bytes for this file,
                    // so a progress of 0.5 on a 3000-byte file records 1500. The summed ratio is
                    // then posted as a DownloadArea notification.
                    assetBundleBytes[i].downloadSize = (int)Math.Floor(request.downloadProgress * (float)assetBundleBytes[i].size);
                    PostNotification("DownloadArea", LoadMapProgeress());
                }
                if (operation.isDone)
                {
                    yield return null;
                    Debug.Log(LoadMapProgeress());
                    // After completion the final progress is recorded once more. The map opens
                    // only when the summed ratio reaches 1 and both required files exist with
                    // matching MD5; a ratio of 1 with a failed check shows the retry prompt
                    // instead.
                    assetBundleBytes[i].downloadSize = (long)Math.Floor(request.downloadProgress * (double)assetBundleBytes[i].size);
                    //1.重新检查文件
                    if (LoadMapProgeress() >= 1 && ReCheckFile())
                    {
                        int areaId = LBSService.Instance.CityScenicsCode.id;
                        string pathName = "area_" + areaId;
                        // The LoadArea callback posts AreaLoadingGuiClose and then OpenMap.
                        StartCoroutine(LoadArea(pathName, () =>
                        {
                            PostNotification("AreaLoadingGuiClose");
                            PostNotification("OpenMap");//加载完场馆资源包打开地图界面
                        }));
                    }
                    else if (LoadMapProgeress() >= 1)
                    {
                        OpenNetwork();
                    }
                }
                yield return operation;
                // Request errors are checked after completion: the request is disposed and the
                // retry prompt is shown.
                if (request.isNetworkError || request.isHttpError)
                {
                    request.Dispose();
                    OpenNetwork();
                    Debug.LogError(assetBundleBytes[i]);
                    yield return null;
                }
            }
        }

        /// <summary>
        /// Verifies both area files without deleting anything, and stops at the first file that is
        /// missing or mismatched.
        /// </summary>
        private bool ReCheckFile()
        {
            int areaId = LBSService.Instance.CityScenicsCode.id;
            List<string> fileList = new List<string>()
            {
                "area_" + areaId,
                "area_" + areaId+".manifest",
            };
            bool isExist = true;
            for (int i = 0; i < fileList.Count; i++)
            {
                string name = fileList[i];
                if (!ExistFile(name, false))
                {
                    isExist = false;
                    break;
                }
            }
            return isExist;
        }

        /// <summary>
        /// Shows a confirm/cancel popup. Confirm restarts the whole flow through RetryDownload;
        /// cancel closes the loading view and opens the main footer on the ScenicSpot panel.
        /// </summary>
        private void OpenNetwork()
        {
            TipManager.Instance.ShowNewPop1("地图下载中断，是否继续下载", GeneralText.PopTitle1, "确认", "取消", () =>
            {
                RetryDownload();
            }, () => {
                PostNotification("AreaLoadingGuiClose");
                PostNotification("OpenMainFooterPanel", FooterPanelType.ScenicSpot);
            }, "555555");
        }

        private void RetryDownload()
        {
            // StopAllCoroutines halts every coroutine on this component, including a running
            // download or LoadArea, before the index step starts again. The cached index is kept
            // unless the previous fetch failed.
            StopAllCoroutines();
            StartCoroutine(DownloadABInfo());
        }
        /// <summary>
        /// 下载同步AB包资源
        /// </summary>
        /// <param name="abName"></param>
        /// <returns></returns>
        IEnumerator LoadArea(string pathName, Action callback)
        {
            // Manifest names are ignored. For a bundle name, the bundle is read from persistent
            // storage only if AssetBundleManager does not already hold it. The callback runs in
            // both cases, but not when the read reports an error.
            if (!pathName.Contains("manifest"))
            {
                if (!AssetBundleManager.ExistAssetAsync(pathName))
                {
                    WWW www = new WWW(UnityUtils.GetPersistentPath_for_www() + pathName);

                    yield return www;

                    if (!string.IsNullOrEmpty(www.error))
                    {
                        Debug.Log(www.error);
                        yield break;
                    }
                    if (www.isDone)
                    {
                        AssetBundleManager.AddOtherAssetAsync(pathName, www.assetBundle);
                    }
                    callback?.Invoke();
                }
                else
                {
                    callback?.Invoke();
                }
            }

        }
        /// <summary>
        /// 下载进度
        /// </summary>
        /// <returns></returns>
        protected float LoadMapProgeress()
        {
            // Divides the downloaded bytes summed over all queued files by totalSize; 1500 of 3200
            // bytes gives about 0.47. It depends on CompareAssetBundle having filled
            // assetBundleBytes and totalSize.
            long size = 0;
            for (int i = 0; i < assetBundleBytes.Count; i++)
            {
                size += assetBundleBytes[i].downloadSize;
            }
            return (float)size / totalSize;
        }
    }

    /// <summary>
    /// Per-file download record built from one index entry. size comes from the index, and
    /// downloadSize is updated by LoadAsset while the file downloads.
    /// </summary>
    public class downloadByte
    {
        /// <summary>
        /// 名字
        /// </summary>
        public string name;
        /// <summary>
        /// 下载的URL
        /// </summary>
        public string url;
        /// <summary>
        /// 保存地址
        /// </summary>
        public string savePath;
        /// <summary>
        /// 资源总大小
        /// </summary>
        public long size;
        /// <summary>
        /// 已下载完成大小
        /// </summary>
        public long downloadSize;
        /// <summary>
        /// MD5
        /// </summary>
        public string md5;
        /// <summary>
        /// 已下载
        /// </summary>
        public long downloadLength;
    }
}
