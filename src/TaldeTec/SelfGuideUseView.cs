/*
 * Shows a package-use image. SetData hides the section when the dto has no package_use value;
 * otherwise it loads the image, gives it its native size and rebuilds the layout so the section
 * fits it. Init must run first.
 */
using FensaBex.Common;
using UnityEngine;
using UnityEngine.UI;

namespace TaldeTec
{
    public class SelfGuideUseView : MonoBehaviour
    {
        RawImage content;
        RectTransform selfRect;

        public void Init()
        {
            GameObjectRef gameObjectRef = GetComponent<GameObjectRef>();
            content = gameObjectRef["UseContent"].GetComponent<RawImage>();
            selfRect = transform.rectTransform();
        }

        public async void SetData(PackageTourInfoDto dto)
        {
            gameObject.SetActive(!string.IsNullOrEmpty(dto.package_use));

            if (!gameObject.activeSelf) return;

            content.texture = await AssetCacheService.Instance.LoadTexture2DFromServer(dto.package_use);
            content.SetNativeSize();
            LayoutRebuilder.ForceRebuildLayoutImmediate(selfRect);
        }
    }
}
