/*
 * Forwards drag movement on an element to a Slider among its parents and offers click, press and
 * drag-phase callbacks; clicks and presses are ignored while a drag is in progress. Get attaches
 * or reuses the component and fills slider from parents, including inactive ones. FindSliderView,
 * run at Start and on later enables, takes the nearest active parent Slider when there is one.
 * Only OnDrag forwards to the slider; begin and end drag just toggle IsDragging and invoke their
 * callbacks.
 */
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace FensaBex.Common
{
    public class DragSliderEventListener : EventTrigger
    {
        [HideInInspector] [SerializeField] private Slider slider;

        public event Action<GameObject> OnClick;
        public event Action<GameObject> OnClickDown;

        public System.Action<PointerEventData> OnDragCallback;

        public System.Action<PointerEventData> OnBeginDragCallback;

        public System.Action<PointerEventData> OnEndDragCallback;

        /// <summary>
        /// Set on begin drag and on every drag event, and cleared on end drag; OnPointerClick and
        /// OnPointerDown return early while it is true.
        /// </summary>
        private bool IsDragging = false;

        void OnEnable()
        {
            mTrans = transform;
            // On the first enable mStarted is still false, so the search waits for Start.
            // Afterwards it repeats when the last search found no parent Slider or slider is still
            // null.
            if (mStarted && (mAutoFind || slider == null))
            {
                FindSliderView();
            }
        }

        void Start()
        {
            mStarted = true;
            FindSliderView();
        }

        public new static DragSliderEventListener Get(Transform transform)
        {
            var listener = transform.GetComponent<DragSliderEventListener>();

            if (listener == null)
            {
                listener = transform.gameObject.AddComponent<DragSliderEventListener>();
            }

            if (listener.slider == null)
            {
                listener.slider = transform.gameObject.GetComponentsInParent<Slider>(true).FirstOrDefault();
            }

            return listener;
        }

        public static DragSliderEventListener Get(GameObject go)
        {
            return Get(go.transform);
        }

        private Transform mTrans;
        private bool mAutoFind = false;
        private bool mStarted = false;

        private void FindSliderView()
        {
            var view = mTrans.GetComponentInParent<Slider>();

            // When no parent Slider is found, slider keeps its old value, such as one assigned by
            // Get, and mAutoFind stays true so the next enable searches again.
            if (view == null)
            {
                mAutoFind = true;
            }
            else
            {
                slider = view;
                mAutoFind = false;
            }
        }

        public override void OnPointerClick(PointerEventData eventData)
        {
            base.OnPointerClick(eventData);
            if (IsDragging)
            {
                return;
            }

            if (OnClick != null)
            {
                OnClick(gameObject);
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

        public override void OnDrag(PointerEventData eventData)
        {
            IsDragging = true;
            if (slider == null)
            {
                return;
            }

            slider.OnDrag(eventData);
            if (OnDragCallback != null)
            {
                OnDragCallback(eventData);
            }
        }

        public override void OnBeginDrag(PointerEventData eventData)
        {
            IsDragging = true;

            if (OnBeginDragCallback != null)
            {
                OnBeginDragCallback(eventData);
            }
        }

        public override void OnEndDrag(PointerEventData eventData)
        {
            IsDragging = false;
            if (OnEndDragCallback != null)
            {
                OnEndDragCallback(eventData);
            }
        }
    }
}
