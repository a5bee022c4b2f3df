/*
 * Draws one label button. Its two text fields show the same string, and a pointer click on the
 * object runs whatever OnClick holds when the click arrives.
 */
using System;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace TaldeTec
{
    //标签按钮
    [ExecuteInEditMode()]
    public class PackageLabelItem : MonoBehaviour, IPointerClickHandler
    {
        public Text BgText;
        public Text RealText;
        public Image Icon;
        public Toggle Toggle;
        public Action OnClick;
        public RectTransform RectTransform;

        /// <summary>
        /// Write-only. It copies one string into both BgText and RealText, so the two layers always
        /// match when set through here.
        /// </summary>
        public string TextContent
        {
            set
            {
                BgText.text = value;
                RealText.text = value;
            }
        }

        public void OnPointerClick(PointerEventData eventData)
        {
            if (OnClick != null)
            {
                OnClick();
            }
        }
    }
}
