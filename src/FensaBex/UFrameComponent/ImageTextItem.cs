/*
 * One row of the image-text list, shown as either text or an image. ImageTextView.Draw sets its
 * flags and ClickAction, and a click runs ClickAction only for image rows.
 */
using System;
using TaldeTec;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

namespace FensaBex.UFrameComponent
{
    public class ImageTextItem : uFrame.Kernel.uFrameComponent, IPointerClickHandler
    {
        public bool IsTitle;
        public bool IsText;
        public bool IsImage;
        public Text Text;
        public Image Image;
        public RectTransform SelfRectTransform;

        public Action ClickAction { get; set; }

        public void OnPointerClick(PointerEventData eventData)
        {
            if (IsImage)
            {
                ClickAction?.Invoke();
            }
        }
    }
}
