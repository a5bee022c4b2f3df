/*
 * Builds the server addresses the client uses. When an environment variable holds an absolute URI,
 * every address except the app URL comes from it. Otherwise fixed hosts built from the constant
 * names are returned.
 */
using System;
using AssetBundles;
using UnityEngine;

namespace FensaBex.Common
{
public static class UrlHelper
{
    /// <summary>
    /// 服务器地址设置（环境变量 TALDETEC_SERVER，如 http://127.0.0.1:5080）；没有设置时用下面的地址
    /// </summary>
    private static readonly Uri Server = Uri.TryCreate(Environment.GetEnvironmentVariable("TALDETEC_SERVER"), UriKind.Absolute, out var server) ? server : null;
    /// <summary>
    /// Keeps only the scheme, host and port of Server, dropping any path or query. It is read only
    /// after a null check.
    /// </summary>
    private static string ServerRoot => Server.GetLeftPart(UriPartial.Authority);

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
        if (Server != null) return ServerRoot + "/";
        return $"http://{ConstUrl}.fensabex.example" + "/";
    }

    //获取打包变动的资源服务器url
    public static string GetAssetBundlesSeverUrl() {
        string assetBundlesUrl = GetResourceSeverUrl();
        // Appends assetBundles, then the application version, then the platform folder name, each
        // followed by a slash. Bundles are therefore looked up per app version and platform.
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
        if (Server != null) return Server.Host;
        return "203.0.113.10";

    }

    public static int GetSocketPort() {
        // Uri.Port gives the scheme's default port when the URI names none.
        if (Server != null) return Server.Port;
        return 2346;
    }
    /// <summary>
    /// 获取请求地址
    /// </summary>
    /// <returns></returns>
    public static string GetSeverUrl(){

        if (Server != null) return ServerRoot + "/api";
        return $"http://{MasterServerName}.fensabex.example/api";
    }

    public static string GetUrlByReport()
    {
        if (Server != null) return ServerRoot;
        return $"http://{MasterServerName}.fensabex.example";
    }
}
}
