/*
 * Provides a hideable text overlay with an optional title. Awake resolves its texts, makes both
 * the close button and a click on the panel hide it and scroll the body back to the top, and
 * starts hidden; Open shows it and splits a title out of the given text.
 */
using UnityEngine;
using DG.Tweening;
using FensaBex.Common;
using UnityEngine.UI;

namespace TaldeTec
{
    public class TextPanel : MonoBehaviour
    {
        private RectTransform content;
        private Text contenText;
        private Text titleText;

        private const string TitleStartLable = "<title>";
        private const string TitleEndLable = "</title>";

        void Awake()
        {
            GameObjectRef refs = GetComponent<GameObjectRef>();
            content = refs["ExplainContent"].transform.rectTransform();
            contenText = refs["ExplainContent"].GetComponent<Text>();
            titleText = refs["Title"].GetComponent<Text>();

            EventTriggerListener.Get(refs["ExplainClose"]).OnClick += o =>
            {
                AudioManager.Instance.PlayAudio("exit");
                this.transform.IntheScreen(false);
                content.anchoredPosition = Vector2.zero;
            };

            EventTriggerListener.Get(gameObject).OnClick += o =>
            {
                AudioManager.Instance.PlayAudio("exit");
                this.transform.IntheScreen(false);
                content.anchoredPosition=Vector2.zero;
            };

            transform.IntheScreen(false);
        }

        public void Open(string text="", bool resetContent = false)
        {
            // With an empty text and no reset, the title and body keep what they showed before.
            if (resetContent)
                contenText.text = text;
            // A zero-duration tween to local x zero brings the panel on screen.
            this.transform.DOLocalMoveX(0, 0);

            if (!string.IsNullOrEmpty(text))
            {
                // Text without both tags has no title; the whole text is then the body.
                var titleStartIndex = text.IndexOf(TitleStartLable);
                var titleEndIndex = text.IndexOf(TitleEndLable);
                // Example: "<title>Rules</title>Body" gives a start of 0 and an end of 12, which
                // passes since 12 >= 7; the title is the 5 characters from index 7, "Rules", and
                // the body starts at 12 + 8 = 20, "Body".
                if (titleStartIndex < 0 || titleEndIndex < titleStartIndex + TitleStartLable.Length)
                {
                    titleText.text = string.Empty;
                    contenText.text = text;
                    return;
                }
                titleText.text = text.Substring(titleStartIndex + TitleStartLable.Length,
                    titleEndIndex - titleStartIndex - TitleStartLable.Length);
                contenText.text = text.Substring(titleEndIndex + TitleEndLable.Length);
            }
        }
    }
}
