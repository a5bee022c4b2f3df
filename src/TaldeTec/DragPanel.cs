/*
 * Drives a bottom panel that the user drags between three heights, hidden, half and full screen,
 * and that snaps into place with a short tween. Awake scales those heights to the screen and hooks
 * the QuickDrag start, drag and end events. A drag end picks a target state from how far and where
 * the panel ended up, and MoveTo animates it there. isOnDrag is false while a tween runs, so drag
 * ends are ignored until the tween finishes, and CurrentStatus changes only when a tween
 * completes.
 */
#pragma warning disable 1591
using System;
using DG.Tweening;
using FensaBex.Common;
using HedgehogTeam.EasyTouch;
using UnityEngine;

namespace TaldeTec
{
    /// <summary>
    /// 主界面功能面板
    /// </summary>
    public class DragPanel : MonoBehaviour
    {
        /// <summary>
        /// Component that moves the panel; Awake gives it new event objects, so listeners added to
        /// it before Awake are dropped.
        /// </summary>
        public QuickDrag QuickDrag;

        /// <summary>
        /// Awake overwrites this with the RectTransform of the QuickDrag object, so any inspector
        /// value is not kept.
        /// </summary>
        public RectTransform DragPanelRect;

        /// <summary>
        /// 半收起状态高度
        /// </summary>
        public float HalfStateHightOther { get; private set; } = 558;

        /// <summary>
        /// 展开状态高度
        /// </summary>
        public float FullScreenStateHightOther { get; private set; } = 1084;

        /// <summary>
        /// 全屏高度
        /// </summary>
        private float PanelFullScreenStateHight;

        /// <summary>
        /// 收起状态高度
        /// </summary>
        public float HideStateHightOther { get; private set; }

        /// <summary>
        /// Length of every snap tween, in seconds.
        /// </summary>
        private float ShowFunctoinPanelAnimDuration = 0.2f;

        /// <summary>
        /// Anchored position taken at drag start; both the drag percentage and the drag-end
        /// distance test measure from it.
        /// </summary>
        private Vector2 preRectPosition;


        /// <summary>
        /// 当前状态
        /// </summary>
        public MainpageFunctionPanelStatus CurrentStatus { get; private set; }

        /// <summary>
        /// 灵敏度
        /// </summary>
        private readonly float sensitivity = 50;

        /// <summary>
        /// Each callback runs when the tween to its state completes, not when the tween starts.
        /// </summary>
        public Action HideCallback;
        public Action HalfCallback;
        public Action FullCallback;

        /// <summary>
        /// Receives the vertical drag distance as a fraction of 1139 units.
        /// </summary>
        public Action<float> OnDragCallback;

        /// <summary>
        /// False while a MoveTo tween runs; OnBottomDragEnd returns early until the tween's
        /// completion handler sets it back to true.
        /// </summary>
        bool isOnDrag;
        /// <summary>
        /// Replaces the initializer heights with scaled ones: with screenLocalScale 0.5, half
        /// becomes 279, full becomes 542 and the panel height is set to 603.
        /// </summary>
        private void Awake()
        {
            isOnDrag = true;
            CurrentStatus = MainpageFunctionPanelStatus.Hide;
            HideStateHightOther = 0 * ScreenManager.screenLocalScale;
            HalfStateHightOther = 558 * ScreenManager.screenLocalScale;
            FullScreenStateHightOther = 1084 * ScreenManager.screenLocalScale;
            QuickDrag.onDragStart = new QuickDrag.OnDragStart();
            QuickDrag.onDragStart.AddListener(OnBottomDragStart);
            QuickDrag.onDrag = new QuickDrag.OnDrag();
            QuickDrag.onDrag.AddListener(OnBottomDrag);
            QuickDrag.onDragEnd = new QuickDrag.OnDragEnd();
            QuickDrag.onDragEnd.AddListener(OnBottomDragEnd);
            QuickDrag.enablePickOverUI = true;
            QuickDrag.isStopOncollisionEnter = true;
            DragPanelRect = QuickDrag.GetComponent<RectTransform>();
            DragPanelRect.SetSizeWithCurrentAnchors(RectTransform.Axis.Vertical, 1206 * ScreenManager.screenLocalScale);
        }

