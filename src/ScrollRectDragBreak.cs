/*
 * Watches drags on a ScrollRect and reports, through bool callbacks, when the content is pulled
 * past its start or end by more than breakBoundSpace. Pulling a vertical list past its bottom also
 * freezes the ScrollRect and, once per cycle, grows the content by moreHeight and tweens it up
 * before calling onLoadMove. ResetMove undoes that growth and re-arms the cycle. OnBeginDrag and
 * the ResetMove completion set startDrag and scrollRect.enabled, which OnDrag reads.
 */
using static FensaBex.Common.Delegates;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using DG.Tweening;

/// <summary>
/// 判断滑动到达顶部或者底部
/// </summary>
public class ScrollRectDragBreak : MonoBehaviour, IDragHandler, IBeginDragHandler, IEndDragHandler
{
    /// <summary>
    /// 滑动到达边缘
    /// </summary>
    public NotifierBool onDragBreakBound = null;
    public NotifierBool onLoadMove = null;
    public NotifierBool onLoadMoveComplete = null;
    public float breakBoundSpace = 100;
    
    public ScrollRect scrollRect;
    public bool horizontal = false;//是否横向
    [SerializeField]
    private float moreHeight = 100;
    /// <summary>
    /// Counts bottom crossings since the last ResetMove, and only the first one grows the content.
    /// </summary>
    private int nums = 0;//默认为0

    private bool startDrag = false;

    private void Start()
    {
        if(scrollRect == null)
        {
            scrollRect = GetComponent<ScrollRect>();
        }
    }

    public void OnBeginDrag(PointerEventData eventData)
    {
        startDrag = true;
        // Re-enables a ScrollRect that OnDrag disabled at the bottom bound.
        scrollRect.enabled = true;
    }
    public void OnEndDrag(PointerEventData eventData)
    {
        startDrag = false;
    }

    public void OnDrag(PointerEventData eventData)
    {
        if (onDragBreakBound == null)
            return;

        // Without a begun drag, no callback fires, and only the horizontal mode acts, clamping
        // content y at the bottom bound.
        if (startDrag == false)
        {
            //横向
            if(horizontal)
            {
                float height = scrollRect.content.sizeDelta.y;
                if(height < scrollRect.viewport.rect.size.y)
                {
                    height = scrollRect.viewport.rect.size.y;
                }
               float boundmax = height - scrollRect.viewport.rect.size.y + breakBoundSpace;
                //边缘限制滑动
                if (scrollRect.content.anchoredPosition.y > boundmax)
                {
                    if (scrollRect.content.anchoredPosition.y > boundmax)
                    {
                        Vector2 pos = scrollRect.content.anchoredPosition;
                        scrollRect.content.anchoredPosition = new Vector2(pos.x, boundmax);
                    }
                }
            }
            return;
        }
        if (horizontal)
        {
            if (scrollRect.content.anchoredPosition.x > breakBoundSpace)
            {
                onDragBreakBound(true);
            }
            else
            {
                float width = scrollRect.content.sizeDelta.x;
                if (width < scrollRect.viewport.rect.size.x)
                {
                    width = scrollRect.viewport.rect.size.x;
                }
                // Example: width 1000, viewport 600 and breakBoundSpace 100 give a threshold of
                // -500, past the right end.
                if (scrollRect.content.anchoredPosition.x < -width +  scrollRect.viewport.rect.size.x - breakBoundSpace)
                {
                    onDragBreakBound(false);
                }
            }
        }
        else
        {
            //上下边缘限制滑动
            if (scrollRect.content.anchoredPosition.y < -breakBoundSpace)
            {
                onDragBreakBound(true);
            }
            else
            {
                float height = scrollRect.content.sizeDelta.y;
                if(height < scrollRect.viewport.rect.size.y)
                {
                    height = scrollRect.viewport.rect.size.y;
                }
                // Example: content height 1000, viewport 600 and breakBoundSpace 100 fire once y
                // exceeds 500. Content shorter than the viewport counts as viewport height.
                if (scrollRect.content.anchoredPosition.y > height - scrollRect.viewport.rect.size.y + breakBoundSpace)
                {
                    onDragBreakBound(false);
                    // Disabling the ScrollRect keeps it from springing the content back while the
                    // extra space is revealed.
                    scrollRect.enabled = false;
                    nums++;
                    if(nums == 1&&moreHeight>0)
                    {
                        scrollRect.content.sizeDelta = new Vector2(scrollRect.content.sizeDelta.x, scrollRect.content.sizeDelta.y + moreHeight);
                        scrollRect.content.DOAnchorPosY(scrollRect.content.anchoredPosition.y + moreHeight,0.5f).onComplete=delegate {
                            onLoadMove(true);
                        };
                    }
                }
            }
        }
    }


   public void ResetMove()
    {
        float height = scrollRect.content.sizeDelta.y;
        // Subtracts moreHeight unconditionally, undoing the growth made in OnDrag, then tweens to
        // the old height minus the viewport minus moreHeight, which is the bottom of the shrunk
        // content. For example, 1100, 600 and 100 give y 400.
        scrollRect.content.sizeDelta = new Vector2(scrollRect.content.sizeDelta.x, scrollRect.content.sizeDelta.y - moreHeight);
        scrollRect.content.DOAnchorPosY(height - scrollRect.viewport.rect.size.y - moreHeight, 0.5f).onComplete = delegate {
            onLoadMoveComplete(true);
            scrollRect.enabled = true;
            nums = 0;
            startDrag = false;
        };
    }
}
