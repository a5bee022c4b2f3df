/*
 * Notice shown when a station cannot be reached: it displays the requirement text, an optional
 * step image loaded from the server, and a help button that opens RouteStationNoticeInfoView with
 * the note. Collapsing hides the text, image and title, and closing also closes the info view.
 */
using FensaBex.Common;
using UnityEngine;
using UnityEngine.UI;

namespace TaldeTec
{
    public class RouteStationNoticeUnreachableView : RouteStationNoticeBaseView
    {
        [SerializeField] Image stepImage;
        [SerializeField] Text detail;
        [SerializeField] RectTransform selfRect;
        [SerializeField] GameObject helpGo;
        [SerializeField] GameObject titleGo;

        string noteStr;

        protected override void Init()
        {
            base.Init();

            EventTriggerListener.Get(helpGo).OnClick += (obj) =>
            {
                AudioManager.Instance.PlayAudio("Click");
                GuiManager.Instance.Open<RouteStationNoticeInfoView>(noteStr);
            };
        }

        /// <summary>
        /// The base handles the data first, even when it is null. The image is awaited and then
        /// given its native size. The collapsed state is reapplied after loading, so the newly
        /// enabled image is hidden again while collapsed.
        /// </summary>
        public override async void SetData(TravelInfoDto data)
        {
            base.SetData(data);

            if (data == null)
            {
                return;
            }

            detail.text = data.required;
            noteStr = data.note;
            if (!string.IsNullOrEmpty(data.step_image))
            {
                UnityUtils.ChangeImageSprite(stepImage,
                    await AssetCacheService.Instance.LoadTexture2DFromServer(data.step_image));
                stepImage.SetNativeSize();
                stepImage.enabled = true;
            }
            else
            {
                stepImage.enabled = false;
            }

            if (isPutAway)
            {
                WhetherToPutAway();
            }
        }

        public override void Open()
        {
            // The child text is rebuilt before selfRect so that the parent sizes to the updated
            // text.
            LayoutRebuilder.ForceRebuildLayoutImmediate(detail.rectTransform);
            LayoutRebuilder.ForceRebuildLayoutImmediate(selfRect);
            base.Open();
        }

        public override void WhetherToPutAway()
        {
            base.WhetherToPutAway();
            detail.gameObject.SetActive(!isPutAway);
            stepImage.gameObject.SetActive(!isPutAway);
            titleGo.gameObject.SetActive(!isPutAway);
            LayoutRebuilder.ForceRebuildLayoutImmediate(detail.rectTransform);
            LayoutRebuilder.ForceRebuildLayoutImmediate(selfRect);
        }

        public override void Close()
        {
            base.Close();
            GuiManager.Instance.Close(nameof(RouteStationNoticeInfoView));
        }
    }
}
