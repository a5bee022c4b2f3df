/*
 * Wraps async loads from the TaldeTec resource and asset-cache services. It loads named materials
 * and a shader, puts loaded textures onto UI Images, and fetches prefabs, either by name or from a
 * named asset bundle. The texture helpers enable the Image and swap its sprite only when a texture
 * actually comes back. When no texture comes back, the Image is returned unchanged and stays
 * disabled or keeps its old sprite.
 */
using System.Threading.Tasks;
using UnityEngine;
using UnityEngine.UI;
using Object = UnityEngine.Object;

namespace FensaBex.Common
{
    /// <summary>
    /// 加载资源
    /// </summary>
    public static class ResourceUtils
    {
        /// <summary>
        /// 获取ui灰度材质
        /// </summary>
        public static async Task<Material> GetGrayMaterialAsync()
        {
            return await global::TaldeTec.ResourceService.Instance.LoadMaterialAsync("UIGray");
        }

        /// <summary>
        /// 获取默认材质
        /// </summary>
        public static async Task<Material> GetDefaultMaterialAsync()
        {
            return await global::TaldeTec.ResourceService.Instance.LoadMaterialAsync("White");
        }

        /// <summary>
        /// 获取灰阶Shader
        /// </summary>
        public static async Task<Shader> GetGrayShaderAsync()
        {
            return await global::TaldeTec.ResourceService.Instance.LoadShaderAsync("DefaultGray");
        }

        /// <summary>
        /// 请求加载Image纹理
        /// </summary>
        public static async Task<Image> ShowIcon(Image image, string imageName)
        {
            // A null or empty name logs an error and returns null. A failed server load still
            // returns the image itself, so callers cannot tell a failed load from a loaded one by
            // the result.
            if (!string.IsNullOrEmpty(imageName))
            {
                var image2d = await global::TaldeTec.AssetCacheService.Instance.LoadTexture2DFromServer(imageName);
                // The Image is checked after the await because it may have been destroyed while
                // loading, and Unity's == treats destroyed objects as null.
                if (image2d != null && image != null)
                {
                    image.enabled = true;
                    image.ChangeImageSprite(image2d);
                }

                return image;
            }
            else
            {
                Debug.LogError($"{image.name}加载不存在的图片");
                return null;
            }
        }

        /// <summary>
        /// 请求加载Image纹理
        /// </summary>
        public static async Task<Image> ShowABIcon(Image image, string imageName)
        {
            // Unlike ShowIcon, this loads through the resource service rather than from the
            // server, and it checks only the texture.
            var image2d = await global::TaldeTec.ResourceService.Instance.LoadTexture2DAsync(imageName);
            if (image2d != null)
            {
                image.enabled = true;
                image.ChangeImageSprite(image2d);
            }

            return image;
        }

        /// <summary>
        /// 请求加载预制体
        /// </summary>
        public static async Task<GameObject> SetPrefab(string name)
        {
            // Both branches return go itself, so the result is exactly what LoadModelAsync gave,
            // null included.
            GameObject go = await global::TaldeTec.ResourceService.Instance.LoadModelAsync(name);
            if (go != null)
            {
                return go;
            }

            return null;
        }

        /// <summary>
        /// Loads the GameObject asset name from the bundle assetBundleName; as with SetPrefab, a
        /// missing asset yields null.
        /// </summary>
        public static async Task<GameObject> SetAreaPrefab(string assetBundleName, string name)
        {
            GameObject go = await global::TaldeTec.ResourceService.Instance.LoadObjectAsync<GameObject>(assetBundleName, name);
            if (go != null)
            {
                return go;
            }

            return null;
        }
    }
}
