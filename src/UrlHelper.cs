using AssetBundles;
using UnityEngine;

public static class UrlHelper
{

    public static string AppUrl = "gulangyu";
    public static string TestConstUrl = "cdn";
    public static string ConstUrl = "develop";
    private const string DevelopServerName = "dev"; //开发环境
    private const string MasterServerName = "server"; //生产环境


    /// <summary>
    /// 获取资源服务器URL
    /// </summary>
    public static string GetResourceSeverUrl()
    {
        return $"http://{ConstUrl}.fensabex.example" + "/";
    }

    //获取打包变动的资源服务器url
    public static string GetAssetBundlesSeverUrl() {
        string assetBundlesUrl = $"http://{ConstUrl}.fensabex.example/";
        assetBundlesUrl += "assetBundles/" + Application.version + "/" + Utility.GetPlatformName() + "/";
        return assetBundlesUrl;
    }

    /// <summary>
    /// 获取app服务器url
    /// </summary>
    /// <returns></returns>
    public static string GetAppSeverUrl(){

        return $"{AppUrl}"  + "/";
    }

    public static string GetStreamingAssetsPath() {
        return UnityUtils.GetStreamingAssetsPath() + "/";
    }

    public static string GetSocketIp() { 
        return "203.0.113.10";

    }

    public static int GetSocketPort() {
        return 2346;
    }
    /// <summary>
    /// 获取请求地址
    /// </summary>
    /// <returns></returns>
    public static string GetSeverUrl(){

        return $"http://{MasterServerName}.fensabex.example/api";
    }

    public static string GetUrlByReport()
    {
        return $"http://{MasterServerName}.fensabex.example";
    }
}