        /// <summary>
        /// Detaches only the drag listener; the start and end listeners stay attached.
        /// </summary>
        public void CleanUp()
        {
            QuickDrag.onDrag.RemoveListener(OnBottomDrag);

        }

        /// <summary>
        /// Tweens the anchored Y to the height of the requested state, and sets CurrentStatus,
        /// QuickDrag.enabled and the callback only when the tween completes. Passing the current
        /// status snaps the panel back to where it was.
        /// </summary>
        public void MoveTo(MainpageFunctionPanelStatus status)
        {
            isOnDrag = false;
            switch (status)
            {

                case MainpageFunctionPanelStatus.Hide:
                    DragPanelRect.DOAnchorPosY(HideStateHightOther, ShowFunctoinPanelAnimDuration).OnComplete(() =>
                    {
                        CurrentStatus = status;
                        QuickDrag.enabled = true;
                        HideCallback?.Invoke();
                        isOnDrag = true;
                    });
                    break;
                case MainpageFunctionPanelStatus.Half:
                    DragPanelRect.DOAnchorPosY(HalfStateHightOther, ShowFunctoinPanelAnimDuration).OnComplete(() =>
                    {
                        CurrentStatus = status;
                        QuickDrag.enabled = true;
                        HalfCallback?.Invoke();
                        isOnDrag = true;
                    });
                    break;
                case MainpageFunctionPanelStatus.FullScreen:
                    DragPanelRect.DOAnchorPosY(FullScreenStateHightOther, ShowFunctoinPanelAnimDuration).OnComplete(() =>
                    {
                        CurrentStatus = status;
                        // Dragging is switched off in full screen, so leaving that state needs a
                        // MoveTo call from outside the drag events.
                        QuickDrag.enabled = false;
                        FullCallback?.Invoke();
                        isOnDrag = true;
                    });
                    break;

                default:
                    break;
            }
        }

        /// <summary>
        /// 拖拽开始回调
        /// </summary>
        /// <param name="gesture"></param>
        public void OnBottomDragStart(Gesture gesture)
        {
            DragPanelRect.gameObject.SetActive(true);
            // Stored before any movement so that later steps measure the drag from where it began.
            preRectPosition = DragPanelRect.anchoredPosition;
        }

        /// <summary>
        /// 拖拽中回调
        /// </summary>
        /// <param name="gestrue"></param>
        public void OnBottomDrag(Gesture gestrue)
        {
            // The value is not clamped: with scale 1, a drag of 569.5 units gives 0.5, and a drag
            // longer than 1139 units gives more than 1.
            var percent = Mathf.Abs(DragPanelRect.anchoredPosition.y - preRectPosition.y) / 1139f;
            OnDragCallback?.Invoke(percent);
        }

        /// <summary>
        /// 拖拽结束回调
        /// </summary>
        /// <param name="gesture"></param>
        public void OnBottomDragEnd(Gesture gesture)
        {
            if (!isOnDrag)
            {
                return;
            }
            // Distance counts both axes; a move of 50 units or less snaps back to CurrentStatus.
            if (Vector2.Distance(DragPanelRect.anchoredPosition, preRectPosition) > sensitivity)
            {
                // Ending above the half height goes to full screen whatever the direction, e.g.
                // ending at 700 with scale 1.
                if (DragPanelRect.anchoredPosition.y > HalfStateHightOther)
                {
                    MoveTo(MainpageFunctionPanelStatus.FullScreen);
                }
                else
                {
                    // At or below half height, the panel closes from Half or FullScreen and opens
                    // to Half from Hide. For example, from Hide at 0 dragged to 300 goes to Half,
                    // while Half at 558 dragged to 400 goes to Hide.
                    var target = CurrentStatus != MainpageFunctionPanelStatus.Hide ? MainpageFunctionPanelStatus.Hide : MainpageFunctionPanelStatus.Half;
                    MoveTo(target);

                }
            }
            else
            {
                MoveTo(CurrentStatus);
            }
        }
    }
}
