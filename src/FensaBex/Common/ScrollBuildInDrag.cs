/*
 * Links an outer panel, dragged by QuickDrag and moved through parentContent, with an inner
 * ScrollRect. Each frame the panel's y is clamped to between 0 and its height minus the canvas
 * height. The child content is held at 0 until the panel is pulled fully down. QuickDrag is turned
 * off once the child has scrolled while the panel is at its limit. OnDragEnd fires once on each
 * such switch-off. For example, a panel 2000 high on a 1080-high canvas gives a limit of 920; at y
 * 900 the child is forced to 0.
 */
using System;
using System.Numerics;
using UnityEngine;
using UnityEngine.UI;
using Object = UnityEngine.Object;

namespace FensaBex.Common
{
    [RequireComponent(typeof(VerticalLayoutGroup), typeof(HedgehogTeam.EasyTouch.QuickDrag))]
    public class ScrollBuildInDrag : MonoBehaviour
    {
        [SerializeField] private RectTransform  parentContent;

        public bool IsLimitParentMove = true;
        
        [SerializeField] private ScrollRect childScrollRect;
        HedgehogTeam.EasyTouch.QuickDrag quickDrag;
        public Action OnDragEnd;

        UnityEngine.Vector2  viewSize;

        void Awake()
        {
            quickDrag = GetComponent<HedgehogTeam.EasyTouch.QuickDrag>();
            // The canvas size is read once here and used for both the drag limit and the child
            // viewport size.
            viewSize = ScreenManager.MainCanvasSize;
        }

        private void OnEnable()
        {
            // Every enable puts the panel back at y 0.
            parentContent.anchoredPosition = UnityEngine.Vector2.zero;
        }

        public void SetChildScroll(ScrollRect scrollRect)
        {
            childScrollRect = scrollRect;
            childScrollRect.content.anchoredPosition = UnityEngine.Vector2.zero;
            // The child ScrollRect is sized to fill the whole canvas.
            childScrollRect.rectTransform().sizeDelta = viewSize;
        }

        private bool isDragEndExcute;
        void Update()
        {
            // Nothing runs until a child ScrollRect is set, either in the inspector or through
            // SetChildScroll.
            if (childScrollRect == null || parentContent==null)
                return;
            float dragDownMaxHeight = (parentContent.sizeDelta - viewSize).y;

            //限制父节点过拖动
            if (IsLimitParentMove)
            {
                UnityEngine.Vector2 parentV = parentContent.anchoredPosition;
                parentV.y = Mathf.Clamp(parentV.y, 0, dragDownMaxHeight);
                parentContent.anchoredPosition = parentV;
            }

            var childV = childScrollRect.content.anchoredPosition;
            //防止子节点过拖动
            if (childV.y < 0)
            {
                childScrollRect.StopMovement();
                childV.y = 0;
            }
            //父节点没有拉下来，子节点不允许拖动
            if (parentContent.anchoredPosition.y + 0.01 < dragDownMaxHeight)
            {
                childV.y = 0;
            }

            childScrollRect.content.anchoredPosition = childV;

            //父节点是否开启QuickDrag
            quickDrag.enabled = !(childScrollRect.content.anchoredPosition.y > 0.1 &&
                                  parentContent.anchoredPosition.y > dragDownMaxHeight - 0.1);

            // isDragEndExcute makes OnDragEnd fire once for each disable, not on every frame; it
            // is cleared when QuickDrag comes back on.
            if (!quickDrag.enabled && !isDragEndExcute)
            {
                isDragEndExcute = true;
                OnDragEnd?.Invoke();
            }
            else if (quickDrag.enabled)
            {
                isDragEndExcute = false;
            }
        }

    }

}
