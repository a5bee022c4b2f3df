/*
 * Adds page-by-page loading to whichever table view is assigned, checking IrregularTableView
 * before WaterfallTableView. Awake creates a LoadMore indicator under the table's content and
 * sends the table's scroll callback to OnValueChanged. When the content is pulled past its bottom
 * and moving in the positive direction, the indicator shows and LoadData is called. The caller
 * replies with Load, which refreshes at once, or AddNewData, after which Update waits LoadTime
 * seconds, refreshes and stops the scroll. ResetData clears the paging state and empties the
 * table.
 */
using FensaBex.UFrameComponent;
using System;
using UnityEngine;

namespace FensaBex.Common
{
    public class PageTableView : MonoBehaviour
    {
        /// <summary>
        /// 空数据提示
        /// </summary>
        [SerializeField]
        GameObject nullTipGo;

        /// <summary>
        /// Set to 1 by ResetData and raised by Load and AddNewData; it stays 0 until ResetData
        /// runs.
        /// </summary>
        public int CurPage { get; private set; }

        /// <summary>
        /// Holder for the indicator, attached to the bottom of the table's content.
        /// </summary>
        RectTransform loadMoreGoParent;
        /// <summary>
        /// 触发
        /// </summary>
        public Action LoadData;

        public IrregularTableView IrregularTableView;
        public WaterfallTableView WaterfallTableView;

        /// <summary>
        /// 触发位置
        /// </summary>
        float triggerPos;
        LoadMore loadMore;
        /// <summary>
        /// 当屏幕下多少时触发加载
        /// </summary>
        public float ThePosYWhereTriggerLoadData { get; } = 70;
        /// <summary>
        /// Seconds between AddNewData and the delayed refresh.
        /// </summary>
        const float LoadTime = 1.5f;
        /// <summary>
        /// 单次加载数据量
        /// </summary>
        public int MaxLoadDataNum = 10;
        /// <summary>
        /// 等待时间
        /// </summary>
        float waitSecond;
        /// <summary>
        /// 是否处于正在加载状态
        /// </summary>
        bool isLoading;
        /// <summary>
        /// 是否等待请求完成
        /// </summary>
        bool wattingForLoadDataEnd;
        /// <summary>
        /// Latest total item count reported by Load or AddNewData.
        /// </summary>
        int curDataCount;
        float thePosYWhereTriggerLoadData;

        private void Awake()
        {
            // The indicator is created asynchronously, so loadMore is null for a while and
            // OnValueChanged checks for that.
            CreateLoadMore();
            if (IrregularTableView != null)
            {
                IrregularTableView.OnScrollValueChanged = OnValueChanged;
            }
            else if (WaterfallTableView != null)
            {
                WaterfallTableView.OnScrollValueChanged = OnValueChanged;
            }
        }

        /// <summary>
        /// 创建加载更多控件
        /// </summary>
        async void CreateLoadMore()
        {
            loadMoreGoParent = new GameObject("LoveMore").AddComponent<RectTransform>();
            loadMoreGoParent.sizeDelta = new Vector2(ScreenManager.MainCanvasSize.x, 100);
            // Bottom-edge anchors with height 100 and a top pivot make it hang below the content's
            // bottom; SetParent with false keeps these local values.
            loadMoreGoParent.SetInsetAndSizeFromParentEdge(RectTransform.Edge.Bottom, 0, 100);
            loadMoreGoParent.pivot = new Vector2(0.5f, 1);
            loadMoreGoParent.anchoredPosition = Vector2.zero;
            if (IrregularTableView != null)
            {
                loadMoreGoParent.SetParent(IrregularTableView.ScrollRect.content, false);
            }
            else if (WaterfallTableView != null)
            {
                loadMoreGoParent.SetParent(WaterfallTableView.ScrollRect.content, false);
            }
            loadMore = await GuiManager.Instance.CreateUIGameObject<LoadMore>(loadMoreGoParent, true, true);
            loadMore.Hide();
        }

