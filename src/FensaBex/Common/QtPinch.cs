/*
 * Turns EasyTouch pinch gestures into onScaleChange calls, but only when both touching fingers are
 * over UI elements inside this object's hierarchy. The handlers are added to EasyTouch's static
 * events in Awake and removed in OnDestroy, so they stop firing once the object is destroyed. The
 * end of a pinch and the end of a twist both raise OnTwistEnd.
 */
using System;
using HedgehogTeam.EasyTouch;
using UnityEngine;

namespace FensaBex.Common
{
    public class QtPinch : MonoBehaviour {

        public delegate void OnScaleChange(Gesture gesture);
        public OnScaleChange onScaleChange;

        public Action OnPinchEnd;

        public Action OnTwistEnd;

        public void Awake() {
            EasyTouch.On_Pinch += On_Pinch;
            EasyTouch.On_PinchEnd += On_PinchEnd;
            EasyTouch.On_TwistEnd += On_TwistEnd;
        }

        public void OnDestroy() {
            EasyTouch.On_Pinch -= On_Pinch;
            EasyTouch.On_PinchEnd -= On_PinchEnd;
            EasyTouch.On_TwistEnd -= On_TwistEnd;
        }

        private void On_Pinch(Gesture gesture) {
            Finger finger0 = EasyTouch.instance.GetFinger(0);
            Finger finger1 = EasyTouch.instance.GetFinger(1);
            if (finger0 == null || finger1 == null) { return; }

            GameObject ui0 = EasyTouch.instance.GetFirstUIElement(finger0.position);
            GameObject ui1 = EasyTouch.instance.GetFirstUIElement(finger1.position);
            if (ui0 == null || ui1 == null) { return; }

            // IsChildOf is also true for this transform itself, so touching the object directly
            // counts.
            if (ui0.transform.IsChildOf(transform) && ui1.transform.IsChildOf(transform) && onScaleChange != null) {
                onScaleChange(gesture);
            }
        }

        private void On_PinchEnd(Gesture gesture) {
            OnTwistEnd?.Invoke();
        }

        private void On_TwistEnd(Gesture gesture) {
            OnTwistEnd?.Invoke();
        }
    }
}
