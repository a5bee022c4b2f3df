/*
 * Shows a package's text content and hides itself when there is none. Its button opens the
 * image-and-text GUI for the stored travel package id.
 */
using FensaBex.Common;
using UnityEngine;
using UnityEngine.UI;

namespace TaldeTec
{
    public class SelfGuideContentView : MonoBehaviour
    {
        private Text contentText;
        private RectTransform selfRect;
        private int travelPackageId;
        public void Init()
        {
            var refs = GetComponent<GameObjectRef>();
            contentText = refs["ContentText"].GetComponent<Text>();
            selfRect = transform.rectTransform();

            EventTriggerListener.Get(refs["ImageTextBtn"]).OnClick +=
                (obj) =>
                {
                    AudioManager.Instance.PlayAudio("click");
                    GuiManager.Instance.Open<SelfGuideImageTextGui>(travelPackageId);
                };
        }
        public void SetData(PackageTourInfoDto dto)
        {
            // Stored before the empty check, so the id is updated even when the view hides.
            travelPackageId = dto.travel_package_id;

            gameObject.SetActive(!string.IsNullOrEmpty(dto.contentStr));

            if (!gameObject.activeSelf)
                return;

            contentText.text = dto.contentStr;
            // Turns each literal two-character backslash-n into a real line break, so "a\\nb"
            // shows as two lines.
            contentText.text = contentText.text.Replace("\\n", "\n");
            // The text is rebuilt before its container, so the container's size takes the new text
            // height within the same frame.
            LayoutRebuilder.ForceRebuildLayoutImmediate(contentText.rectTransform);
            LayoutRebuilder.ForceRebuildLayoutImmediate(selfRect);
        }
    }
}