        void OnValueChanged(Vector2 pos)
        {
            // Nothing happens until the indicator exists, a table is assigned and LoadData is set.
            if (loadMore == null || (IrregularTableView == null && WaterfallTableView == null || LoadData == null))
                return;



            if (IrregularTableView != null)
            {
                // The irregular table reacts only once its last cell is shown; otherwise control
                // falls through to hiding the indicator.
                if (IrregularTableView.IsTheRearCellShow)
                {
                    float h = IrregularTableView.ViewPortSize.y;
                    // Example: Screen.height 1920 and a 1600 viewport give 1920 * 70 / 1600 = 84.
                    // With content 3000 high, triggerPos is 3000 - 1600 + 84 = 1484, so the
                    // indicator shows once content is pulled 84 past its bottom; content shorter
                    // than the viewport uses 84 alone.
                    thePosYWhereTriggerLoadData = (Screen.height * ThePosYWhereTriggerLoadData) / h;
                    triggerPos = IrregularTableView.ScrollRect.content.sizeDelta.y < h ? thePosYWhereTriggerLoadData : IrregularTableView.ScrollRect.content.sizeDelta.y - h + thePosYWhereTriggerLoadData;
                    bool up = IrregularTableView.ScrollRect.content.anchoredPosition.y > triggerPos;
                    loadMore.SetShow(up && IrregularTableView.DataCount != 0);
                    // A load starts only when none is running and MoveDir is positive.
                    if (loadMore.IsShow && !isLoading && IrregularTableView.MoveDir > 0)
                    {
                        StartLoadData();//开始加载数据循环
                    }
                    return;
                }
            }
            else if (WaterfallTableView != null)
            {
                // Same trigger as above, but without the last-cell check.
                float h = WaterfallTableView.ViewPortSize.y;
                thePosYWhereTriggerLoadData = (Screen.height * ThePosYWhereTriggerLoadData) / h;
                triggerPos = WaterfallTableView.ScrollRect.content.sizeDelta.y < h ? thePosYWhereTriggerLoadData : WaterfallTableView.ScrollRect.content.sizeDelta.y - h + thePosYWhereTriggerLoadData;
                bool up = WaterfallTableView.ScrollRect.content.anchoredPosition.y > triggerPos;
                loadMore.SetShow(up && WaterfallTableView.DataCount != 0);
                if (loadMore.IsShow && !isLoading && WaterfallTableView.MoveDir > 0)
                {
                    StartLoadData();//开始加载数据循环
                }
                return;
            }
            loadMore.SetShow(false);
        }

        /// <summary>
        /// 重置数据 从头刷新
        /// </summary>
        public void ResetData()
        {
            // Load(0) empties the table; nullTipGo is not touched here.
            CurPage = 1;
            curDataCount = 0;
            isLoading = false;
            wattingForLoadDataEnd = false;
            if (IrregularTableView != null)
            {
                IrregularTableView.Load(0, true, true);
            }
            else if (WaterfallTableView != null)
            {
                WaterfallTableView.Load(0, true, true);
            }
        }

        /// <summary>
        /// 加载数据后回调
        /// </summary>
        /// <param name="count">新数据总数 不会等待-直接改变刷新</param>
        public void Load(int count)
        {
            CurPage++;
            curDataCount = count;
            // Clearing both flags means CheckNeedToRefreshView runs no delayed refresh for this
            // reply.
            isLoading = false;
            wattingForLoadDataEnd = false;
            RefreshView(count, true, true);
        }

        /// <summary>
        /// 添加新数据
        /// </summary>
        /// <param name="count"></param>
        /// <returns></returns>
        public void AddNewData(int count)
        {
            // Lets the delay timer start; isLoading stays true until the delayed refresh fires.
            wattingForLoadDataEnd = false;
            if (count > curDataCount)
            {
                // The page advances only when the count grew.
                CurPage++;
            }
            // An unchanged count marks the indicator as having no more data.
            loadMore.NullData = curDataCount == count;
            curDataCount = count;
        }

        /// <summary>
        /// 停止滑动
        /// </summary>
        public void StopMovement()
        {
            if (IrregularTableView != null)
            {
                IrregularTableView.ScrollRect.StopMovement();
            }
            else if (WaterfallTableView != null)
            {
                WaterfallTableView.ScrollRect.StopMovement();
            }
        }

        void RefreshView(int count, bool reLoad = true, bool resetWrap = true)
        {
            if (nullTipGo != null)
            {
                // The empty tip shows only for zero items.
                nullTipGo.SetActive(count == 0);
            }
            if (IrregularTableView != null)
            {
                IrregularTableView.Load(count, reLoad, resetWrap);
            }
            else if (WaterfallTableView != null)
            {
                WaterfallTableView.Load(count, reLoad, resetWrap);
            }
        }
        /// <summary>
        /// 主动触发后
        /// </summary>
        void StartLoadData()
        {
            // With both flags set, the timer stays idle until the caller replies through Load or
            // AddNewData.
            isLoading = true;
            wattingForLoadDataEnd = true;
            LoadData.Invoke();
        }

        void CheckNeedToRefreshView()
        {
            if (!isLoading)
            {
                // The timer resets whenever no load is pending.
                waitSecond = 0;
                return;
            }
            if (wattingForLoadDataEnd)
            {
                return;
            }
            waitSecond += Time.deltaTime;
            // Example: at 60 fps, about 90 frames pass before the 1.5 s elapse.
            if (waitSecond < LoadTime)
            {
                return;
            }
            // Refreshes without reload or wrap reset, then clears the load and halts scroll
            // momentum.
            RefreshView(curDataCount, false, false);
            isLoading = false;
            StopMovement();
        }

        private void Update()
        {
            CheckNeedToRefreshView();
            // Releasing the primary mouse button hides the indicator.
            if (Input.GetMouseButtonUp(0) && loadMore != null)
            {
                loadMore.SetShow(false);
            }
        }
    }
}
