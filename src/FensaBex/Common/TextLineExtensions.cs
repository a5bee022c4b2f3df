/*
 * Extension helpers that fit strings into UI Text components, mostly by measuring preferredHeight
 * while writing into the component. The height of an empty Text serves as one line's height.
 * GetLineText grows the text character by character until it wraps past a line limit, and the omit
 * methods cut that result and append "...". The measuring methods overwrite the component's text,
 * so the final text must be set after them. The width helpers count characters through ASCII
 * encoding.
 */
#region
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using System.Text;
#endregion

namespace FensaBex.Common
{
    /// <summary>
    /// @note text在父节点使用contentsize的情况下，都会分行，容易造成自适应的错乱
    /// </summary>
    public static class TextLineExtensions
    {
        /// <summary>
        /// 超出字数时截断并加省略号
        /// </summary>
        /// <param name="text">Text.</param>
        /// <param name="textCount">Text count.</param>
        public static void SetTextomit(this Text text, string txt, int textCount)
        {
            if (txt.Length > textCount)
            {
                // Keeps textCount-1 characters; "abcdefg" with textCount 5 becomes "abcd...".
                text.text = txt.Substring(0, textCount - 1) + "...";
            }
            else
            {
                text.text = txt;
            }
        }

        public static void SetLastTextomit(this Text text, string txt)
        {

            // GetLineText also keeps the character that opened the extra line, so dropping three
            // characters before "..." trims back into the last allowed line; Mathf.Max covers
            // strings shorter than three.
            int maxline = GetMaxLineCount(text);
            string linetext = GetLineText(text, txt, maxline);
            text.text = linetext.Substring(0, Mathf.Max(0, linetext.Length - 3)) + "...";

        }

        public static void SetLastTextomitWhenTextOver(this Text text, string txt)
        {
            int maxline = GetMaxLineCount(text);
            string linetext = GetLineText(text, txt, maxline);
            // GetLineCount leaves linetext in the component, so when fewer than maxline lines are
            // measured, that text is what is shown.
            if (GetLineCount(text, linetext) >= maxline)
            {
                text.text = linetext.Substring(0, Mathf.Max(0, linetext.Length - 3)) + "...";
            }

        }

        public static int GetMaxLineCount(this Text textItem)
        {
            textItem.text = "";
            float p_h = textItem.preferredHeight;
            int maxline = (int)((textItem.GetComponent<RectTransform>().sizeDelta.y - p_h) / p_h / textItem.lineSpacing);

            return 1 + maxline;
        }


        public static int GetLineCount(this Text textItem, string text)
        {
            textItem.text = "";
            float p_h = textItem.preferredHeight;
            textItem.text = text;
            // Uses the same formula as GetMaxLineCount, applied to the rendered height of the
            // given string.
            var linecount = (int)((textItem.preferredHeight - p_h) / p_h / textItem.lineSpacing);

            return 1 + linecount;
        }

        public static string AstrictText(this string inStr, int strSize)
        {
            if (inStr.Length > strSize)
            {
                // Keeps strSize characters before "...", one more than SetTextomit keeps.
                return inStr.Substring(0, strSize) + "...";
            }
            return inStr;
        }

        /// <summary>
        /// 获取指定行line可以展示的字符个数
        /// </summary>
        /// <returns>The line text.</returns>
        /// <param name="textItem">Text item.</param>
        /// <param name="text">Text.</param>
        /// <param name="lineCount">Line count.</param>
        public static string GetLineText(this Text textItem, string text, int lineCount)
        {
            textItem.text = "";
            float p_h = textItem.preferredHeight;
            int num = 1;
            for (int i = 0; i < text.Length; i++)
            {
                textItem.text += text[i];
                // A height rise above 0.001 marks a wrap onto a new line; the loop stops after the
                // character that opens line lineCount+1, so that character is in the result.
                if ((textItem.preferredHeight - p_h) > 0.001f)
                {
                    p_h = textItem.preferredHeight;
                    num++;
                }
                if (num > lineCount)
                {
                    break;
                }
            }
            return textItem.text;
        }

        /// <summary>
        /// 一个字母一个空  一个字两个空
        /// </summary>
        /// <returns>The str length.</returns>
        /// <param name="textItem">Text item.</param>
        public static int GetStrLength(this Text textItem)
        {
            // ASCIIEncoding turns each non-ASCII character into '?' (63), so such characters count
            // 2; a literal '?' counts 2 as well.
            ASCIIEncoding n = new ASCIIEncoding();
            int length = 0;
            byte[] bytes = n.GetBytes(textItem.text);
            foreach (byte item in bytes)
            {
                if (item == 63)
                {
                    length+=2;
                }else{
                    length+=1;
                }
            }
            return length;
        }

        /// <summary>
        /// 和length匹配的idx
        /// </summary>
        /// <returns>The str length index.</returns>
        /// <param name="textItem">Text item.</param>
        /// <param name="length">Length.</param>
        public static int GetStrLengthIndex(this Text textItem, int length)
        {
            ASCIIEncoding n = new ASCIIEncoding();
            int len = 0;
            byte[] bytes = n.GetBytes(textItem.text);
            for (int i = 0; i < bytes.Length; i++)
            {
                if (bytes[i] == 63)
                {
                    len += 2;
                }
                else{
                    len+=1;
                }
                // Returns the first byte index where the running width passes length; "ab"
                // followed by one wide character, with length 2, returns 2.
                if(len>length){
                    return i;
                }
            }
            // If the width never passes length, the total width is returned.
            return len;
        }
    }
}
