/*
 * Displays a message popup whose frame grows to fit the text, with OK and cancel buttons that hide
 * it and run the callbacks given with the message. Each ShowMessage variant is an iterator, so it
 * does nothing unless run as a coroutine. Each one fills the title and text, waits a frame,
 * resizes the frame, then sets button captions and stores the callbacks. ShowMessage2 leaves the
 * cancel caption unchanged, and ShowMessage3 also fills the subtitle. Button clicks are wired once
 * in KernelLoaded, and a missing button is skipped.
 */
using FensaBex.Common;

using System;
using System.Collections;
using uFrame.Kernel;
using UnityEngine;
using UnityEngine.UI;

namespace FensaBex.UFrameComponent
{
    public class ShowPop : uFrameComponent
    {
        [SerializeField]
        private RectTransform frame;
        [SerializeField]
        private Text displayTitle;
        [SerializeField]
        private Text displaySubTitle;
        [SerializeField]
        private Text displayText;
        [SerializeField]
        private Text okText;
        [SerializeField]
        private Text cancleText;

        [SerializeField]
        private GameObject okBtn;

        [SerializeField]
        private GameObject cancleBtn;

        private Action okAction;
        private Action cancleAction;

        private const float deltaHeight = 297f;


        public override void KernelLoaded()
        {
            base.KernelLoaded();
            if (okBtn != null)
            {
                EventTriggerListener.Get(okBtn).OnClick += OnOkClick;
            }
            if (cancleBtn != null)
            {
                EventTriggerListener.Get(cancleBtn).OnClick += OnCancleClick;
            }
        }

        public IEnumerator ShowMessage1(string message, string title = "", string ok = "确认", string cancle = "取消", Action okAction = null, Action cancleAction = null, string messageColor = "")
        {
            gameObject.SetActive(true);
            displayTitle.text = title;
            // The colour is a hex value without the leading '#': "FF0000" makes the message a red
            // rich-text span.
            if (messageColor != "")
            {
                displayText.text = $"<color=#{messageColor}>{message}</color>";
            }
            else
            {
                displayText.text = message;
            }
            // Turns a literal backslash-n pair in the message into a real line break, so escaped
            // text from data splits into lines.
            displayText.text = displayText.text.Replace("\\n", "\n");
            // Yielding an ordinary object makes the coroutine wait one frame before the text's
            // height is read.
            yield return displayText;
            // The frame is sized to the text height plus a fixed 297: a text 120 high gives a
            // frame 417 high.
            frame.SetSizeWithCurrentAnchors(RectTransform.Axis.Vertical, displayText.rectTransform.sizeDelta.y + deltaHeight);
            okText.text = ok;
            cancleText.text = cancle;
            this.okAction = okAction;
            this.cancleAction = cancleAction;
        }

        public IEnumerator ShowMessage2(string message, string title = "", string ok = "确认", Action okAction = null, Action cancleAction = null, string messageColor = "")
        {
            gameObject.SetActive(true);
            displayTitle.text = title;
            if (messageColor != "")
            {
                displayText.text = $"<color=#{messageColor}>{message}</color>";
            }
            else
            {
                displayText.text = message;
            }
            displayText.text = displayText.text.Replace("\\n", "\n");
            yield return displayText;
            frame.SetSizeWithCurrentAnchors(RectTransform.Axis.Vertical, displayText.rectTransform.sizeDelta.y + deltaHeight);
            okText.text = ok;
            this.okAction = okAction;
            this.cancleAction = cancleAction;
        }

        public IEnumerator ShowMessage3(string message, string title = "", string subTitle = "", string ok = "确认", string cancle = "取消", Action okAction = null, Action cancleAction = null, string messageColor = "")
        {
            gameObject.SetActive(true);
            displayTitle.text = title;
            displaySubTitle.text = subTitle;
            if (messageColor != "")
            {
                displayText.text = $"<color=#{messageColor}>{message}</color>";
            }
            else
            {
                displayText.text = message;
            }
            displayText.text = displayText.text.Replace("\\n", "\n");
            yield return displayText;
            frame.SetSizeWithCurrentAnchors(RectTransform.Axis.Vertical, displayText.rectTransform.sizeDelta.y + deltaHeight);
            okText.text = ok;
            cancleText.text = cancle;
            this.okAction = okAction;
            this.cancleAction = cancleAction;
        }

        /// <summary>
        /// The popup hides before the callback runs, so the callback can open a new message in it.
        /// </summary>
        private void OnOkClick(GameObject obj)
        {
            gameObject.SetActive(false);
            okAction?.Invoke();
        }

        private void OnCancleClick(GameObject obj)
        {
            gameObject.SetActive(false);
            cancleAction?.Invoke();

        }
    }
}
