/*
 * Extends TableView so that clicking a row toggles a section panel, a child of that row found by
 * sectionItem's name, and pushes later rows and the content size out by the panels' length.
 * OnClickTableViewItem flips the row's isOpen flag and, when SectionItemMuti is false, clears the
 * flag on every other row. It then refreshes the affected rows through RerflashItem, recomputes
 * the content size and notifies SetSItemOnClickBack. The isOpen flags in listItem are the shared
 * state. Row positions add open-panel length from GetSItemLengthByIndex, while content size and
 * scroll line index use the total from GetSItemLength.
 */
#region
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using System;
using static FensaBex.Common.Delegates;
#endregion

namespace FensaBex.Common
{
    [DisallowMultipleComponent]
    public class TableViewSection : TableView
    {
        /// <summary>
        /// Only this object's name is read, to find the matching child under a clicked row.
        /// </summary>
        public GameObject sectionItem;
        /// <summary>
        /// Length of one open panel along the scroll axis, in the same units as cell sizes.
        /// </summary>
        public int sectionItemLength = 20;
        /// <summary>
        /// Spacing placed around open panels in the length sums below.
        /// </summary>
        public float sItemInteralLength;
        /// <summary>
        /// When false, opening any row clears isOpen on every other row in listItem.
        /// </summary>
        public bool SectionItemMuti = true;
        /// <summary>
        /// Called last in a click, after layout, with the row, its data index and its new open
        /// state.
        /// </summary>
        public NotifierGoIntBool SetSItemOnClickBack;

        /// <summary>
        /// Counts the rows in listItem whose isOpen flag is set.
        /// </summary>
        int GetSItemCount()
        {
            int count = 0;
            foreach (var item in listItem)
            {
                if (item.isOpen)
                {
                    count++;
                }
            }
            return count;
        }

        /// <summary>
        /// 获取已打开Item的整体长度
        /// </summary>
        /// <returns></returns>
        float GetSItemLength(){
            // Two open rows with length 20 and spacing 5 give 20*2 + 3*5 = 55; with none open the
            // result is 0, so no spacing is added.
            int num = GetSItemCount();
            if(num > 0){
                return sectionItemLength * num + (num+1) * sItemInteralLength;
            }
            return 0;
        }

        /// <summary>
        /// Only rows with data index below index count, each adding the panel length plus
        /// spacing on both sides; length 20, spacing 5 adds 30 per open row.
        /// </summary>
        float GetSItemLengthByIndex(int index)
        {
            float length = 0;
            var itemlength = sItemInteralLength*2 + sectionItemLength;
            for (int i = 0; i < listItem.Count; i++)
            {
                // Compares the row's data Index, not its position in listItem, so the order of the
                // list does not matter.
                if(listItem[i].Index < index){
                    length += listItem[i].isOpen ? itemlength : 0;
                }
            }
            return length;
        }

