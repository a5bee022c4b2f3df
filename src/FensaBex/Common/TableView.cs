#region
using System.Collections.Generic;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;
#endregion

namespace FensaBex.Common
{
    /// <summary>
    /// 循环列表. A ScrollRect whose content holds a small pool of items cloned from
    /// <see cref="item"/>, laid out maxPerLine to a line. Only enough items to cover the viewport
    /// plus one line are created; as the view scrolls, items that leave it are moved to the newly
    /// shown data indices and refilled through SetItemCallBack. Item and content pivots are
    /// expected at the top-left, as in Unity's default Scroll View.
    /// </summary>
    [DisallowMultipleComponent]
    public class TableView : MonoBehaviour
    {
        /// <summary>
        /// 排列方向: Vertical scrolls down with maxPerLine items across each row; Horizontal
        /// scrolls right with maxPerLine items down each column.
        /// </summary>
        public enum Arrangement
        {
            Horizontal,
            Vertical
        }

        /// <summary>
        /// 模板: each pooled item is a clone of it. A template placed under this view is hidden.
        /// </summary>
        public GameObject item;
        public ScrollRect scrollRect;
        /// <summary>
        /// Parent of the items; taken from scrollRect.content when left empty.
        /// </summary>
        public RectTransform content;
        public Arrangement arrangement = Arrangement.Vertical;
        /// <summary>
        /// 每行(列)的数量
        /// </summary>
        public int maxPerLine = 1;
        public float cellWidth = 100;
        public float cellHeight = 100;
        public float cellWidthSpace;
        public float cellHeightSpace;
        /// <summary>
        /// 起始间距: padding before the first column and the first row.
        /// </summary>
        public float StartWidthSpace;
        public float StartHeightSpace;
        /// <summary>
        /// Offset across the scroll axis: offx moves every item right in a vertical list, offy
        /// moves every item up in a horizontal one.
        /// </summary>
        public float offx;
        public float offy;

        /// <summary>
        /// 填充回调: receives an item and the data index it now shows.
        /// </summary>
        public Delegates.NotifierGoInt SetItemCallBack;
        /// <summary>
        /// 选中回调: receives the clicked item and its data index, after SetOnClickBack.
        /// </summary>
        public Delegates.NotifierGoInt SetItemSelectCallBack;
        /// <summary>
        /// 点击回调: receives the clicked item and its data index.
        /// </summary>
        public Delegates.NotifierGoInt SetOnClickBack;

        /// <summary>
        /// The pooled items, in creation order. The pool never shrinks; spare items are hidden.
        /// </summary>
        protected List<TableViewItem> listItem = new List<TableViewItem>();
        /// <summary>
        /// 数据总数
        /// </summary>
        protected int dataCount;

        /// <summary>
        /// Items needed to cover the viewport plus one line beyond its edge.
        /// </summary>
        int viewCount;
        /// <summary>
        /// First visible line at the last update; -1 forces the next scroll to update.
        /// </summary>
        int curLineIndex = -1;
        bool inited;

        void Start()
        {
            // The viewport may have had no size yet when InitList ran, so the pool is measured
            // again and topped up here.
            UpdateBeyondBoundaryValue();
            if (dataCount > 0)
            {
                UpdateItems(false);
            }
        }

        void OnDestroy()
        {
            SetItemCallBack = null;
            SetItemSelectCallBack = null;
            SetOnClickBack = null;
        }

        /// <summary>
        /// Finds the ScrollRect and content, hides a template placed in the scene and listens to
        /// scrolling; runs once, on first use, so the list works even before Start.
        /// </summary>
        void Init()
        {
            if (inited)
            {
                return;
            }
            inited = true;
            if (scrollRect == null)
            {
                scrollRect = GetComponentInParent<ScrollRect>();
            }
            if (content == null && scrollRect != null)
            {
                content = scrollRect.content;
            }
            if (item != null && item.transform.IsChildOf(transform))
            {
                item.SetActive(false);
            }
            if (scrollRect != null)
            {
                scrollRect.onValueChanged.AddListener(OnScrollValueChanged);
            }
        }

        /// <summary>
        /// 初始化列表: shows count data items from the start of the list.
        /// </summary>
        public void InitList(int count)
        {
            Init();
            UpdateBeyondBoundaryValue();
            if (scrollRect != null)
            {
                scrollRect.StopMovement();
            }
            dataCount = count;
            SetUpdateContentSize(true);
            UpdateItems(true);
        }

        /// <summary>
        /// 重新加载: changes the data count.
        /// </summary>
        /// <param name="count">New data count.</param>
        /// <param name="resetWrap">Scrolls back to the start of the list.</param>
        /// <param name="reLoad">Refills every shown item; when false only items that move to
        /// another index, or appear, are refilled.</param>
        public void ReLoad(int count, bool resetWrap = false, bool reLoad = true)
        {
            Init();
            if (resetWrap && scrollRect != null)
            {
                scrollRect.StopMovement();
            }
            dataCount = count;
            SetUpdateContentSize(resetWrap);
            UpdateItems(reLoad);
        }

