/*
 * Sorts short taps by screen position against two lists of RectTransforms and reports the result
 * through OnHitTarget. When the mouse is released within 0.4 seconds of the press, a tap inside
 * any OutTargets rect reports false and stops; otherwise targets are tested in order. Hit tests
 * use RectTransformUtility with the UI camera, unless the canvas named Canvas, found in Awake,
 * renders as Screen Space Overlay. In that case GetSpaceRect builds the screen rect directly. The
 * Add and Remove methods keep each list free of duplicates.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;

namespace FensaBex.Common
{
    /// <summary>
    /// 点击目标检测器
    /// </summary>
    public class ETCheckClickTarget : MonoBehaviour
    {
        public List<RectTransform> targets = new List<RectTransform>();
        public List<RectTransform> OutTargets = new List<RectTransform>();
        public Delegates.NotifierBool OnHitTarget;

        private Ray _customRay;
        private RaycastHit _objHit;
        private Canvas canvas;

        private double _touchTimeDown;
        private double _touchTimeUp;

        void Awake()
        {
            Init();
        }

        public void Init()
        {
            canvas = GameObject.Find("Canvas").GetComponent<Canvas>();
        }

        public void Reset()
        { }

        // 拿到在canvas下的真实坐标
        public Rect GetSpaceRect(RectTransform rect)
        {
            // Scales the local rect, whose origin is relative to the pivot, by lossyScale and
            // offsets it by the world position, which for an overlay canvas is in screen pixels.
            // For example, rect (-50,-25,100,50) with scale 1 and position (200,300) gives
            // (150,275,100,50). Rotation is not taken into account.
            Rect r = rect.rect;
            Vector3 pos = rect.position;
            r.x = r.x * rect.lossyScale.x + pos.x;
            r.y = r.y * rect.lossyScale.y + pos.y;
            r.width = r.width * rect.lossyScale.x;
            r.height = r.height * rect.lossyScale.y;
            return r;
        }


        public bool RectContainsScreenPoint(Vector3 point, RectTransform rect)
        {
            if (canvas.renderMode != RenderMode.ScreenSpaceOverlay)
            {
                return RectTransformUtility.RectangleContainsScreenPoint(rect, point, CameraHelper.Instance.UiCamera);
            }
            else
            {
                return GetSpaceRect(rect).Contains(point);
            }
        }

        void Update()
        {
            if (Input.GetMouseButtonDown(0))
            {
                _touchTimeDown = Time.realtimeSinceStartup;
            }
            if (Input.GetMouseButtonUp(0))
            {
                var vector = Input.mousePosition;
                _touchTimeUp = Time.realtimeSinceStartup;
                // A press held longer than 0.4 seconds of real time does not count as a tap and
                // reports nothing.
                if (_touchTimeUp - _touchTimeDown > 0.4f)
                {
                    return;
                }

                bool IsAdd = false;
                for (int i = 0; i < OutTargets.Count; i++)
                {
                    if (RectContainsScreenPoint(vector, OutTargets[i]))
                    {
                        if (OnHitTarget != null)
                        {
                            OnHitTarget(false);
                        }
                        IsAdd = true;
                        break;
                    }
                }
                if (IsAdd)
                {
                    return;
                }
                // Each target checked before the hit reports false. With targets A and B and a tap
                // inside B, listeners get false and then true; with no targets, nothing is
                // reported.
                for (int i = 0; i < targets.Count; i++)
                {
                    if (RectContainsScreenPoint(vector, targets[i]))
                    {
                        if (OnHitTarget != null)
                        {
                            OnHitTarget(true);
                        }
                        break;
                    }
                    else
                    {
                        if (OnHitTarget != null)
                        {
                            OnHitTarget(false);
                        }
                    }
                }
            }
        }

        public void AddOutTarget(RectTransform obj)
        {
            if (!OutTargets.Contains(obj))
            {
                OutTargets.Add(obj);
            }
        }

        public void RemoveOutTarget(RectTransform obj)
        {
            if (OutTargets.Contains(obj))
            {
                OutTargets.Remove(obj);
            }
        }

        public void AddTarget(RectTransform obj)
        {

            if (!targets.Contains(obj))
            {
                targets.Add(obj);
            }
        }

        public void RemoveTarget(RectTransform obj)
        {
            if (targets.Contains(obj))
            {
                targets.Remove(obj);
            }
        }
    }
}