        /// <summary>
        /// Line count is dataCount divided by maxPerLine, rounded up; 10 items at 3 per line give 4
        /// lines, so vertical height is 4*cellHeight + 3*cellHeightSpace plus open-panel length.
        /// resetWrap also snaps the content back to its start on the scroll axis.
        /// </summary>
        protected override void SetUpdateContentSize(bool resetWrap)
        {
            int length = Mathf.CeilToInt(dataCount / (float)maxPerLine);
            if (content == null) return;
            switch (arrangement)
            {
                case Arrangement.Horizontal:
                    content.sizeDelta = new Vector2(cellWidth * length + cellWidthSpace * (length - 1) + GetSItemLength(), content.sizeDelta.y);
                    if (resetWrap)
                    {
                        content.anchoredPosition = new Vector2(0, content.anchoredPosition.y);
                    }
                    break;
                case Arrangement.Vertical:
                    content.sizeDelta = new Vector2(content.sizeDelta.x, cellHeight * length + cellHeightSpace * (length - 1) + GetSItemLength());
                    if (resetWrap)
                    {
                        content.anchoredPosition = new Vector2(content.anchoredPosition.x, 0);
                    }
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// 滑动刷新变化
        /// </summary>
        protected override int GetCurScrollPerLineIndex()
        {
            // The whole open-panel length is taken off the scroll offset before dividing by the
            // line stride, clamped at 0; offset 300, panels 55 and stride 110 give floor(245/110)
            // = 2.
            int i = 0;
            switch (arrangement)
            {
                case Arrangement.Horizontal:
                    i = Mathf.FloorToInt(Mathf.Max(0f, Mathf.Abs(content.anchoredPosition.x) - GetSItemLength()) / (cellWidth + cellWidthSpace));
                    break;
                case Arrangement.Vertical:
                    i = Mathf.FloorToInt(Mathf.Max(0f, Mathf.Abs(content.anchoredPosition.y) - GetSItemLength()) / (cellHeight + cellHeightSpace));
                    break;
            }
            return i;
        }

        protected override void OnClickTableViewItem(GameObject gameObject)
        {
            TableViewItem item = gameObject.GetComponent<TableViewItem>();
            // The click callback runs before isOpen is flipped, so it sees the old state.
            if (item != null) { OnClickBack(item.gameObject, item.Index); }
            item.isOpen = !item.isOpen;
            // Transform.Find searches by name under this row, so the panel child must be named
            // like sectionItem.
            var sitem = gameObject.transform.Find(sectionItem.name);
            sitem.gameObject.SetActive(item.isOpen);

            for (int i = 0; i < listItem.Count; i++)
            {
                var n_item = listItem[i];
                if(!SectionItemMuti && item != n_item){
                    n_item.isOpen = false;
                }
                
                // Rows at or after the clicked index, or every row when only one may be open, are
                // refreshed so their positions include the new panel offsets.
                if (!SectionItemMuti || n_item.Index >= item.Index)
                {
                    RerflashItem(n_item);
                }
            }

            // Runs after the rows are updated so the content size uses the new open count; false
            // keeps the current scroll position.
            SetUpdateContentSize(false);

            if (SetSItemOnClickBack != null)
            {
                SetSItemOnClickBack(item.gameObject, item.Index,item.isOpen);
            }
        }

        /// <summary>
        /// 无效
        /// </summary>
        /// <param name="index"></param>
        public override void SetPostionByIndex(int index)
        {
          
        }

        /// <summary>
        /// 滚动到某位置
        /// </summary>
        /// <param name="index">Index.</param>
        public override void MoveContentByIndex(int index, bool iselastic = true, bool tween = true, float moveTime = 1f)
        {
            if (content != null)
            {
                float offx = 0;
                float offy = 0;
                switch (arrangement)
                {
                    case Arrangement.Horizontal:
                        offx = -(index / maxPerLine) * (cellWidth + cellWidthSpace) + StartWidthSpace;
                        offy = content.anchoredPosition.y;
                        // When iselastic, the offset is capped at the negative of the content width
                        // minus the viewport width.
                        offx = iselastic ? ((offx < -(content.sizeDelta.x - scrollRect.viewport.rect.size.x)) ? -(content.sizeDelta.x - scrollRect.viewport.rect.size.x) : offx) : offx;
                        break;
                    case Arrangement.Vertical:
                        offx = content.anchoredPosition.x;

                        offy = (index / maxPerLine) * (cellHeight + cellHeightSpace) - StartHeightSpace;
                        // When iselastic, the offset is capped at content height minus viewport
                        // height.
                        offy = iselastic ? ((offy > (content.sizeDelta.y - scrollRect.viewport.rect.size.y)) ? (content.sizeDelta.y - scrollRect.viewport.rect.size.y) : offy) : offy;
                        break;
                    default:
                        break;
                }
                // The tween moves only the scrolling axis of the content's localPosition over
                // moveTime; without a tween, anchoredPosition is set at once.
                if(tween){
                    if (arrangement == Arrangement.Horizontal)
                    {
                        scrollRect.content.DOLocalMoveX(offx, moveTime);
                    }
                    else
                    {
                        scrollRect.content.DOLocalMoveY(offy, moveTime);
                    }
                }else{
                    content.anchoredPosition = new Vector2(offx, offy);
                }

            }
        }

        /// <summary>
        /// 获取位置
        /// </summary>
        /// <returns>The local position by index.</returns>
        /// <param name="index">Index.</param>
        public override Vector3 GetLocalPositionByIndex(int index)
        {
            float xpos = 0;
            float ypos = 0;
            float zpos = 0;

            switch (arrangement)
            {
                case Arrangement.Horizontal:
                    xpos = index / maxPerLine * (cellWidth + cellWidthSpace) + StartWidthSpace + GetSItemLengthByIndex(index);
                    ypos = -(index % maxPerLine) * (cellHeight + cellHeightSpace) + offy - StartHeightSpace;
                    break;
                case Arrangement.Vertical:
                    xpos = (index % maxPerLine) * (cellWidth + cellWidthSpace) + offx + StartWidthSpace;
                    // Vertical example with 1 per line, cellHeight 100, spacing 10, no start space
                    // and one open row earlier (length 20, spacing 5): index 5 gives y = -550 - 30
                    // = -580.
                    ypos = -(index / maxPerLine) * (cellHeight + cellHeightSpace) - StartHeightSpace - GetSItemLengthByIndex(index);
                    break;
            }
            return new Vector3(xpos, ypos, zpos);
        }

        void Awake()
        {
           
        }

        void Start()
        {
            UpdateBeyondBoundaryValue();
        }
        /// <summary>
        /// Clearing the base callbacks leaves the destroyed component holding no references to
        /// listeners' methods.
        /// </summary>
        void OnDestroy()
        {
            SetItemCallBack = null;
            SetItemSelectCallBack = null;
            SetOnClickBack = null;
        }
    }
}