        /// <summary>
        /// 计算可视区域所需的数量: lines that fit in the viewport, rounded up, plus one line that
        /// is partly past its edge while scrolling.
        /// </summary>
        protected void UpdateBeyondBoundaryValue()
        {
            Init();
            if (scrollRect == null)
            {
                return;
            }
            RectTransform view = scrollRect.viewport != null ? scrollRect.viewport : scrollRect.GetComponent<RectTransform>();
            float length = 0;
            float stride = 0;
            switch (arrangement)
            {
                case Arrangement.Horizontal:
                    length = view.rect.width;
                    stride = cellWidth + cellWidthSpace;
                    break;
                case Arrangement.Vertical:
                    length = view.rect.height;
                    stride = cellHeight + cellHeightSpace;
                    break;
            }
            // For example, a 1000 high viewport with 200 + 10 rows needs ceil(4.76) + 1 = 6 lines.
            int lines = stride > 0 ? Mathf.CeilToInt(length / stride) + 1 : 1;
            viewCount = Mathf.Max(1, lines) * maxPerLine;
        }

        /// <summary>
        /// 设置content大小: lines = ceil(dataCount / maxPerLine) along the scroll axis, after the
        /// start space; with resetWrap the content goes back to the start.
        /// </summary>
        protected virtual void SetUpdateContentSize(bool resetWrap)
        {
            if (content == null) return;
            int length = Mathf.CeilToInt(dataCount / (float)maxPerLine);
            switch (arrangement)
            {
                case Arrangement.Horizontal:
                    content.sizeDelta = new Vector2(StartWidthSpace + cellWidth * length + cellWidthSpace * Mathf.Max(0, length - 1), content.sizeDelta.y);
                    if (resetWrap)
                    {
                        content.anchoredPosition = new Vector2(0, content.anchoredPosition.y);
                    }
                    break;
                case Arrangement.Vertical:
                    content.sizeDelta = new Vector2(content.sizeDelta.x, StartHeightSpace + cellHeight * length + cellHeightSpace * Mathf.Max(0, length - 1));
                    if (resetWrap)
                    {
                        content.anchoredPosition = new Vector2(content.anchoredPosition.x, 0);
                    }
                    break;
            }
        }

        /// <summary>
        /// 当前可视的第一行: the line whose start is at or above the top (left) edge of the
        /// viewport; 0 while pulled past the start.
        /// </summary>
        protected virtual int GetCurScrollPerLineIndex()
        {
            float pos = 0;
            float stride = 0;
            switch (arrangement)
            {
                case Arrangement.Horizontal:
                    // Content moves left, so its x is negative while scrolled.
                    pos = -content.anchoredPosition.x - StartWidthSpace;
                    stride = cellWidth + cellWidthSpace;
                    break;
                case Arrangement.Vertical:
                    pos = content.anchoredPosition.y - StartHeightSpace;
                    stride = cellHeight + cellHeightSpace;
                    break;
            }
            return stride > 0 ? Mathf.Max(0, Mathf.FloorToInt(pos / stride)) : 0;
        }

        void OnScrollValueChanged(Vector2 pos)
        {
            if (dataCount <= 0 || content == null)
            {
                return;
            }
            // Items only change hands when the first visible line changes.
            if (GetCurScrollPerLineIndex() != curLineIndex)
            {
                UpdateItems(false);
            }
        }

        /// <summary>
        /// Gives each pooled item its data index for the current scroll position. The pool covers
        /// n consecutive indices from the first visible one, and index d always goes to pool item
        /// d % n, so items that stay in view keep their index and are not refilled.
        /// </summary>
        /// <param name="force">Refills every shown item even if its index is unchanged.</param>
        void UpdateItems(bool force)
        {
            if (content == null)
            {
                return;
            }
            CreateItems(Mathf.Min(viewCount, dataCount));
            int n = listItem.Count;
            if (n == 0)
            {
                return;
            }
            curLineIndex = GetCurScrollPerLineIndex();
            int first = curLineIndex * maxPerLine;
            // Pulled past the end: the pool still ends at the last data item.
            if (first > dataCount - n)
            {
                first = Mathf.Max(0, dataCount - n);
            }
            for (int k = 0; k < n; k++)
            {
                // For example, n = 6 and first = 8: items 2..5 show 8..11 and items 0..1 show 12..13.
                int index = first + ((k - first) % n + n) % n;
                TableViewItem tableViewItem = listItem[k];
                if (force || tableViewItem.Index != index || !tableViewItem.gameObject.activeSelf)
                {
                    tableViewItem.Index = index;
                    RerflashItem(tableViewItem);
                }
            }
        }

