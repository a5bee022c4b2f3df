/*
 * Shows a vertically scrolling two-column list of variable-height cells in a ScrollRect, reusing a
 * fixed pool of cell objects per column. Load splits the item count between the columns, with
 * column 0 holding even global indices and column 1 odd ones. It builds the pool on first use and
 * starts AddShowCells, which places the first cells one by one. Each cell's content and height
 * come from SetCellCallback, whose supplied action must be called so the cell can be positioned.
 * While the ScrollRect moves, OnValueChanged moves at most one cell per column from the end that
 * left the view to the other end, and grows the content just ahead of the viewport.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using TaldeTec;
using UnityEngine;
using UnityEngine.UI;
using Object = UnityEngine.Object;

namespace FensaBex.Common
{
    [RequireComponent(typeof(ScrollRect))]
    public class WaterfallTableView : MonoBehaviour
    {
        public ScrollRect ScrollRect;
        [SerializeField]
        private float top;
        [SerializeField]
        private float bottom;
        /// <summary>
        /// Horizontal gap between the two columns, half on each side of the centre.
        /// </summary>
        [SerializeField]
        private float centerSpacing;
        /// <summary>
        /// How far column 1 starts below column 0; also added to the content length and to column
        /// 1's off-top test.
        /// </summary>
        [SerializeField]
        private float highDifferent;
        [SerializeField]
        private float spacing;
        /// <summary>
        /// Height used to size the pool and the first content estimate; replaced by the prefab
        /// height when that is at least 0.1.
        /// </summary>
        [SerializeField]
        private float minCellSize;
        [SerializeField]
        private GameObject cellPrefab;
        /// <summary>
        /// The per-column arrays all have length 2, and the layout code places exactly two flows.
        /// </summary>
        [SerializeField]
        private RectTransform[] flows;
        
        Vector2 viewPortSize = Vector2.zero;
        public int MoveDir
        {
            // 1 when vertical velocity is zero or positive, -1 when negative; UpdateCellList uses
            // it to pick which end to recycle.
            get { return ScrollRect.velocity.y < 0 ? -1 : 1; }
        }

        public Vector2 ViewPortSize
        {
            get
            {
                return viewPortSize;
            }
        }

        public enum CellViewStatus
        {
            InSide,
            OnTop,
            /// <summary>
            /// By implicit numbering, InSide is 0 and OnTop is 1.
            /// </summary>
            DownBelow = -1
        }
        /// <summary>
        /// Receives the cell, its global data index and an action that positions the cell; the
        /// action must be invoked once the content and size are set.
        /// </summary>
        public Action<IrregularTableViewCell, int, Action> SetCellCallback;
        public Action<Vector2> OnScrollValueChanged;
        public Action EndCallback;
        /// <summary>
        /// Per-column state, index 0 for the left flow and 1 for the right: item counts, ring
        /// indices of the topmost and bottommost shown cells, shown cells and pooled cells.
        /// </summary>
        int[] dataCountArray;
        int[] frontIdArray;
        int[] rearIdArray;
        List<IrregularTableViewCell>[] showCellsArray;
        IrregularTableViewCell[][] cellPoolArray;
        /// <summary>
        /// True while AddShowCells runs; recycling and content resizing wait for it.
        /// </summary>
        bool isLoading;
        Coroutine loadRoutine;

        /// <summary>
        /// Get total cell count.
        /// </summary>
        public int DataCount
        {
            get { return dataCountArray[0] + dataCountArray[1]; }
        }


        void Awake()
        {
            dataCountArray = new int[2];
            frontIdArray = new int[2];
            rearIdArray = new int[2];

            showCellsArray = new List<IrregularTableViewCell>[2];
            showCellsArray[0] = new List<IrregularTableViewCell>();
            showCellsArray[1] = new List<IrregularTableViewCell>();

            ScrollRect.onValueChanged.AddListener(OnValueChanged);
            ModifyTheLayout();
        }

        /// <summary>
        /// Initializes the layout.
        /// </summary>
        void ModifyTheLayout()
        {
            // Forces vertical-only scrolling and pins the content and both flows to the top edge
            // with zero height; the cells hang below their flows.
            ScrollRect.horizontal = false;
            ScrollRect.vertical = true;
            ScrollRect.content.SetInsetAndSizeFromParentEdge(RectTransform.Edge.Top, 0, 0);
            for (int i = 0; i < flows.Length; i++)
            {
                flows[i].SetInsetAndSizeFromParentEdge(RectTransform.Edge.Top, 0, 0);
                flows[i].pivot = Vector2.right;
                // Flow 0 hangs from its top-right corner and flow 1 from its top-left, each half
                // of centerSpacing from the centre, and flow 1 sits highDifferent lower. Example:
                // centerSpacing 20 gives x -10 and 10.
                flows[i].pivot = new Vector2((i + 1) % 2, 1);
                flows[i].anchoredPosition = i == 0 ? Vector2.left * centerSpacing * 0.5f : new Vector2(centerSpacing * 0.5f, -highDifferent);
            }
        }

        void InitViewPortSize()
        {
            Vector3[] corners = new Vector3[4];
            transform.GetComponent<RectTransform>().GetLocalCorners(corners);
            // Measured once, on the first Load: the top-right corner minus the bottom-left.
            viewPortSize = corners[2] - corners[0];
        }

        /// <summary>
        /// When ScrollRect value change,Update the list.
        /// </summary>
        void OnValueChanged(Vector2 pos)
        {
            // Column 0 gets the larger half, so zero here means no items at all.
            if (dataCountArray[0] == 0)
            {
                return;
            }
            UpdateCellList();
            if (!isLoading)
            {
                UpdateContentSize();
            }
            if (OnScrollValueChanged != null)
            {
                OnScrollValueChanged(pos);
            }
        }

        /// <summary>
        /// Load list with data count.
        /// </summary>
        /// <param name="count">Data count.</param>
        public void Load(int count, bool reLoad = true, bool resetWrap = true)
        {
            // Example: a count of 7 gives 4 items to column 0 (global 0,2,4,6) and 3 to column 1
            // (1,3,5).
            dataCountArray[0] = Mathf.CeilToInt(count * 0.5f);
            dataCountArray[1] = count - dataCountArray[0];
            if (cellPoolArray == null)
            {
                cellPoolArray = new IrregularTableViewCell[2][];
                InitViewPortSize();
                InitCellPool();
            }

            if (resetWrap)
            {
                ScrollRect.StopMovement();
                ScrollRect.content.anchoredPosition = Vector2.zero;
            }

            if (reLoad)
            {
                // Clears isLoading here because the stopped coroutine never reaches its own reset.
                if (loadRoutine != null)
                {
                    StopCoroutine(loadRoutine);
                    loadRoutine = null;
                    isLoading = false;
                }
                ResetCells();
                // A coroutine cannot run on an inactive object, so nothing is filled until Load
                // runs again while active.
                if (gameObject.activeInHierarchy)
                {
                    loadRoutine = StartCoroutine(AddShowCells());
                }
            }
            else
            {
                // Shown cells keep their data, and two passes let each column recycle up to two
                // cells to catch up with the scroll position.
                int i = 2;
                while (--i > -1)
                {
                    UpdateCellList();
                }

                if (!isLoading)
                {
                    UpdateContentSize();
                }
            }
        }

        void UpdateContentSize()
        {
            // Example: offset 300 and viewport height 800 give 1180; a known length of 1000 plus a
            // highDifferent of 50 caps it at 1050.
            Vector2 size = ScrollRect.content.anchoredPosition + viewPortSize * 1.1f;
            float contentLenth = GetContentLength() + highDifferent;
            if (size.y > contentLenth)
            {
                size.y = contentLenth;
            }

            ScrollRect.content.sizeDelta = size;
        }

        float GetContentLength()
        {
            float yParam = GetFlowHeight(0);
            float yParam2 = GetFlowHeight(1);
            // The taller column sets the length; an unknown column's int.MaxValue wins, so no cap
            // applies.
            return yParam < yParam2 ? yParam2 : yParam;
        }

        float GetFlowHeight(int i)
        {
            List<IrregularTableViewCell> curArr = showCellsArray[i];
            if (curArr.Count == 0)
            {
                return top + bottom;
            }

            int rearId = rearIdArray[i];
            int dataCount = dataCountArray[i];
            if (rearId < 0 || rearId >= dataCount)
            {
                return top + bottom;
            }

            IrregularTableViewCell curLastCell = curArr[rearId];
            // Known only when the bottommost shown cell holds the column's last item. Example:
            // anchored y -900, height 200 and bottom 20 give 1120.
            if (curLastCell.DataIndex == dataCount - 1)
            {
                return (-curLastCell.RectTransform.anchoredPosition.y + curLastCell.GetSize().y + bottom);
            }
            // int.MaxValue marks the height as still unknown.
            return int.MaxValue;
        }

        /// <summary>
        /// Update cells based on scroll direction.
        /// </summary>
        public void UpdateCellList()
        {
            if (isLoading)
            {
                return;
            }

            for (int i = 0; i < showCellsArray.Length; i++)
            {
                List<IrregularTableViewCell> curArr = showCellsArray[i];
                if (curArr.Count == 0)
                {
                    continue;
                }
                int count = curArr.Count;
                int dataCount = dataCountArray[i];
                int frontId = frontIdArray[i];
                int rearId = rearIdArray[i];
                // Skips a column whose ring indices don't fit its shown list.
                if (curArr.Count <= frontId || curArr.Count <= rearId)
                {
                    continue;
                }
                if (MoveDir > 0)
                {
                    // The topmost cell is reused below the bottommost once it has left the top, if
                    // an item remains count places further on.
                    IrregularTableViewCell cell = curArr[frontId];
                    CellViewStatus status = GetCellViewStatus(cell, i * highDifferent);
                    // Example: 6 pooled cells and 20 items; the cell with DataIndex 0 leaving the
                    // top becomes DataIndex 6 and goes below cell 5, and the ring becomes front 1,
                    // rear 0.
                    if (cell.DataIndex + count < dataCount && status == CellViewStatus.OnTop)
                    {
                        cell.DataIndex += count;
                        if (SetCellCallback != null)
                        {
                            // The global index interleaves the columns: DataIndex 3 in column 1 is
                            // item 7.
                            SetCellCallback(cell, cell.DataIndex * 2 + i, () =>
                            {
                                cell.RectTransform.anchoredPosition = curArr[rearId].RectTransform.anchoredPosition - GetCellSize(curArr[rearId]);
                            });
                        }
                        // Relies on each cell's Id matching its position in the shown list; both
                        // are filled in pool order.
                        frontIdArray[i] = (cell.Id + 1) % count;
                        rearIdArray[i] = cell.Id;
                    }
                }
                else
                {
                    // The bottommost cell is reused above the topmost once it has dropped below
                    // the view, if an item exists count places earlier.
                    IrregularTableViewCell cell = curArr[rearId];
                    CellViewStatus status = GetCellViewStatus(cell, i * highDifferent);
                    if (cell.DataIndex >= count && status == CellViewStatus.DownBelow)
                    {
                        cell.DataIndex -= count;
                        if (SetCellCallback != null)
                        {
                            SetCellCallback(cell, cell.DataIndex * 2 + i, () =>
                            {
                                // Uses the recycled cell's own new height, so the callback must
                                // have sized it first.
                                cell.RectTransform.anchoredPosition =  curArr[frontId].RectTransform.anchoredPosition + GetCellSize(cell);
                            });
                        }
                        frontIdArray[i] = cell.Id;
                        rearId = cell.Id - 1;
                        // Wraps around the ring: Id 0 makes the rear count-1.
                        rearIdArray[i] = rearId < 0 ? count + rearId : rearId;
                    }
                }
            }
        }

        Vector2 GetCellSize(IrregularTableViewCell cell)
        {
            // Distance from one cell's position to the next in a column: the cell height plus
            // spacing, pointing up.
            return Vector2.up * (cell.GetSize().y + spacing);
        }

        /// <summary>
        /// Gets the standard of judgment.
        /// </summary>
        public CellViewStatus GetCellViewStatus(IrregularTableViewCell cell, float hgihDifferent)
        {
            // Cells sit at negative y in their flow, and the content's y grows as the list
            // scrolls, so the sum is the cell's offset from the viewport top.
            Vector2 curPos = cell.RectTransform.anchoredPosition + ScrollRect.content.anchoredPosition;
            if (curPos.y > cell.RectTransform.sizeDelta.y + hgihDifferent)
            {
                return CellViewStatus.OnTop;
            }
            else if (curPos.y < -viewPortSize.y)
            {
                return CellViewStatus.DownBelow;
            }
            else
            {
                return CellViewStatus.InSide;
            }
        }

        IrregularTableViewCell CreateViewCell(int arrayIndex)
        {
            GameObject cell = Object.Instantiate(cellPrefab);
            IrregularTableViewCell component = cell.GetComponent<IrregularTableViewCell>();
            if (component == null)
            {
                component = cell.AddComponent<IrregularTableViewCell>();
            }
            // worldPositionStays false keeps the prefab's local layout under the flow.
            component.transform.SetParent(flows[arrayIndex], false);
            return component;
        }

        void InitCellPool()
        {
            Vector2 cellSize = cellPrefab.GetComponent<RectTransform>().sizeDelta;
            minCellSize = cellSize.y < 0.1f ? minCellSize : cellSize.y;
            // Example: viewport height 1000 and cell height 240 give 4 + 2 = 6 cells per column,
            // 12 in all.
            int poolLength = (int)(viewPortSize.y / minCellSize) + 2;
            for (int i = 0; i < cellPoolArray.Length; i++)
            {
                cellPoolArray[i] = new IrregularTableViewCell[poolLength];
                for (int j = 0; j < poolLength; j++)
                {
                    IrregularTableViewCell cell = CreateViewCell(i);
                    cell.Id = j;
                    cell.gameObject.SetActive(false);
                    cellPoolArray[i][j] = cell;
                }
            }
        }

        void ResetCells()
        {
            for (int i = 0; i < cellPoolArray.Length; i++)
            {
                for (int j = 0; j < cellPoolArray[i].Length; j++)
                {
                    cellPoolArray[i][j].gameObject.SetActive(false);
                }
            }

            for (int i = 0; i < showCellsArray.Length; i++)
            {
                // Removes every pooled entry, leaving both shown lists empty.
                showCellsArray[i].RemoveAll(c => c != null);
            }
        }

        /// <summary>
        /// Adds the show cells.
        /// </summary>
        IEnumerator AddShowCells()
        {
            isLoading = true;
            bool isCellAdding = false;
            Vector2[] flowPos = new Vector2[2];
            for (int i = 0; i < 2; i++)
            {
                flowPos[i] = Vector2.down * top;
            }
            int length = cellPoolArray[0].Length + cellPoolArray[1].Length;
            // Fills at most the pool size: with 12 pooled cells and 5 items, 5 are filled.
            int dataCount = length > DataCount ? DataCount : length;

            // Rough content height until the placed cells give real sizes.
            ScrollRect.content.sizeDelta = new Vector2(ScrollRect.content.sizeDelta.x, minCellSize * dataCount);
            for (int i = 0, row, column; i < dataCount; i++)
            {
                // Item i goes to column i % 2, slot i / 2.
                row = i / 2;
                column = i % 2;
                IrregularTableViewCell cell = cellPoolArray[column][row];
                if (!cell.gameObject.activeSelf)
                {
                    cell.DataIndex = row;
                    cell.Column = column;
                    cell.gameObject.SetActive(true);
                    isCellAdding = true;
                    if (SetCellCallback != null)
                    {
                        SetCellCallback(cell, i, () =>
                        {
                            // Stacks the cell at its column's running position, then moves that
                            // position down by the cell height plus spacing.
                            cell.RectTransform.anchoredPosition = flowPos[cell.Column];
                            flowPos[cell.Column] -= GetCellSize(cell);
                            isCellAdding = false;
                        });
                    }

                    showCellsArray[column].Add(cell);
                    // Waits up to 60 frames for the callback's action before moving on to the next
                    // cell.
                    int wait = 60;
                    while (isCellAdding && wait-- > 0)
                    {
                        yield return null;
                    }
                }
            }
            for (int i = 0; i < 2; i++)
            {
                frontIdArray[i] = 0;
                // Front is the first shown cell and rear the last, the ring start UpdateCellList
                // expects.
                rearIdArray[i] = showCellsArray[i].Count < 1 ? 0 : showCellsArray[i].Count - 1;
            }

            isLoading = false;
            // Resizes once here because OnValueChanged skipped resizing during the fill.
            UpdateContentSize();
        }
    }
}
