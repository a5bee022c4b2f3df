/*
 * Slide-in panel that shows a package's notice image. SetData hides the panel when there is no
 * notice; otherwise it loads the image and records the slide distance. Open moves the panel into
 * place and tweens the background up by that distance. Tapping the back button or the panel tweens
 * the background back to 0 and then parks the panel out of view.
 */
using DG.Tweening;
using FensaBex.Common;
using UnityEngine;
using UnityEngine.UI;

namespace TaldeTec
{
    public class SelfGuideNoticeView : MonoBehaviour
    {
        public GameObject BackGo;
        public RawImage Content;
        public RectTransform bgRect;
        float ImageHeight;
        const float MoveSpeed = 0.2f;

        void Awake()
        {
            EventTriggerListener.Get(BackGo).OnClick += delegate
            {
                AudioManager.Instance.PlayAudio("click");
                // Setting localPosition to 1000 on each axis moves the panel away without
                // deactivating it.
                bgRect.DOAnchorPosY(0, MoveSpeed).onComplete = () => { transform.localPosition = Vector3.one * 1000; };
            };
            EventTriggerListener.Get(gameObject).OnClick += delegate
            {
                AudioManager.Instance.PlayAudio("click");
                bgRect.DOAnchorPosY(0, MoveSpeed).onComplete = () => { transform.localPosition = Vector3.one * 1000; };
            };
        }

        public async void SetData(PackageTourInfoDto dto)
        {
            gameObject.SetActive(!string.IsNullOrEmpty(dto.notice));
            if (!gameObject.activeSelf) return;

            Content.texture = await AssetCacheService.Instance.LoadTexture2DFromServer(dto.notice);
            Content.SetNativeSize();
            // The slide distance is the image height plus 180, so a 600-high image gives 780.
            // Until SetData finishes, ImageHeight stays 0 and Open does not move the background.
            ImageHeight = Content.rectTransform().sizeDelta.y + 80 + 100;
        }

        public void Open()
        {
            transform.localPosition = Vector3.zero;
            bgRect.DOAnchorPosY(ImageHeight, MoveSpeed);
        }
    }
}
