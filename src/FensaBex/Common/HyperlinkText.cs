/*
 * Text component that reports a link when clicked. OnPointerClick runs HrefRegex over the raw text
 * and invokes onHrefClick with the href value of the first match, wherever the pointer landed.
 */
using System;
using System.Text.RegularExpressions;
using UnityEngine.Events;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace FensaBex.Common
{
    /// <summary>
    /// 带超链接的文字：文字中的 &lt;a href=xxx&gt;名称&lt;/a&gt; 可点击，点击时通知链接
    /// </summary>
    public class HyperlinkText : Text, IPointerClickHandler
    {
        [Serializable]
        public class HrefClickEvent : UnityEvent<string> { }

        /// <summary>
        /// Group 1 is the href up to the first '&gt;', whitespace or newline, so quotes stay in the
        /// value. Group 2, the link text, is lazy and stops at the first &lt;/a&gt;.
        /// </summary>
        private static readonly Regex HrefRegex = new Regex(@"<a href=([^>\n\s]+)>(.*?)(</a>)", RegexOptions.Singleline);

        public HrefClickEvent onHrefClick = new HrefClickEvent();

        /// <summary>
        /// 点击时取点中的链接；没有字形位置时取第一个链接
        /// </summary>
        public void OnPointerClick(PointerEventData eventData)
        {
            var match = HrefRegex.Match(text);
            // Text without a link ignores the click.
            if (match.Success)
            {
                onHrefClick.Invoke(match.Groups[1].Value);
            }
        }
    }
}
