/*
 * A two-state button: a click raises OnClick and flips IsActive, and Update redraws through
 * SetState whenever IsActive differs from the last drawn state. Because it also runs in edit mode,
 * changing IsActive in the Inspector updates the images and text color in the editor.
 */
using System;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace FensaBex.Common
{
    /// <summary>
    /// 自定义按钮
    /// </summary>
    [ExecuteInEditMode]
    public class QtButton : MonoBehaviour, IPointerClickHandler
    {
        public event Action<GameObject, bool> OnClick;

        [Header("按钮图片设置")]
        [Tooltip("激活时所用图片")]
        public Image ActiveImage;

        [Tooltip("禁用时所用图片")]
        public Image InactiveImage;

        [Tooltip("激活时图片所用颜色")]
        public Color ActiveImageColor = Color.white;

        [Tooltip("禁用时图片所用颜色")]
        public Color InactiveImageColor = Color.white;

        [Header("按钮文字设置")]
        [Tooltip("按钮文本")]
        public Text Text;

        [Tooltip("激活时文本所用颜色")]
        public Color ActiveTextColor = Color.black;

        [Tooltip("禁用时文本所用颜色")]
        public Color InactiveTextColor = Color.black;

        [Tooltip("按钮是否激活")]
        public bool IsActive = true;

        private bool mLastState = false;

        public void OnPointerClick(PointerEventData eventData)
        {
            // Handlers receive the state from before the click; the flip comes after them, and the
            // visual change follows on the next Update.
            OnClick?.Invoke(gameObject, IsActive);

            IsActive = !IsActive;
        }

        private void Awake()
        {
            SetState(IsActive);
        }


        private void Update()
        {
            if (mLastState != IsActive)
            {
                mLastState = IsActive;

                SetState(IsActive);
            }
        }

        public void SetState(bool isActive)
        {
            // ActiveImage, InactiveImage and Text must all be assigned, because both branches
            // write to them.
            if (isActive)
            {
                InactiveImage.enabled = false;
                ActiveImage.enabled = true;
                ActiveImage.color = ActiveImageColor;
                Text.color = ActiveTextColor;
            }
            else
            {
                ActiveImage.enabled = false;
                InactiveImage.enabled = this.transform != null;
                InactiveImage.color = InactiveImageColor;
                Text.color = InactiveTextColor;
            }

            // Records the drawn state so Update does not redraw it again; ActiveImage.enabled
            // equals isActive at this point.
            mLastState = ActiveImage.enabled;
        }

        public void SetText(string text)
        {
            Text.text = text;
        }
    }
}
