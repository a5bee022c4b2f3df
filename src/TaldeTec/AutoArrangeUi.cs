/*
 * Lays out the active children of itemList left to right inside selfRect, wrapping to a new row
 * when the next item would pass the container width, then resizes selfRect's height to fit the
 * rows. It also runs in edit mode. DelayToResetLayout waits for the end of the frame before laying
 * out, so child sizes set earlier in that frame are in place.
 */
using FensaBex.Common;
using FensaBex.TaldeTec.View;
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
namespace TaldeTec
{
    [ExecuteInEditMode]
    public class AutoArrangeUi : MonoBehaviour
    {
        [SerializeField]
        private float top;
        [SerializeField]
        private float bottom;
        [SerializeField]
        private float left;
        [SerializeField]
        private float right;
        [SerializeField]
        private float widthDelta;
        [SerializeField]
        private FensaBex.TaldeTec.View.ItemList itemList;
        [SerializeField]
        private Vector2 spacing;
        [SerializeField]
        private RectTransform selfRect;

        private int curRolumn;
        private int curRow;

        public RectTransform SelfRect => selfRect;


        public IEnumerator DelayToResetLayout(Action callback=null)
        {
            yield return new WaitForEndOfFrame();
            ReseLayout();
            callback?.Invoke();
        }
        public void ReseLayout()
        {
            //计算边界数值
            Vector2 curSize = selfRect.sizeDelta;
            float curX = left;
            int curRow = 0;
            float scale = 0;
            for (int i = 0; i < itemList.Count; i++)
            {
                if (!itemList[i].activeSelf)
                {
                    continue;
                }
                RectTransform childRect = itemList[i].GetComponent<RectTransform>();
                scale = childRect.sizeDelta.y;
                // An item wraps when curX plus its width and widthDelta exceeds the container
                // width. Row height is taken from the item's own height, so rows are spaced by the
                // height of the last active item.
                if (curX + childRect.sizeDelta.x + widthDelta> curSize.x)
                {
                    curX = left;
                    curRow++;
                }
                Vector2 localPos = Vector2.zero;
                // Positions are item centres. With left 10, width 100, widthDelta 0 and spacing.x
                // 5, the first item's centre is at x 60 and the next item starts at x 115.
                var x = (childRect.sizeDelta.x + widthDelta)*.5f;
                localPos.x = curX + x;
                localPos.y = -curRow * (scale +spacing.y) - top;
                itemList[i].GetComponent<RectTransform>().anchoredPosition = localPos;
                curX = localPos.x + x + spacing.x;
            }
            // The height covers every row plus top and bottom. Two rows of 40-high items with
            // spacing.y 10, top 5 and bottom 5 give 2*50+10 = 110. With no active items, scale
            // stays 0 and one row of spacing.y is still counted.
            curSize.y = (curRow + 1) * (scale +spacing.y) + top + bottom;
            selfRect.sizeDelta = curSize;
            LayoutRebuilder.ForceRebuildLayoutImmediate(selfRect);
        }
    }
}
