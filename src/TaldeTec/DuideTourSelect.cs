/*
 * Tab strip of title texts that keeps one title selected and reports each change. Awake maps each
 * configured TitleType to its Text and wires a click on it to ChooseTitle. ChooseTitle restyles
 * the previous and new titles, moves the Choose marker under the new one and raises ChooseChange.
 * Disabling the component sets the selection back to Product.
 */
using System;
using System.Collections.Generic;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;
using FensaBex.Common;

namespace TaldeTec
{
    public class DuideTourSelect : MonoBehaviour
    {
        public enum TitleType
        {
            /// <summary>
            /// Marks that nothing is selected yet, so the first ChooseTitle has no previous title
            /// to restyle.
            /// </summary>
            None = -1,
            Product,
            Line,
            Comment
        }

        [Serializable]
        public class TitleItem
        {
            public TitleType Type;
            public Text text;
        }

        private Color GreenColor = new Color(32f / 255, 28f / 255, 34f / 255, 255f);
        private Color GrayColor = new Color(0.333333343f, 0.333333343f, 0.333333343f, 255f);

        private TitleType lastTitleType = TitleType.None;
        /// <summary>
        /// Filled once in Awake. ChooseTitle and SetCommentNum index it directly, so they throw for
        /// a type that was never mapped.
        /// </summary>
        private Dictionary<TitleType, Text> titleMap = new Dictionary<TitleType, Text>();
        
        public Transform Choose;
        public Action<TitleType> ChooseChange;
        public List<TitleItem> Items;

        void Awake()
        {
            foreach (var item in Items)
            {
                if (item.text != null)
                {
                    // Dictionary.Add throws on a repeated key, so a TitleType may appear only once
                    // among the Items that have a text.
                    titleMap.Add(item.Type, item.text);
                    EventTriggerListener.Get(item.text.gameObject).OnClick +=
                        a =>
                        {
                            AudioManager.Instance.PlayAudio("click");
                            ChooseTitle(item.Type);
                        };
                }    
            }
        }

        void OnDisable()
        {
            // Goes back to the first tab on hide. This also raises ChooseChange unless Product was
            // already selected.
            ChooseTitle(TitleType.Product);    
        }

        private void ChooseTitle(TitleType type)
        {
            // Clicking the current title again does nothing, so listeners are not notified twice
            // for the same choice.
            if (type == lastTitleType)
            {
                return;
            }
            
            if (lastTitleType != TitleType.None)
            {
                // The previous title goes back to normal weight, gray and size 25, while the new
                // one becomes bold and size 30.
                titleMap[lastTitleType].fontStyle = FontStyle.Normal;
                titleMap[lastTitleType].color = GrayColor;
                titleMap[lastTitleType].fontSize = 25;
            }

            titleMap[type].color = GreenColor;
            titleMap[type].fontStyle = FontStyle.Bold;
            titleMap[type].fontSize = 30;
            
            // A duration of 0 moves the marker at once to the title's world x position.
            Choose.DOMoveX(titleMap[type].transform.position.x, 0);
            ChooseChange?.Invoke(type);

            lastTitleType = type;
        }
        
        
        public void SetCommentNum(int sum)
        {
            // Needs a Comment entry in Items. The label becomes the comment caption followed by
            // the count in parentheses.
            titleMap[TitleType.Comment].text = string.Format("评价({0})", sum);
        }
        
        
        public GameObject GetItemGo(TitleType type)
        {
            // A type with no mapped text, including None, gives null instead of throwing.
            if (!titleMap.ContainsKey(type))
            {
                return null;
            }

            return titleMap[type].gameObject;
        }
    }
}
