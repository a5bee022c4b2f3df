// Stand-in for Unity's AssetBundleManager sample (namespace AssetBundles), written from the game's
// calls. There are no asset bundles here: an asset asked for is a blank placeholder (a prefab
// named after a MonoBehaviour class carries that component), kept per bundle and name as a
// loaded bundle would keep it; a level is a scene of the host's scene table.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;

namespace AssetBundles
{
    public abstract class AssetBundleLoadOperation : IEnumerator
    {
        public object Current { get { return null; } }
        public bool MoveNext() { return !IsDone(); }
        public void Reset() { }
        public abstract bool IsDone();
    }

    public class AssetBundleLoadAssetOperation : AssetBundleLoadOperation
    {
        readonly string m_Bundle, m_Asset;
        readonly Type m_Type;
        readonly int m_Frame;

        internal AssetBundleLoadAssetOperation(string bundle, string asset, Type type)
        {
            m_Bundle = bundle; m_Asset = asset; m_Type = type; m_Frame = Time.frameCount;
        }

        /// <summary>
        /// Done on the frame after the operation was made, as no bundle is downloaded here; the
        /// real sample reports done only once its bundle and asset request have loaded.
        /// </summary>
        public override bool IsDone() { return Time.frameCount > m_Frame; }

        /// <summary>
        /// Gives a placeholder from Asset: it is made on the first request and reused for the same
        /// bundle, name and type, and nothing is read from a bundle.
        /// </summary>
        public T GetAsset<T>() where T : UnityEngine.Object { return (T)AssetBundleManager.Asset(m_Bundle, m_Asset, typeof(T) == typeof(UnityEngine.Object) ? m_Type : typeof(T)); }

        public T[] GetAssets<T>() where T : UnityEngine.Object { return new[] { GetAsset<T>() }; }
    }

    public class AssetBundleLoadManifestOperation : AssetBundleLoadOperation
    {
        /// <summary>
        /// Done at once with no manifest fetched, where the sample first downloads the manifest
        /// bundle.
        /// </summary>
        public override bool IsDone() { return true; }
    }

    public class AssetBundleLoadLevelOperation : AssetBundleLoadOperation
    {
        readonly AsyncOperation m_Op;
        internal AssetBundleLoadLevelOperation(AsyncOperation op) { m_Op = op; }
        public override bool IsDone() { return m_Op == null || m_Op.isDone; }
    }

    public static class AssetBundleManager
    {
        static readonly Dictionary<string, UnityEngine.Object> s_Assets = new Dictionary<string, UnityEngine.Object>();
        static readonly Dictionary<string, AssetBundle> s_Bundles = new Dictionary<string, AssetBundle>();
        static Dictionary<string, Type> s_Components;

        public static string BaseDownloadingURL { get; set; } = "";

        public static void SetSourceAssetBundleURL(string absolutePath)
        {
            BaseDownloadingURL = absolutePath.EndsWith("/") ? absolutePath : absolutePath + "/";
        }

        public static AssetBundleLoadManifestOperation Initialize() { return new AssetBundleLoadManifestOperation(); }

        public static AssetBundleLoadAssetOperation LoadAssetAsync(string assetBundleName, string assetName, Type type)
        {
            return new AssetBundleLoadAssetOperation(assetBundleName, assetName, type);
        }

        public static AssetBundleLoadOperation LoadLevelAsync(string assetBundleName, string levelName, bool isAdditive)
        {
            // The bundle name is ignored and the level is loaded by name through SceneManager
            // alone.
            return new AssetBundleLoadLevelOperation(SceneManager.LoadSceneAsync(levelName, isAdditive ? LoadSceneMode.Additive : LoadSceneMode.Single));
        }

        public static void UnloadAssetBundle(string assetBundleName)
        {
            s_Bundles.Remove(assetBundleName);
            foreach (var key in s_Assets.Keys.Where(k => k.StartsWith(assetBundleName + "/")).ToList()) s_Assets.Remove(key);
        }

        /// <summary>Whether a bundle of that name has been added as loaded.</summary>
        public static bool ExistAssetAsync(string assetBundleName) { return s_Bundles.ContainsKey(assetBundleName); }

        public static void AddOtherAssetAsync(string assetBundleName, AssetBundle bundle) { s_Bundles[assetBundleName] = bundle; }

        internal static UnityEngine.Object Asset(string bundle, string name, Type type)
        {
            var key = bundle + "/" + name + "/" + type.Name;
            UnityEngine.Object asset;
            if (s_Assets.TryGetValue(key, out asset) && asset != null) return asset;
            // A GameObject request gives a placeholder prefab carrying the MonoBehaviour whose
            // class name equals the asset name, if one exists.
            if (type == typeof(GameObject)) asset = EngineHost.CreatePlaceholderPrefab(name, ComponentNamed(name));
            else if (type == typeof(UnityEngine.Object) || type == typeof(TextAsset)) asset = new TextAsset("") { name = name };
            else asset = EngineHost.CreateBlankAsset(type, name);
            s_Assets[key] = asset;
            return asset;
        }

        static Type ComponentNamed(string name)
        {
            if (s_Components == null)
            {
                s_Components = new Dictionary<string, Type>();
                foreach (var t in typeof(AssetBundleManager).Assembly.GetTypes())
                    if (typeof(MonoBehaviour).IsAssignableFrom(t) && !t.IsAbstract && !t.IsGenericType && !s_Components.ContainsKey(t.Name))
                        s_Components[t.Name] = t;
            }
            Type type;
            return s_Components.TryGetValue(name, out type) ? type : null;
        }
    }

    public class Utility
    {
        public const string AssetBundlesOutputPath = "AssetBundles";

        public static string GetPlatformName()
        {
            switch (Application.platform)
            {
                case RuntimePlatform.Android: return "Android";
                case RuntimePlatform.IPhonePlayer: return "iOS";
                case RuntimePlatform.WindowsPlayer: return "Windows";
                case RuntimePlatform.OSXPlayer: return "OSX";
                default: return null;
            }
        }
    }
}
