/*
 * Zooms a map content transform by pinch and double tap, keeping one zoom factor in _curScale,
 * clamped to MinScale..MaxScale, and reporting each new value through onMapScaleChange. Awake
 * finds or adds a QtPinch on the map parent and hooks its scale event plus click and press
 * listeners. Each zoom step rescales the content's anchoredPosition by the new/old factor ratio.
 * Zoom steps above 0.1 are animated in 0.1 steps by a coroutine. While zooming, the ScrollRect is
 * disabled with unrestricted movement, and Update hands scrolling back with elastic movement once
 * no finger is down.
 */
using System.Collections;
using HedgehogTeam.EasyTouch;
using FensaBex.Common;
using TaldeTec;
using uFrame.Kernel;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace FensaBex.TaldeTec.View
{
    public class MapPointScale : MonoBehaviour
    {
        [HideInInspector]
        public float MaxScale = 10.0f;

        [HideInInspector]
        public float MinScale = 1.0f;

        [HideInInspector]
        public float Rate = 0.1f;

        [SerializeField]
        public ScrollRect MScrollRect;

        [SerializeField]
        private Transform _mMapParent;

        /// <summary>
        /// Zoom factor shared by the pinch, double-tap and coroutine paths; ResetData writes 1
        /// directly without clamping or notifying onMapScaleChange.
        /// </summary>
        private float _curScale = 1.0f;

        public bool SlerpDirection = true;

        //能否被控制
        private bool isControll = true;
        /// <summary>
        /// When false, the click, press and pinch handlers return at once, so zooming, double-tap
        /// detection and the hide event all stop.
        /// </summary>
        public bool IsControll
        {
            get { return isControll; }
            set { isControll = value; }
        }

        public void SetPos(Vector2 pos)
        {
            _mMapParent.rectTransform().anchoredPosition = pos;
        }

        public void SetScale(float size)
        {
            // Writes localScale directly; _curScale is not updated and no listener is told, so
            // callers must keep them in step.
            _mMapParent.localScale = Vector2.one * size;
        }

        public float CurScale
        {
            get { return _curScale; }
            // Values at or below MinScale become MinScale and values at or above MaxScale become
            // MaxScale; with the defaults, 12 becomes 10 and 0.5 becomes 1. No listener is
            // notified.
            set
            {
                _curScale = value;
                if (_curScale <= MinScale)
                {
                    _curScale = MinScale;
                }
                else if (_curScale >= MaxScale)
                {
                    _curScale = MaxScale;
                }
            }
        }

        private QtPinch _qtPinch;
        private RectTransform _mRectTransform;

        /// <summary>
        /// _touchTime1 holds the last click time, _touchDownTime1 the current press and
        /// _touchDownTime2 the previous press, all in real seconds since startup;
        /// ContentClickDownBack compares them to detect a double tap.
        /// </summary>
        private double _touchTime1;
        private double _touchDownTime1,_touchDownTime2;

        public delegate void OnDoubleClickMap();

        public OnDoubleClickMap onDoubleClickMap;

        public delegate void OnMapScaleChange(float scale);

        public OnMapScaleChange onMapScaleChange;

        public delegate void OnMapScaleDown(float scale, bool direction);

        public OnMapScaleDown onMapScaleDown;

        private void Awake()
        {
            // Reuses the QtPinch already on the map parent or adds one, so the onScaleChange
            // subscription below always has a target.
            _qtPinch = _mMapParent.GetComponent<QtPinch>();
            if (_qtPinch == null)
            {
                _qtPinch = _mMapParent.gameObject.AddComponent<QtPinch>();
            }
            _mRectTransform = _mMapParent.GetComponent<RectTransform>();
            _qtPinch.onScaleChange += OnScaleChange;
            EventTriggerListener.Get(_mMapParent).OnClick += ContentClickBack;
            EventTriggerListener.Get(_mMapParent).OnClickDown += ContentClickDownBack;
        }

        public void Update()
        {
            // With no finger on screen, scrolling is returned to the ScrollRect;
            // SetScrollRectState makes the repeated per-frame call cheap.
            if (EasyTouch.GetTouchCount() == 0)
            {
                SetScrollRectState(true);
            }
        }

        public void ResetData()
        {
            _curScale = 1.0f;
        }

        public void FixedUpdate()
        {
            if (IsControll == false)
            {
                return;
            }
        }
        
        public void OnDestroy()
        {
            EventTriggerListener.Get(_mMapParent).OnClick -= ContentClickBack;
            _qtPinch.onScaleChange -= OnScaleChange;
        }

        private void ContentClickBack(GameObject obj)
        {
            if (!IsControll)
            {
                return;
            }
            _touchTime1 = Time.realtimeSinceStartup;
        }

        private void ContentClickDownBack(GameObject obj)
        {
            //却换成按下事件
            if (!IsControll)
            {
                return;
            }

            _touchDownTime1 = Time.realtimeSinceStartup;
            // A double tap needs a press within 0.4 s of the previous press, with a click recorded
            // between them. For example, press at 10.0, click at 10.1 and press at 10.3 passes;
            // two presses with no click in between do not.
            if (_touchDownTime1 - _touchDownTime2 < 0.4f && _touchTime1 < _touchDownTime1 && _touchTime1 > _touchDownTime2)
            {
                if (onDoubleClickMap != null)
                {
                    SetScrollRectState(false);
                    var lastX = _curScale;
                    // The *= inside the call doubles the field before ChangeScale reads it while
                    // lastX keeps the old value. From 1 the target is 2, and ChangeScale clamps
                    // that to MaxScale.
                    ChangeScale(lastX, _curScale *= 2);
                    onDoubleClickMap();
                    // Zeroing the press time means the next press is compared against 0 through
                    // _touchDownTime2, so a third quick tap does not count as another double tap.
                    _touchDownTime1 = 0;
                }
            }

            _touchDownTime2 = _touchDownTime1;

            // The hide event is published on every accepted press, double tap or not.
            uFrameKernel.EventAggregator.Publish(new PublicPlaceHideEvent());
        }

        public void OnScaleChange(Gesture gesture)
        {
            if (!IsControll)
                return;
            if (_curScale < MinScale || _curScale > MaxScale)
                return;
            MapGroundScale(gesture);
        }

        private void MapGroundScale(Gesture gesture)
        {
            SetScrollRectState(false);
            // The raw pinch delta is scaled by frame time and 0.4, and each frame's step is capped
            // at 2.5 either way. For example, a delta of 100 at 0.02 s gives 0.8.
            var deltaPinch = gesture.deltaPinch * Time.deltaTime * 0.4f;
            if (deltaPinch >= 0f)
            {
                deltaPinch = Mathf.Clamp(deltaPinch, 0f, 2.5f);
            }
            else
            {
                deltaPinch = Mathf.Clamp(deltaPinch, -2.5f, 0f);
            }
            var lastX = _curScale;
            // The += stores the unclamped sum first, and the Clamp result then overwrites it.
            _curScale = Mathf.Clamp(_curScale += deltaPinch, MinScale, MaxScale);
            
            if (Mathf.Abs(lastX - _curScale) > 0.000001f)
            {
                // Multiplying anchoredPosition by the ratio keeps the content's offset
                // proportional to the zoom. For example, at (100, 50), going from 2 to 3 gives
                // (150, 75). The guard skips this when a limit left the scale unchanged.
                _mRectTransform.anchoredPosition = _mRectTransform.anchoredPosition / lastX * _curScale;
            }

            if (onMapScaleChange != null)
                onMapScaleChange(_curScale);
        }

        //滑动马上跳出
        private void ChangeScale(float lastX, float curScale)
        {
            // Changes of at most 0.1 are applied immediately. Larger ones, such as a double tap
            // from 1 to 2, are handed to the stepping coroutine.
            _curScale = Mathf.Clamp(curScale, MinScale, MaxScale);
            if (Mathf.Abs(lastX - _curScale) <= 0.1f)
            {
                if (Mathf.Abs(lastX - _curScale) > 0.000001f)
                {
                    _mRectTransform.anchoredPosition = _mRectTransform.anchoredPosition / lastX * _curScale;
                }
                if (onMapScaleChange != null)
                    onMapScaleChange(_curScale);
            }
            else
            {
                SlerpScale(lastX, _curScale);
            }
        }

        //滑动渐变
        public void SlerpScale(float lastX, float _curScale)
        {
            StartCoroutine(slerpScale(lastX, _curScale));
        }

        /// <summary>
        /// Steps tempScale by 0.1 toward targetX, rescaling anchoredPosition and reporting each
        /// step. It waits 0.3/speed real seconds between steps, where speed is the distance divided
        /// by 0.1, so the whole move takes about 0.3 s. For example, 1 to 2 gives speed 10 and
        /// waits of 0.03 s.
        /// </summary>
        private IEnumerator slerpScale(float lastX, float targetX)
        {
            float interval = 0.1f;
            var speed = Mathf.Abs(lastX - targetX) / interval;
            var tempScale = lastX;
            while (Mathf.Abs(lastX - targetX) > interval)
            {
                if (lastX - targetX> 0)
                {
                    tempScale -= interval;
                }
                else if (lastX - targetX < 0)
                {
                    tempScale += interval;
                }
                _mRectTransform.anchoredPosition = _mRectTransform.anchoredPosition / lastX * tempScale;
                lastX = tempScale;
                if (onMapScaleChange != null)
                    onMapScaleChange(tempScale);
                yield return new WaitForSecondsRealtime(0.3f / speed);
            }
            // The loop stops once within 0.1 of the target; the exact target is reported only if
            // the last step landed within 0.02 of it.
            if (Mathf.Abs(lastX - targetX) < 0.02f)
            {
                if (onMapScaleChange != null)
                    onMapScaleChange(targetX);
            }
            yield return null;
        }

        /// <summary>
        /// A call acts only when movementType differs from the requested mode, so repeated calls in
        /// the same direction do nothing. Disabling the ScrollRect also makes it unrestricted, so
        /// it cannot spring the content back while zooming.
        /// </summary>
        private void SetScrollRectState(bool enable)
        {
            if (enable)
            {
                if (MScrollRect != null && MScrollRect.movementType != ScrollRect.MovementType.Elastic)
                {
                    MScrollRect.enabled = true;
                    MScrollRect.movementType = ScrollRect.MovementType.Elastic;
                }
            }
            else
            {
                if (MScrollRect != null && MScrollRect.movementType != ScrollRect.MovementType.Unrestricted)
                {
                    MScrollRect.enabled = false;
                    MScrollRect.movementType = ScrollRect.MovementType.Unrestricted;
                }
            }
        }
    }
}
