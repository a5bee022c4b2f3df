using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace FensaBex.Common
{
    /// <summary>
    /// Vertical list of cells of varying height that recycles its cells. Only the cells that
    /// overlap the viewport are shown; each is cloned from cellTemplate, placed against its
    /// neighbour by its own GetSize, and refilled through SetCellCallback when it is reused.
    /// </summary>
    [RequireComponent(typeof(ScrollRect))]
    public class IrregularTableView : MonoBehaviour
    {
        public ScrollRect ScrollRect;
        [SerializeField]
        private float top;
        [SerializeField]
        private float bottom;
        [SerializeField]
        private float spacing;
        /// <summary>
        /// Every cell is a clone of it. A template placed under this view is hidden.
        /// </summary>
        [SerializeField]
        private IrregularTableViewCell cellTemplate;

        /// <summary>
        /// Fills a cell for a data index. The cell is measured with GetSize right after this
        /// returns, so the handler must give the cell its final size.
        /// </summary>
        public Delegates.NotifierIrregularCellInt SetCellCallback;
        public Action<Vector2> OnScrollValueChanged;

        /// <summary>
        /// The shown cells, in data order and with consecutive data indices.
        /// </summary>
        readonly List<IrregularTableViewCell> showCells = new List<IrregularTableViewCell>();
        readonly Stack<IrregularTableViewCell> freeCells = new Stack<IrregularTableViewCell>();
        Vector2 viewPortSize = Vector2.zero;
        int dataCount;
        bool inited;

        public int DataCount
        {
            get { return dataCount; }
        }

        public Vector2 ViewPortSize
        {
            get { return viewPortSize; }
        }

        public int MoveDir
        {
            // A velocity of exactly zero counts as 1, the same as scrolling towards later items.
            get { return ScrollRect.velocity.y < 0 ? -1 : 1; }
        }

        /// <summary>
        /// True when the cell of the last data item is shown and its top is above the bottom of
        /// the viewport.
        /// </summary>
        public bool IsTheRearCellShow
        {
            get
            {
                if (showCells.Count == 0)
                {
                    return false;
                }
                IrregularTableViewCell rear = showCells[showCells.Count - 1];
                return rear.DataIndex == dataCount - 1 && GetTop(rear) < ScrollRect.content.anchoredPosition.y + viewPortSize.y;
            }
        }

        void Awake()
        {
            Init();
        }

        /// <summary>
        /// Sets the content to grow down from the top and listens to scrolling; runs once, on
        /// first use, so Load also works before Awake.
        /// </summary>
        void Init()
        {
            if (inited)
            {
                return;
            }
            inited = true;
            ScrollRect.horizontal = false;
            ScrollRect.vertical = true;
            RectTransform content = ScrollRect.content;
            content.pivot = new Vector2(content.pivot.x, 1);
            content.SetInsetAndSizeFromParentEdge(RectTransform.Edge.Top, 0, 0);
            if (cellTemplate.transform.IsChildOf(transform))
            {
                cellTemplate.gameObject.SetActive(false);
            }
            ScrollRect.onValueChanged.AddListener(OnValueChanged);
        }

        void OnValueChanged(Vector2 pos)
        {
            if (dataCount == 0)
            {
                return;
            }
            UpdateCells();
            UpdateContentSize();
            if (OnScrollValueChanged != null)
            {
                OnScrollValueChanged(pos);
            }
        }

        /// <summary>
        /// Load list with data count.
        /// </summary>
        /// <param name="count">Data count.</param>
        /// <param name="reLoad">Refills the list from the first item; when false the shown cells
        /// keep their contents and only cells past the new count go.</param>
        /// <param name="resetWrap">Scrolls back to the top.</param>
        public void Load(int count, bool reLoad = true, bool resetWrap = true)
        {
            Init();
            dataCount = count;
            if (resetWrap)
            {
                ScrollRect.StopMovement();
                ScrollRect.content.anchoredPosition = Vector2.zero;
            }

            for (int i = showCells.Count - 1; i >= 0; i--)
            {
                if (reLoad || showCells[i].DataIndex >= count)
                {
                    Recycle(i);
                }
            }

            if (count > 0)
            {
                UpdateCells();
            }
            UpdateContentSize();
        }

        /// <summary>
        /// Adds cells at the rear and then the front until the viewport is covered, recycling
        /// the cells that have left it after each one.
        /// </summary>
        void UpdateCells()
        {
            // Measured on every update, so a view that had no size yet at Load catches up.
            viewPortSize = GetComponent<RectTransform>().rect.size;
            float viewTop = ScrollRect.content.anchoredPosition.y;
            float viewBottom = viewTop + viewPortSize.y;
            if (showCells.Count == 0)
            {
                PlaceCell(0, true);
            }

            while (showCells[showCells.Count - 1].DataIndex < dataCount - 1 && GetBottom(showCells[showCells.Count - 1]) + spacing < viewBottom)
            {
                PlaceCell(showCells[showCells.Count - 1].DataIndex + 1, true);
                RecycleOutside(viewTop, viewBottom);
            }

            while (showCells[0].DataIndex > 0 && GetTop(showCells[0]) - spacing > viewTop)
            {
                PlaceCell(showCells[0].DataIndex - 1, false);
                RecycleOutside(viewTop, viewBottom);
            }
            RecycleOutside(viewTop, viewBottom);
        }

        /// <summary>
        /// Recycles the cells wholly above or below the viewport. One cell is always kept, since
        /// new cells are placed against a shown neighbour.
        /// </summary>
        void RecycleOutside(float viewTop, float viewBottom)
        {
            while (showCells.Count > 1 && GetBottom(showCells[0]) < viewTop)
            {
                Recycle(0);
            }
            while (showCells.Count > 1 && GetTop(showCells[showCells.Count - 1]) > viewBottom)
            {
                Recycle(showCells.Count - 1);
            }
        }

        /// <summary>
        /// Fills a free cell for dataIndex and places it below the rear cell or above the front
        /// cell; the first cell sits the top margin below the top of the content.
        /// </summary>
        void PlaceCell(int dataIndex, bool atRear)
        {
            IrregularTableViewCell cell = freeCells.Count > 0 ? freeCells.Pop() : CreateCell();
            cell.DataIndex = dataIndex;
            cell.gameObject.SetActive(true);
            if (SetCellCallback != null)
            {
                SetCellCallback(cell, dataIndex);
            }

            float cellTop;
            if (showCells.Count == 0)
            {
                cellTop = top;
            }
            else if (atRear)
            {
                cellTop = GetBottom(showCells[showCells.Count - 1]) + spacing;
            }
            else
            {
                // Uses the new cell's own height, since it is the one that must fit above.
                cellTop = GetTop(showCells[0]) - spacing - cell.GetSize().y;
            }
            // Positions go negative downwards.
            cell.RectTransform.anchoredPosition = new Vector2(cell.RectTransform.anchoredPosition.x, -cellTop);

            if (atRear)
            {
                showCells.Add(cell);
            }
            else
            {
                showCells.Insert(0, cell);
            }
        }

        void Recycle(int showIndex)
        {
            IrregularTableViewCell cell = showCells[showIndex];
            showCells.RemoveAt(showIndex);
            cell.gameObject.SetActive(false);
            freeCells.Push(cell);
        }

        /// <summary>
        /// Clones the template under the content, anchored and pivoted at the top so its
        /// anchoredPosition is its distance from the content's top.
        /// </summary>
        IrregularTableViewCell CreateCell()
        {
            IrregularTableViewCell cell = Instantiate(cellTemplate, ScrollRect.content, false);
            RectTransform rect = cell.RectTransform;
            rect.anchorMin = new Vector2(rect.anchorMin.x, 1);
            rect.anchorMax = new Vector2(rect.anchorMax.x, 1);
            rect.pivot = new Vector2(rect.pivot.x, 1);
            return cell;
        }

        /// <summary>
        /// Content height runs to the rear cell plus bottom once the last item is shown. Until
        /// then the real length is unknown, so a tenth of a viewport is left below the rear cell
        /// to keep the list scrollable.
        /// </summary>
        void UpdateContentSize()
        {
            Vector2 size = ScrollRect.content.sizeDelta;
            size.y = top + bottom;
            if (showCells.Count > 0)
            {
                IrregularTableViewCell rear = showCells[showCells.Count - 1];
                size.y = GetBottom(rear) + (rear.DataIndex == dataCount - 1 ? bottom : viewPortSize.y * 0.1f);
            }
            ScrollRect.content.sizeDelta = size;
        }

        float GetTop(IrregularTableViewCell cell)
        {
            return -cell.RectTransform.anchoredPosition.y;
        }

        float GetBottom(IrregularTableViewCell cell)
        {
            return GetTop(cell) + cell.GetSize().y;
        }
    }
}
