/*
 * Displays a chat log in a ScrollRect by reusing a small pool of cloned item views rather than one
 * view per message. Each message height is measured with a hidden Text. Heights are stored per
 * index, along with a computed center Y, in dicItemYH, and their sum sizes the content. Init and
 * Add run in a fixed order (size the content, compute positions, move the content, bind pooled
 * views) because every position depends on the content height. While scrolling, OnValueChanged
 * moves one pooled view from one end of showList to the other and rebinds it through
 * InitItemCallBack, which fills in the message.
 */
using static FensaBex.Common.Delegates;
using DG.Tweening;
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace FensaBex.Common
{
    /// <summary>
    /// 聊天刷新组价
    /// </summary>
    public class ChatScrollView : MonoBehaviour
    {
        /// <summary>
        /// The first child of this object must carry a Text; CheckItemHeigh writes each message
        /// into it to read its preferred height.
        /// </summary>
        public RectTransform checkItem;  //用于获取item 容器
        public ScrollRect scrollRect;     //可滚动 组件
        public RectTransform itemModel;    //显示内容复制实体
        /// <summary>
        /// Called with a view and its message index whenever a pooled view is bound, so the caller
        /// can fill in that message.
        /// </summary>
        public NotifierGoInt InitItemCallBack;    //显示文字赋值回调

        /// <summary>
        /// Only sizes the view pool in CreateItemList; CheckItemHeigh does not clamp measured
        /// heights to it.
        /// </summary>
        public float minItemHeight = 120;      //每一条消息最低高度
        /// <summary>
        /// x is each item's left position; y is the gap between the content top and the first item.
        /// </summary>
        public Vector2 startOffSet = new Vector2(10, 10);   //起始偏移
        public float itemSpace = 10;          //行距

        #region 其他
        private float rectHeight;   //显示区域高度
        /// <summary>
        /// Sum of measured heights only; UpdateContentSize adds the spacing and padding on top.
        /// </summary>
        private int maxItemHeight = 0;    //体内所有消息总高度
        private float contentHeight = 0;   //content 高度
        /// <summary>
        /// Keyed by message index 0..n-1 with no gaps; x is the item's center Y measured from the
        /// content's middle, y is its height.
        /// </summary>
        private Dictionary<int, Vector2> dicItemYH;   //字典存储 每一行 yh
        /// <summary>
        /// Pooled views in display order: entry 0 is the topmost bound view and the last entry the
        /// bottommost, which UpdateScroll relies on.
        /// </summary>
        private List<RectTransform> showList;       //显示列表

        /// <summary>
        /// 是否 初始化
        /// </summary>
        private bool isInitLocal = false;
        #endregion

        #region 滚动控制参数
        /// <summary>
        /// Seconds the content takes to glide to the bottom after Add.
        /// </summary>
        private float moveTweenTime = 0.6f;
        /// <summary>
        /// While either flag is false (content tween or pool rebinding in progress), OnValueChanged
        /// ignores scroll events.
        /// </summary>
        private bool contentMoveFinish = true;
        private bool itemMoveFinish = true;
        #endregion

        #region 上下移动计算参数
        /// <summary>
        /// Normalized vertical position at which the last recycle check ran.
        /// </summary>
        private float oldVerctor;
        /// <summary>
        /// Scrollable distance in pixels (contentHeight - rectHeight); 0 when everything fits, so
        /// the threshold in OnValueChanged is never passed.
        /// </summary>
        private float maxMove;
        /// <summary>
        /// A viewport edge and a view edge, both in the same center-based content coordinates,
        /// compared in UpdateScroll.
        /// </summary>
        private float curValue, lineValue;
        private RectTransform curItem, nextItem;
        #endregion

        #region 初始化InitLocal
        /// <summary>
        /// 初始化
        /// </summary>
        private void InitLocal()
        {
            // Removing first keeps a repeated InitLocal from registering the handler twice.
            scrollRect.onValueChanged.RemoveListener(OnValueChanged);
            scrollRect.onValueChanged.AddListener(OnValueChanged);

            if (dicItemYH == null)
            {
                dicItemYH = new Dictionary<int, Vector2>();
            }
            // Viewport height used by every size and position calculation below.
            rectHeight = scrollRect.GetComponent<RectTransform>().sizeDelta.y;

            // The template stays hidden; only its clones are ever shown.
            if (itemModel.gameObject.activeSelf)
                itemModel.gameObject.SetActive(false);

            scrollRect.content.sizeDelta = new Vector2(scrollRect.content.sizeDelta.x, rectHeight);
            contentHeight = rectHeight;
            showList = new List<RectTransform>();
            //初始化子物体 复用使用
            CreateItemList();

            isInitLocal = true;
        }
        #endregion

        #region 初始化/增加IninAdd
        /// <summary>
        /// 初始化
        /// </summary>
        /// <param name="strs"></param>
        public void Init(List<string> strs)
        {
            // A null list clears the view through Init() with no heights.
            if (strs != null)
            {
                List<int> heights = new List<int>();
                foreach (var str in strs)
                {
                    heights.Add(CheckItemHeigh(str));
                }
                Init(heights);
            }
            else
            {
                Init();
            }
        }

        /// <summary>
        /// 初始化
        /// </summary>
        /// <param name="heights"></param>
        public void Init(List<int> heights = null)
        {
            // The first Init does the one-time setup; later calls only rebuild the data and rebind
            // the pool.
            if (!isInitLocal)
            {
                InitLocal();
            }

            //初始化比值
            maxItemHeight = 0;
            dicItemYH.Clear();
            if (heights != null)
            {
                // Heights become entries 0..n-1 with position 0 for now; SetDicPosY fills
                // positions once the content height is known.
                for (int i = 0, max = heights.Count; i < heights.Count; i++)
                {
                    dicItemYH.Add(i, new Vector2(0, heights[i]));
                    maxItemHeight += heights[i];
                }
            }

            // Positions depend on contentHeight and binding reads positions, so the order is:
            // size, then positions, then content position, then views.
            bool isContentOver = UpdateContentSize();
            SetDicPosY();
            // Jumps without a tween: to the bottom when content overflows, to the top (0) when it
            // fits.
            UpdateContentPosition();

            if (isContentOver)
            {
                RefleshContentItemOver();
            }
            else
            {
                RefleshContentItemNoOver();
            }
        }

        /// <summary>
        /// 增加消息
        /// </summary>
        /// <param name="str"></param>
        public void Add(string str)
        {
            int height = CheckItemHeigh(str);
            this.Add(height);
        }

        /// <summary>
        /// 增加消息
        /// </summary>
        /// <param name="height"></param>
        public void Add(int height)
        {
            // Before any Init there is no pool or dictionary, so the message is dropped.
            if (!isInitLocal)
            {
                return;
            }

            maxItemHeight += height;
            // Using Count as the key keeps keys contiguous, which SetDicPosY and the index
            // stepping in UpdateScroll depend on.
            dicItemYH.Add(dicItemYH.Count, new Vector2(0, height));
            bool isContentOver = UpdateContentSize();
            // Every position is recomputed because positions are measured from the content's
            // middle, which shifts whenever the height grows.
            SetDicPosY();
            // Glides to the bottom so the new message comes into view.
            UpdateContentPosition(true);
            if (isContentOver)
            {
                RefleshContentItemOver();
            }
            else
            {
                RefleshContentItemNoOver();
            }
        }
        #endregion

        #region 检测滚动Content回调

        /// <summary>
        /// 检测滚动 处理显示Item更新
        /// </summary>
        /// <param name="v"></param>
        private void OnValueChanged(Vector2 v)
        {
            if (!contentMoveFinish || !itemMoveFinish || v.y >= 1 || v.y <= 0)
            {
                return;
            }
            // Converts the change since the last handled value to pixels; moves under about 2 px
            // add up until they pass it. Example: a 0.01 step with maxMove 500 is 5 px and triggers.
            if (Mathf.Abs(v.y - oldVerctor) * maxMove > 2f)
            {
                // A rising normalized position means the view moves toward the top of the content,
                // i.e. earlier messages.
                UpdateScroll(v.y > oldVerctor);
                oldVerctor = v.y;
            }
        }

        /// <summary>
        /// 开始更新
        /// </summary>
        /// <param name="moveDown"></param>
        private void UpdateScroll(bool moveDown)
        {
            if (moveDown)
            {//往下滚
                // Viewport top edge in item coordinates: the content top lies contentHeight/2
                // above the middle, minus how far the content has been scrolled up.
                curValue = contentHeight * 0.5f - scrollRect.content.anchoredPosition.y;
                curItem = showList[0];
                // Top edge of the topmost bound view; once the viewport top reaches it, a view is
                // needed above.
                lineValue = curItem.anchoredPosition.y + curItem.sizeDelta.y * 0.5f;
                if (curValue >= lineValue)
                {
                    int index = -1;
                    // Views are named by message index in UpdateItem; a "hide" slot or a
                    // never-bound clone fails to parse, which stops recycling.
                    if (!int.TryParse(curItem.name, out index))
                    {
                        return;
                    }
                    // index below 0 means the first message is already bound.
                    index--;
                    if (index < 0)
                    {
                        return;
                    }

                    // The bottom view moves to the top so showList stays ordered top to bottom;
                    // each call moves at most one view, so larger jumps rely on further scroll
                    // events.
                    var last = showList.Count - 1;
                    nextItem = showList[last];
                    showList.RemoveAt(last);
                    showList.Insert(0, nextItem);
                    UpdateItem(nextItem, index);
                }
            }
            else
            {//往上滚
                // Viewport bottom edge: the top edge minus the viewport height.
                curValue = contentHeight * 0.5f - scrollRect.content.anchoredPosition.y - rectHeight;
                curItem = showList[showList.Count - 1];
                // Bottom edge of the bottommost bound view; once the viewport bottom reaches it, a
                // view is needed below.
                lineValue = curItem.anchoredPosition.y - curItem.sizeDelta.y * 0.5f;
                if (curValue <= lineValue)
                {
                    int index = -1;
                    if (!int.TryParse(curItem.name, out index))
                    {
                        return;
                    }
                    index++;
                    // Past the last message there is nothing more to bind.
                    if (index > dicItemYH.Count - 1)
                    {
                        return;
                    }

                    // The top view moves to the end, keeping the top-to-bottom order.
                    var first = 0;
                    nextItem = showList[first];
                    showList.RemoveAt(first);
                    showList.Add(nextItem);
                    UpdateItem(nextItem, index);
                }
            }
        }

        /// <summary>
        /// 更新 消息内容
        /// </summary>
        /// <param name="item"></param>
        /// <param name="index"></param>
        private void UpdateItem(RectTransform item, int index)
        {
            //更新物体
            if (!item.gameObject.activeSelf)
            {//未显示过
                item.gameObject.SetActive(true);
            }
            // The name carries the index that UpdateScroll parses back.
            item.name = index.ToString();
            item.anchoredPosition = new Vector2(startOffSet.x, dicItemYH[index].x);
            // Height comes from the measured value, while the template's width is kept.
            item.sizeDelta = new Vector3(item.sizeDelta.x, dicItemYH[index].y);

            if (InitItemCallBack != null)
            {
                InitItemCallBack(item.gameObject, index);
            }
        }
        #endregion

        #region 刷新内容尺寸和位置
        /// <summary>
        /// 更新Content尺寸
        /// </summary>
        /// <returns></returns>
        private bool UpdateContentSize()
        {
            // Example: 10 messages of 120 with itemSpace 10 give 1200 + 100 + 50 = 1350; with a
            // 600 viewport, content becomes 1350 and maxMove 750. Three such messages give 440,
            // below 600, so content stays 600.
            float maxHeigh = maxItemHeight + dicItemYH.Count * itemSpace + 50;

            //未超出显示区域
            if (maxHeigh < rectHeight)
            {
                scrollRect.content.sizeDelta = new Vector2(scrollRect.content.sizeDelta.x, rectHeight);
                contentHeight = rectHeight;
                maxMove = 0f;
                return false;
            }

            scrollRect.content.sizeDelta = new Vector2(scrollRect.content.sizeDelta.x, maxHeigh);
            contentHeight = maxHeigh;
            maxMove = contentHeight - rectHeight;  //计算出最大滚动距离 
            return true;
        }

        /// <summary>
        /// 更新Content 位置
        /// </summary>
        /// <param name="isTween"></param>
        private void UpdateContentPosition(bool isTween = false)
        {
            contentMoveFinish = false;
            if (isTween)
            {
                // Moves to contentHeight - rectHeight, the bottom position, through localPosition,
                // just like the instant path.
                scrollRect.content.DOLocalMoveY(contentHeight - rectHeight, moveTweenTime).onComplete = delegate ()
                {
                    // Cancelling any pending call first keeps one ContentMoveWait queued, so the
                    // gate opens 0.05 s after the latest completion.
                    if (IsInvoking("ContentMoveWait"))
                    {
                        CancelInvoke("ContentMoveWait");
                    }
                    Invoke("ContentMoveWait", 0.05f);
                };
            }
            else
            {
                // When the content fits, this target is 0, the top.
                SetLocalPosY(scrollRect.content, contentHeight - rectHeight);
                contentMoveFinish = true;
            }
        }

        /// <summary>
        ///  设置本地 参数
        /// </summary>
        /// <param name="trans"></param>
        /// <param name="y"></param>
        public void SetLocalPosY(Transform trans, float y)
        {
            var v = trans.localPosition;
            v.y = y;
            trans.localPosition = v;
        }

        /// <summary>
        /// 设置 图片宽度
        /// </summary>
        /// <param name="image"></param>
        /// <param name="v"></param>
        public void SetWidth(Image image, float v)
        {
            // Changes only the width and keeps the image's height.
            image.rectTransform.sizeDelta = new Vector2(v, image.rectTransform.sizeDelta.y);
        }

        /// <summary>
        /// 可以下一次移动了
        /// </summary>
        private void ContentMoveWait()
        {
            contentMoveFinish = true;
        }
        #endregion

        #region 刷新Item内容
        /// <summary>
        /// 计算字典内 Item Y轴坐标
        /// </summary>
        private void SetDicPosY()
        {
            Vector2 dicV2;
            // Must run in index order, since each position derives from the previous entry.
            // Vector2 is a struct, so the changed copy is written back.
            for (int i = 0, dicMax = dicItemYH.Count; i < dicMax; i++)
            {
                dicV2 = dicItemYH[i];
                dicV2.x = GetItemPosY(i, dicV2.y);
                dicItemYH[i] = dicV2;
            }
        }

        /// <summary>
        /// 计算 Item Y轴坐标
        /// </summary>
        /// <param name="index"></param>
        /// <param name="height"></param>
        /// <returns></returns>
        private float GetItemPosY(int index, float height)
        {
            float temp;
            if (index == 0)
            {
                // Puts the first item's top edge startOffSet.y below the content top. Example:
                // contentHeight 1350, height 120, offset 10 give 1230 * 0.5 - 10 = 605; its top
                // edge is 665, against a content top of 675.
                temp = (contentHeight - height) * 0.5f - startOffSet.y;
            }
            else
            {
                // Steps down by half of each neighbor plus itemSpace, leaving itemSpace between
                // edges: after the 605 item, another 120-high item gets 605 - 120 - 10 = 475.
                temp = dicItemYH[index - 1].x - (dicItemYH[index - 1].y + height) * 0.5f - itemSpace;
            }
            return temp;
        }

        /// <summary>
        /// 计算Item 高度
        /// </summary>
        /// <param name="str"></param>
        /// <returns></returns>
        private int CheckItemHeigh(string str)
        {
            Text temp = checkItem.GetChild(0).GetComponent<Text>();
            temp.text = str;
            // Adds 20 of padding and drops the fraction: a preferred height of 45.7 gives 65.
            return (int)temp.preferredHeight + 20;
        }

        /// <summary>
        /// Content 未超出显示区域
        /// </summary>
        private void RefleshContentItemNoOver()
        {
            // Content fits in one screen, so slots are bound from the first message down and
            // unused slots are hidden.
            itemMoveFinish = false;
            //content未超出一屏 从最顶部 依次排序 遍历各条目
            int index = 0;
            int endIndex = dicItemYH.Count - 1;
            for (int i = 0, max = showList.Count; i < max; i++)
            {
                if (index <= endIndex)
                {
                    UpdateItem(showList[i], index);
                }
                else
                {
                    // "hide" fails int parsing in UpdateScroll, so these slots never count as
                    // bound.
                    showList[i].name = "hide";
                    showList[i].gameObject.SetActive(false);
                }
                index++;
            }
            itemMoveFinish = true;
        }

        /// <summary>
        /// Content 超出显示区域
        /// </summary>
        private void RefleshContentItemOver()
        {
            itemMoveFinish = false;
            //content超出一屏 从最底部 依次排序 遍历各条目
            int index = dicItemYH.Count - 1;
            for (int i = showList.Count - 1; i >= 0; i--)
            {
                if (index >= 0)
                {
                    UpdateItem(showList[i], index);
                }
                else
                {
                    showList[i].name = "hide";
                    showList[i].gameObject.SetActive(false);
                }
                index--;
            }
            itemMoveFinish = true;
        }
        #endregion

        #region  初始化子物体显示缓存 及 清理
        /// <summary>
        /// 初始化子物体 缓存显示 复用使用
        /// </summary>
        private void CreateItemList()
        {
            // A repeated call keeps the existing pool.
            if (showList.Count > 0)
            {
                Debug.Log("已初始化过了显示缓存");
                return;
            }
            if (showList == null)
            {
                showList = new List<RectTransform>();
            }
            // Example: a 600-high viewport with minItemHeight 120 gives 5 + 3 = 8, and the <= loop
            // creates 9 views.
            int max = (int)(rectHeight / minItemHeight) + 3;   //显示条目参数上下浮动 最小条目显示变化范围多一条
            for (int i = 0; i <= max; i++)
            {
                var go = Instantiate(itemModel.gameObject);
                // Parented under content so the views scroll with it; they stay inactive until
                // UpdateItem binds them.
                go.transform.SetParent(scrollRect.content);
                go.transform.localScale = Vector2.one;
                go.SetActive(false);
                showList.Add(go.GetComponent<RectTransform>());
            }
        }

        /// <summary>
        /// 清空缓存显示物体
        /// </summary>
        private void CleanItemList()
        {
            if (showList != null)
            {
                while (showList.Count > 0)
                {
                    // Destroy completes at the end of the frame, but each list entry is removed at
                    // once.
                    Destroy(showList[0].gameObject);
                    showList.RemoveAt(0);
                }
                showList.Clear();
            }
        }

        /// <summary>
        /// 销毁
        /// </summary>
        private void OnDestroy()
        {
            CleanItemList();
        }
        #endregion



    }
}
