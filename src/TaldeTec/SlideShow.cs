/*
 * Lays out one full-width page per SlideShowDto side by side in a content rect and shows one page
 * at a time by moving content's X position with DOTween. A coroutine advances the pages on a timer
 * and wraps to the first page. Drag handlers let content follow the finger and then snap to a
 * neighbouring page. An optional dot list shows the page count, and a marker moves onto the
 * current dot. InitSlideShow sets content, pageWidth and pageCount; until it runs pageCount is 0,
 * so dragging does nothing and auto play does not start.
 */
using System.Collections;
using System.Collections.Generic;
using DG.Tweening;
using FensaBex.TaldeTec.View;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace TaldeTec
{
    /// <summary>
    /// 幻灯片展示：每个SlideShowDto一页，自动翻页，可左右滑动，带页码点
    /// </summary>
    public class SlideShow : MonoBehaviour, IBeginDragHandler, IDragHandler, IEndDragHandler
    {
        // 模板挂SliderShowImageItem；模板的父节点即滑动的content，content的父节点（遮罩）宽一页
        [SerializeField] private ItemList itemList; //幻灯片项列表
        [SerializeField] private ItemList dotList; //页码点列表（可不设）
        [SerializeField] private GameObject curDot; //当前页标记，移到当前页的点上（可不设）
        [SerializeField] private float interval = 5f; //自动翻页间隔（秒）
        [SerializeField] private float moveDuration = 0.3f; //翻页动画时长
        [SerializeField] private float sensitivity = 0.2f; //拖过页宽的该比例即翻页

        private RectTransform content; //放幻灯片项的容器
        private float pageWidth; //页宽
        private int pageCount; //页数
        private int pageIndex; //当前页
        private float dragStartX; //拖动开始时content的位置
        private float pointerStartX; //拖动开始时手指的位置
        private Coroutine autoPlay; //自动翻页协程

        /// <summary>
        /// 初始化幻灯片，list为null时清空
        /// </summary>
        public void InitSlideShow(List<SlideShowDto> list)
        {
            // The template's parent is the sliding content, and content's parent is the mask whose
            // width sets the page width.
            content = (RectTransform) itemList.ItemTemplate.transform.parent;
            // Any move still running is stopped where it is before positions are reset.
            KillTweens(false);
            // A null list is treated as zero pages: content width becomes 0, and no items, dots or
            // auto play are created.
            pageCount = list?.Count ?? 0;
            pageIndex = 0;
            // The page width is read once here, so a later resize of the mask does not change the
            // page positions.
            pageWidth = ((RectTransform) content.parent).rect.width;

            // content靠左，项从左到右每页一个
            PlaceLeft(content, 0, pageWidth * pageCount);
            itemList.Reset();
            for (int i = 0; i < pageCount; i++)
            {
                itemList.Refresh(i, list[i], (dto, goItem) =>
                {
                    // Page i starts at x = pageWidth * i, so with width 750 the third page (i = 2)
                    // starts at 1500.
                    PlaceLeft((RectTransform) goItem.transform, pageWidth * i, pageWidth);
                    goItem.GetComponent<SliderShowImageItem>().InitItem(dto);
                });
            }

            // 页码点：只有一页时不显示
            if (dotList != null)
            {
                dotList.Reset();
                var dotCount = pageCount > 1 ? pageCount : 0;
                for (int i = 0; i < dotCount; i++)
                {
                    // Dots need only a count, so the dto is passed through and the callback does
                    // nothing.
                    dotList.Refresh(i, list[i], (dto, goItem) => { });
                }
                if (curDot != null)
                {
                    curDot.SetActive(dotCount > 0);
                    if (dotCount > 0)
                    {
                        // 先重建布局，点才有最终位置
                        LayoutRebuilder.ForceRebuildLayoutImmediate((RectTransform) dotList.ItemTemplate.transform.parent);
                        // Without the rebuild above, the first dot would not yet be at its final
                        // position and the marker would be placed wrongly.
                        curDot.transform.position = dotList[0].transform.position;
                    }
                }
            }

            // Restarting resets the timer so that the first automatic move comes a full interval
            // after the new content appears.
            RestartAutoPlay();
        }

        //靠左、高度铺满父节点，x为左边位置
        private static void PlaceLeft(RectTransform rect, float x, float width)
        {
            // The rect's left edge is anchored and it stretches to the parent's height; a
            // sizeDelta height of 0 means full height.
            rect.anchorMin = Vector2.zero;
            rect.anchorMax = Vector2.up;
            rect.pivot = new Vector2(0, 0.5f);
            rect.sizeDelta = new Vector2(width, 0);
            rect.anchoredPosition = new Vector2(x, 0);
        }

        private void OnEnable()
        {
            RestartAutoPlay();
        }

        private void OnDisable()
        {
            // 界面关闭时直接到达目标页
            KillTweens(true);
        }

        //停止翻页动画，complete为true时直接到达终点
        private void KillTweens(bool complete)
        {
            if (content != null)
            {
                content.DOKill(complete);
            }
            if (curDot != null)
            {
                curDot.transform.DOKill(complete);
            }
        }

        //重新开始自动翻页计时，少于两页不自动翻页
        private void RestartAutoPlay()
        {
            if (autoPlay != null)
            {
                StopCoroutine(autoPlay);
            }
            // Auto play starts only with at least two pages and an active component; otherwise the
            // field is left null.
            autoPlay = pageCount > 1 && isActiveAndEnabled ? StartCoroutine(AutoPlay()) : null;
        }

        private IEnumerator AutoPlay()
        {
            while (true)
            {
                yield return new WaitForSeconds(interval);
                // 最后一页之后回到第一页
                MoveToPage((pageIndex + 1) % pageCount);
            }
        }

        //翻到指定页
        private void MoveToPage(int index)
        {
            pageIndex = index;
            KillTweens(false);
            // Content moves left by whole pages, so page 2 at width 750 sits at x = -1500.
            content.DOAnchorPosX(-pageWidth * index, moveDuration);
            if (dotList != null && curDot != null && pageCount > 1)
            {
                // The marker tweens over the same duration as the pages, so both arrive together.
                curDot.transform.DOMove(dotList[index].transform.position, moveDuration);
            }
        }

        //手指在content父节点中的横向位置
        private float PointerX(PointerEventData eventData)
        {
            // The pointer is converted into the mask's local space, so drag distance is measured
            // in the same units as pageWidth.
            RectTransformUtility.ScreenPointToLocalPointInRectangle((RectTransform) content.parent, eventData.position,
                eventData.pressEventCamera, out var localPoint);
            return localPoint.x;
        }

        public void OnBeginDrag(PointerEventData eventData)
        {
            if (pageCount == 0)
                return;
            // 拖动时停止翻页动画和自动翻页
            KillTweens(false);
            if (autoPlay != null)
            {
                StopCoroutine(autoPlay);
                autoPlay = null;
            }
            // The starting positions of both content and pointer are stored, so that OnDrag can
            // apply only the difference.
            dragStartX = content.anchoredPosition.x;
            pointerStartX = PointerX(eventData);
        }

        public void OnDrag(PointerEventData eventData)
        {
            if (pageCount == 0)
                return;
            // Content follows the finger with no bounds and can be pulled past the first or last
            // page; OnEndDrag brings it back.
            content.anchoredPosition = new Vector2(dragStartX + PointerX(eventData) - pointerStartX, content.anchoredPosition.y);
        }

        public void OnEndDrag(PointerEventData eventData)
        {
            if (pageCount == 0)
                return;
            // 向左拖过sensitivity页宽翻到下一页，向右拖翻到上一页，其余回到当前页
            var moved = (dragStartX - content.anchoredPosition.x) / pageWidth;
            var target = pageIndex + (moved > sensitivity ? 1 : moved < -sensitivity ? -1 : 0);
            // Drags are clamped to the first and last page and do not wrap as auto play does.
            MoveToPage(Mathf.Clamp(target, 0, pageCount - 1));
            // Auto play stopped when the drag began; it starts again here with a full interval.
            RestartAutoPlay();
        }
    }
}
