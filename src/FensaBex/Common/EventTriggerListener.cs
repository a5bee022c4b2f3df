/*
 * Turns pointer events on a UI element into click and press notifications, and passes drag events
 * on to a parent ScrollRect so the element does not block scrolling. Get attaches or reuses the
 * component, caches the first parent ScrollRect (inactive ones included), and stores any extra
 * arguments that clicks then pass to OnClickObjectsCallback. OnPointerClick filters clicks through
 * the drag flag, an optional time throttle and a repeat counter. It then raises OnClick,
 * OnClickObjectsCallback and OnClickCallback, in that order.
 */
using System;
using System.Linq;
using DG.Tweening;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace FensaBex.Common
{
    public class EventTriggerListener : EventTrigger
    {
        public event Action<GameObject> OnClick;
        public event Action<GameObject> OnClickDown;

        public System.Action<GameObject> OnClickCallback;

        public System.Action<GameObject, object[]> OnClickObjectsCallback;

        public bool IsDragging { get; private set; }

        public bool IsDelay = true;//是否需要延迟判断

        private bool isClick = true;

        public ScrollRect ScrollRect;

        private DateTime tempTime;

        private DateTime clickTime;

        private int clickNums=0;

        private object[] clickArgs;

        public static new EventTriggerListener Get(Transform transform, params object[] args)
        {
            var listener = transform.GetComponent<EventTriggerListener>();

            if (listener == null)
            {
                listener = transform.gameObject.AddComponent<EventTriggerListener>();
            }

            if (listener.ScrollRect == null)
            {
                listener.ScrollRect = transform.gameObject.GetComponentsInParent<ScrollRect>(true).FirstOrDefault();
            }

            // objects is static, so it holds the arguments of the latest Get call on any listener,
            // and becomes an empty array after Get(GameObject). clickArgs changes only when
            // arguments are passed; otherwise the earlier ones stay.
            objects = args;
            if (args != null && args.Length > 0)
            {
                listener.clickArgs = args;
            }

            return listener;
        }

        public static new EventTriggerListener Get(GameObject go)
        {
            return Get(go.transform);
        }

        public static object[] objects { get; private set; }

        void Awake()
        {

        }

        public override void OnPointerClick(PointerEventData eventData)
        {
            base.OnPointerClick(eventData);

                
            if (IsDragging)
            {
                return;
            }
            
            if (IsDelay)
            {
                // tempTime moves forward only on an accepted click, so rejected clicks do not
                // extend the wait.
                if (TimeCycle.ConvertDateTimeToShortLong(DateTime.Now) - TimeCycle.ConvertDateTimeToShortLong(tempTime) > 1)//在1秒内点击超过一次不触发
                {
                    tempTime = DateTime.Now;
                    isClick = true;
                }
                else
                {
                    isClick = false;
                }

                if (!isClick)
                {
                    return;
                }
            }

            // A click is dispatched only if more than one millisecond has passed since the last
            // dispatched click. Faster repeats are counted, from the fourth one on a toast is
            // shown, and the count resets on the next dispatch.
            if ((DateTime.Now - clickTime).TotalMilliseconds > 1)
            {
                clickNums = 0;
                if (OnClick != null)
                {
                    OnClick(gameObject);
                }

                if (OnClickObjectsCallback != null)
                {
                    OnClickObjectsCallback(gameObject, clickArgs);
                }
                if (OnClickCallback != null)
                {
                    OnClickCallback(gameObject);
                }
                clickTime = DateTime.Now;
            }
            else
            {
                clickNums++;
                if (clickNums > 3)
                {
                    TipManager.Instance.Toast("点击太频繁,请稍后再点击");
                }
            }
        }

        public override void OnPointerDown(PointerEventData eventData)
        {
            base.OnPointerDown(eventData);
            if (IsDragging)
            {
                return;
            }

            if (OnClickDown != null)
            {
                OnClickDown(gameObject);
            }
        }

        public override void OnBeginDrag(PointerEventData eventData)
        {
            // IsDragging is set even without a ScrollRect, so clicks and presses stay suppressed
            // until OnEndDrag.
            IsDragging = true;
            if (ScrollRect == null)
                return;
            ScrollRect.OnBeginDrag(eventData);
        }

        public override void OnDrag(PointerEventData eventData)
        {
            IsDragging = true;
            if (ScrollRect == null)
                return;
            ScrollRect.OnDrag(eventData);
        }

        public override void OnEndDrag(PointerEventData eventData)
        {
            IsDragging = false;
            if (ScrollRect == null)
                return;
            ScrollRect.OnEndDrag(eventData);
        }
    }
}
