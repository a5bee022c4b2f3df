/*
 * Passes drag events from a child element on to an enclosing ScrollRect, so dragging over items
 * still scrolls the view, and runs per-phase callbacks after forwarding. The target is kept in the
 * inherited ScrollRect field. Get fills it from parents, OnEnable moves a serialized
 * draggablePanel value into it, and FindScrollView, run at Start and on later enables, keeps it
 * following the nearest parent unless it was set to some other ScrollRect.
 */
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace FensaBex.Common
{
    public class DragScrollEventListener : EventTriggerListener
    {
        [HideInInspector] [SerializeField] private ScrollRect draggablePanel;

        public System.Action<PointerEventData> OnDragCallback;

        public System.Action<PointerEventData> OnBeginDragCallback;

        public System.Action<PointerEventData> OnEndDragCallback;


        void OnEnable()
        {
            mTrans = transform;
            if (ScrollRect == null && draggablePanel != null)
            {
                ScrollRect = draggablePanel;
                draggablePanel = null;
            }

            // The first enable comes before Start while mStarted is still false, so the search
            // waits for Start. Later enables search again when the rect was auto-found or was
            // never cached.
            if (mStarted && (mAutoFind || mScroll == null))
            {
                FindScrollView();
            }
        }

        void Start()
        {
            mStarted = true;
            FindScrollView();
        }

        public static new DragScrollEventListener Get(Transform transform)
        {
            var listener = transform.GetComponent<DragScrollEventListener>();

            if (listener == null)
            {
                listener = transform.gameObject.AddComponent<DragScrollEventListener>();
            }

            if (listener.ScrollRect == null)
            {
                listener.ScrollRect = transform.gameObject.GetComponentsInParent<ScrollRect>(true).FirstOrDefault();
            }

            return listener;
        }

        public new static DragScrollEventListener Get(GameObject go)
        {
            return Get(go.transform);
        }

        private Transform mTrans;
        private ScrollRect mScroll;
        private bool mAutoFind = false;
        private bool mStarted = false;

        private void FindScrollView()
        {
            var view = mTrans.GetComponentInParent<ScrollRect>();

            // Replaces the rect when none is set, or when an auto-found one no longer matches the
            // nearest parent. A rect that matches is marked auto-found, while one set to a
            // different ScrollRect is left as it is and stays manual.
            if (ScrollRect == null || (mAutoFind && ScrollRect != view))
            {
                ScrollRect = view;
                mAutoFind = true;
            }
            else if (ScrollRect == view)
            {
                mAutoFind = true;
            }

            mScroll = ScrollRect;
        }

        /// <summary>
        /// The base override is not called, so the inherited IsDragging flag is not set here; the
        /// callback runs only when a ScrollRect exists.
        /// </summary>
        public override void OnDrag(PointerEventData eventData)
        {
            if (ScrollRect == null)
                return;
            ScrollRect.OnDrag(eventData);
            if (OnDragCallback != null)
            {
                OnDragCallback(eventData);
            }
        }

        public override void OnBeginDrag(PointerEventData eventData)
        {
            if (ScrollRect == null)
                return;
            ScrollRect.OnBeginDrag(eventData);
            if (OnBeginDragCallback != null)
            {
                OnBeginDragCallback(eventData);
            }
        }

        public override void OnEndDrag(PointerEventData eventData)
        {
            if (ScrollRect == null)
                return;
            ScrollRect.OnEndDrag(eventData);
            if (OnEndDragCallback != null)
            {
                OnEndDragCallback(eventData);
            }
        }
    }
}
