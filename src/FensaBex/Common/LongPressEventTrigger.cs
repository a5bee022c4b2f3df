/*
 * Reports a press held for DurationThreshold seconds. Pointer down starts the timer and Update
 * polls it each frame, while release or leaving the element cancels it. OnPressChange receives
 * true on press and false when the press ends or turns into a long press.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using System;

namespace FensaBex.Common
{
    public class LongPressEventTrigger : UIBehaviour, IPointerDownHandler, IPointerUpHandler, IPointerExitHandler
    {
        public float DurationThreshold = 2f;

        public Action OnLongPress;
        public Action<bool> OnPressChange;

        private bool _isPointerDown;
        private bool _longPressTriggered;
        private float _timePressStarted;

        private void Update()
        {
            if (_isPointerDown && !_longPressTriggered)
            {
                // Time.time is scaled, so with timeScale at 0 the hold never completes.
                // _longPressTriggered makes this fire once per press, and OnLongPress must be set
                // because it is called without a null check.
                if (Time.time - _timePressStarted > this.DurationThreshold)
                {
                    _longPressTriggered = true;
                    OnPressChange?.Invoke(false);
                    OnLongPress();

                }
            }
        }


        public void OnPointerDown(PointerEventData eventData)
        {
            _timePressStarted = Time.time;
            _isPointerDown = true;
            _longPressTriggered = false;
            OnPressChange?.Invoke(_isPointerDown);
        }

        public void OnPointerUp(PointerEventData eventData)
        {
            _isPointerDown = false;
            OnPressChange?.Invoke(_isPointerDown);
        }

        public void OnPointerExit(PointerEventData eventData)
        {
			_isPointerDown = false;
			OnPressChange?.Invoke(_isPointerDown);
        }
	
    }

}