        /// <summary>
        /// Adds clones of the template until the pool holds count items.
        /// </summary>
        void CreateItems(int count)
        {
            if (item == null)
            {
                return;
            }
            while (listItem.Count < count)
            {
                GameObject go = Instantiate(item);
                go.transform.SetParent(content, false);
                go.SetActive(true);
                TableViewItem tableViewItem = go.GetComponent<TableViewItem>();
                if (tableViewItem == null)
                {
                    tableViewItem = go.AddComponent<TableViewItem>();
                }
                // -1 is never a data index, so the new item is always filled on the next update.
                tableViewItem.Index = -1;
                // Added after SetParent so the listener finds the ScrollRect and passes drags on.
                EventTriggerListener.Get(go).OnClick += OnClickTableViewItem;
                listItem.Add(tableViewItem);
            }
        }

        /// <summary>
        /// 刷新单个item: hides it when its index is outside the data, otherwise places it at its
        /// index and calls SetItemCallBack to fill it.
        /// </summary>
        protected void RerflashItem(TableViewItem tableViewItem)
        {
            int index = tableViewItem.Index;
            if (index < 0 || index >= dataCount)
            {
                tableViewItem.gameObject.SetActive(false);
                return;
            }
            tableViewItem.gameObject.SetActive(true);
            tableViewItem.transform.localPosition = GetLocalPositionByIndex(index);
            if (SetItemCallBack != null)
            {
                SetItemCallBack(tableViewItem.gameObject, index);
            }
        }

        /// <summary>
        /// 点击item
        /// </summary>
        protected virtual void OnClickTableViewItem(GameObject gameObject)
        {
            TableViewItem tableViewItem = gameObject.GetComponent<TableViewItem>();
            if (tableViewItem != null)
            {
                OnClickBack(tableViewItem.gameObject, tableViewItem.Index);
            }
        }

        /// <summary>
        /// Calls SetOnClickBack, then SetItemSelectCallBack, with the clicked item and its index.
        /// </summary>
        protected void OnClickBack(GameObject go, int index)
        {
            if (SetOnClickBack != null)
            {
                SetOnClickBack(go, index);
            }
            if (SetItemSelectCallBack != null)
            {
                SetItemSelectCallBack(go, index);
            }
        }

        /// <summary>
        /// 跳到某位置: moves to the line holding index at once.
        /// </summary>
        public virtual void SetPostionByIndex(int index)
        {
            MoveContentByIndex(index, true, false);
        }

        /// <summary>
        /// 滚动到某位置: brings the line holding index to the start of the viewport.
        /// </summary>
        /// <param name="iselastic">Stops at the end of the content instead of scrolling past it.</param>
        /// <param name="tween">Moves over moveTime seconds instead of at once.</param>
        public virtual void MoveContentByIndex(int index, bool iselastic = true, bool tween = true, float moveTime = 1f)
        {
            Init();
            if (content == null || scrollRect == null)
            {
                return;
            }
            RectTransform view = scrollRect.viewport != null ? scrollRect.viewport : scrollRect.GetComponent<RectTransform>();
            int line = index / maxPerLine;
            Vector2 pos = content.anchoredPosition;
            switch (arrangement)
            {
                case Arrangement.Horizontal:
                    float x = line * (cellWidth + cellWidthSpace);
                    if (iselastic)
                    {
                        x = Mathf.Clamp(x, 0, Mathf.Max(0, content.sizeDelta.x - view.rect.width));
                    }
                    pos.x = -x;
                    break;
                case Arrangement.Vertical:
                    float y = line * (cellHeight + cellHeightSpace);
                    if (iselastic)
                    {
                        y = Mathf.Clamp(y, 0, Mathf.Max(0, content.sizeDelta.y - view.rect.height));
                    }
                    pos.y = y;
                    break;
            }
            scrollRect.StopMovement();
            // Either way the ScrollRect sees the content move and raises onValueChanged, which
            // refills the items.
            if (tween)
            {
                content.DOAnchorPos(pos, moveTime);
            }
            else
            {
                content.anchoredPosition = pos;
            }
        }

        /// <summary>
        /// 获取位置: the local position, in content, of the item showing index.
        /// </summary>
        public virtual Vector3 GetLocalPositionByIndex(int index)
        {
            float xpos = 0;
            float ypos = 0;
            switch (arrangement)
            {
                case Arrangement.Horizontal:
                    xpos = index / maxPerLine * (cellWidth + cellWidthSpace) + StartWidthSpace;
                    ypos = -(index % maxPerLine) * (cellHeight + cellHeightSpace) + offy - StartHeightSpace;
                    break;
                case Arrangement.Vertical:
                    xpos = (index % maxPerLine) * (cellWidth + cellWidthSpace) + offx + StartWidthSpace;
                    ypos = -(index / maxPerLine) * (cellHeight + cellHeightSpace) - StartHeightSpace;
                    break;
            }
            return new Vector3(xpos, ypos, 0);
        }
    }
}
