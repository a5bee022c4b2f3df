/*
 * Turns mouse-button polling into drag start, drag and drag end callbacks for a slider handle. A
 * press counts only when the UI object selected at that moment is _parent, and that object is kept
 * until release, so every held frame raises OnDragHandle.
 */
using System;
using UnityEngine;
using UnityEngine.EventSystems;

namespace FensaBex.Common
{
    public class QtVideoPlayerSilderItem : MonoBehaviour
    {
        public Action OnDragStartHandle;
        public Action OnDragHandle;
        public Action OnDragEndHandle;

        private GameObject _touchGo;
        [SerializeField] private GameObject _parent;
        private void Update()
        {
            if (Input.GetMouseButtonDown(0))
            {
                _touchGo = EventSystem.current.currentSelectedGameObject;
                if (_touchGo!=null&&_touchGo.Equals(_parent))
                {
                    OnDragStartHandle?.Invoke();
                }
            }

            if (Input.GetMouseButton(0))
            {
                if (_touchGo!=null&&_touchGo.Equals(_parent))
                {
                    OnDragHandle?.Invoke();
                }
            }

            if (Input.GetMouseButtonUp(0))
            {
                if (_touchGo!=null&&_touchGo.Equals(_parent))
                {
                    OnDragEndHandle?.Invoke();
                    // The field is cleared only here, so a press that did not begin on _parent
                    // never raises the end callback.
                    _touchGo = null;
                }
            }
        }
    }
}
