/*
 * Passes every drag on an inner ScrollRect to ParentScrollRect and uses the direction of each drag
 * step to decide which of the two may scroll. A mainly sideways drag leaves only the inner one
 * enabled, and a mainly vertical drag leaves only the parent enabled. Both are enabled again when
 * the drag ends.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

namespace FensaBex.Common
{
    /// <summary>
    /// 新的嵌套ScrollRect实现
    /// </summary>
    public class NewNestScrollRect : MonoBehaviour, IBeginDragHandler, IDragHandler, IEndDragHandler
    {
        public ScrollRect ParentScrollRect;

        private ScrollRect thisScrollRect;

        void Awake()
        {
            thisScrollRect = GetComponent<ScrollRect>();
        }
        public void OnBeginDrag(PointerEventData eventData)
        {
            if (ParentScrollRect == null)
            {
                return;
            }
            ParentScrollRect.OnBeginDrag(eventData);
        }

        public void OnDrag(PointerEventData eventData)
        {
            if (ParentScrollRect == null)
            {
                return;
            }
            ParentScrollRect.OnDrag(eventData);
            float angle = Vector2.Angle(eventData.delta, Vector2.up);

            // The angle is measured from straight up: a delta of (10, 2) is about 79 degrees, so
            // the inner list scrolls, while (1, 10) is about 6 degrees, so the parent does.
            bool verticalOrHorizontal = angle > 45 && angle < 135;//纯横向;

            thisScrollRect.enabled = verticalOrHorizontal;
            ParentScrollRect.enabled = !verticalOrHorizontal;
        }

        public void OnEndDrag(PointerEventData eventData)
        {
            if (ParentScrollRect == null)
            {
                return;
            }
            ParentScrollRect.OnEndDrag(eventData);
            ParentScrollRect.enabled = true;
            thisScrollRect.enabled = true;
        }
    }
}
