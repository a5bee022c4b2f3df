/*
 * Shows a package outline image and forwards taps on the line button through OnClick. SetData
 * hides the section when the dto has no outline. Otherwise it loads the image, sizes it to the
 * texture and rebuilds the layout so the section matches the image height. Init must run before
 * SetData.
 */
using System;
using FensaBex.Common;
using UnityEngine;
using UnityEngine.UI;

namespace TaldeTec
{
    public class SelfGuideOutLineView : MonoBehaviour
    {
        RawImage content;
        public Action OnClick;
        RectTransform selfRect;

        public void Init()
        {
            GameObjectRef gameObjectRef = GetComponent<GameObjectRef>();
            content = gameObjectRef["OutlineContent"].GetComponent<RawImage>();

            EventTriggerListener.Get(gameObjectRef["LineBtn"]).OnClick += delegate
            {
                AudioManager.Instance.PlayAudio("click");
                OnClick?.Invoke();
            };

            selfRect = transform.rectTransform();
        }

        public async void SetData(PackageTourInfoDto dto)
        {
            gameObject.SetActive(!string.IsNullOrEmpty(dto.outline));

            if (!gameObject.activeSelf) return;

            content.texture = await AssetCacheService.Instance.LoadTexture2DFromServer(dto.outline);
            content.SetNativeSize();
            LayoutRebuilder.ForceRebuildLayoutImmediate(selfRect);
        }
    }
}
