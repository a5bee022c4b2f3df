/*
 * Loads a comma-separated word list from the text resource "SensitiveWords1" and uses it to mask
 * or detect those words in user text, and also checks the display width of short names.
 * KernelLoaded publishes the component through the static Instance and starts the load. Until the
 * load callback runs, sentiWords stays null, so FilterWord returns its input unchanged and
 * OnValueChanged reports no match.
 */
using UnityEngine;
using System;
using System.Text;

using UnityEngine.UI;
using uFrame.Kernel;

namespace TaldeTec
{
    public class FilterHelp : uFrameComponent
    {
        public static FilterHelp Instance;
        string[] sentiWords;
        bool destroyed { get; set; }


        override public void KernelLoaded()
        {
            base.KernelLoaded();
            Instance = this;
            Debug.Log(gameObject.name);
            InitSentiWords();
        }

        public string FilterWord(string word)
        {
            if (sentiWords == null)
                return word;
            foreach (string tempString in sentiWords)
            {
                // Empty entries, such as one left by a trailing comma, are skipped, because
                // Contains("") is true for every string.
                if (word.Contains(tempString) && !"".Equals(tempString))
                {
                    // There is one asterisk per UTF-16 code unit, and Replace swaps every
                    // occurrence: with the entry "ab", "xabyab" becomes "x**y**".
                    int length = tempString.ToCharArray().Length;
                    string el = "";
                    for (int i = 0; i < length; i++)
                    {
                        el += "*";
                    }
                    word = word.Replace(tempString, el);
                }
            }

            return word;
        }

        private void InitSentiWords()
        {
            if (sentiWords == null)
            {
                ResourceService.Instance.LoadTxt("SensitiveWords1", (content) =>
                {
                    if(!string.IsNullOrEmpty(content))
                    sentiWords = content.Split(',');
                });
            }
        }

        public bool OnValueChanged(string t)
        {
            if (sentiWords == null)
                return false;
            foreach (string tempString in sentiWords)
            {
                // Stops at the first listed word it finds, so the log names only that one.
                if (t.Contains(tempString) && !"".Equals(tempString))
                {
                    Debugger.Log("包含敏感词汇:" + tempString + ",需要进行替换");
                    return true;
                }
            }
            return false;
        }
        /// <summary>
        /// 判断文本是否超过12个字符
        /// </summary>
        /// <returns></returns>
        public bool TextCount12(string n)
        {
            // Encoding.Unicode counts 2 bytes per char, and subtracting one per char at or below
            // 127 makes ASCII count 1 and every other char 2. "ab中" gives 6 − 2 = 4 (true), twelve
            // ASCII chars give 12 (true), and seven CJK chars give 14 (false).
            var s = Encoding.Unicode.GetByteCount(n);

            int enCount = 0;
            int cnCount = 0;
            for (int i = 0; i < n.Length; i++)
            {
                if (n[i] > 127)
                {
                    cnCount++;
                }
                else
                {
                    enCount++;
                }
            }

            return (s - enCount) <= 12;
        }
    }
}
