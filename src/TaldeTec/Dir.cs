/*
 * Turns this object so an arrow points toward a target that is off screen. Update latches the
 * target into _pos once the target is active. Each frame it then projects that position with
 * either the AR camera or CarCamera, chosen by IsFrontCamera. The arrow shows only while the
 * projected point lies outside a fixed box around the screen centre. Nothing runs until a target
 * is set and IsPlay is true.
 */
using FensaBex.Common;
using UnityEngine;

namespace TaldeTec
{
    public class Dir : MonoBehaviour
    {
        public GameObject DirImage;
        /// <summary>
        /// Update returns at once while this is true.
        /// </summary>
        private bool _isHide = true;
        public RectTransform Rect;
        private Transform _target;
        private Transform _pos;

        [HideInInspector] public bool IsFrontCamera;
        [HideInInspector] public Camera CarCamera;

        private bool _isPlay;
        
        [HideInInspector]
        public bool IsPlay
        {
            private get { return _isPlay; }
            // Setting false clears the latched position and hides the arrow, so the next play
            // latches the target again from scratch.
            set
            {
                _isPlay = value;
                if (!_isPlay)
                {
                    _pos = null;
                    DirImage.SetActive(false);
                }
            }
        }

        public void SetTarget(Transform target)
        {
            _target = target;
        }

        private void Update()
        {
            if (_isHide)
            {
                return;
            }

            if (_target == null)
            {
                return;
            }

            if (!IsPlay)
            {
                return;
            }

            if (IsFrontCamera)
            {
                // _pos takes the target only while the target is active, and once set it stays
                // until IsPlay is set to false.
                if (_pos == null)
                {
                    if (_target.gameObject.activeSelf)
                    {
                        _pos = _target;
                    }
                }
                DirVideo2();
            }
            else
            {
                if (_pos == null)
                {
                    if (_target.gameObject.activeSelf)
                    {
                        _pos = _target;
                    }
                }
                DirVideo();
            }
        }

        void DirVideo()
        {
            if (_pos == null || !_pos.gameObject.activeSelf)
            {
                return;
            }

            Vector3 ps = CameraHelper.Instance.ArCamera.WorldToScreenPoint(_pos.position);
            // Offset in pixels from the screen centre; the box test below compares its absolute x
            // with 610 and its absolute y with 1050.
            var psCv = new Vector2(ps.x - Screen.width / 2f, ps.y - Screen.height / 2f);

            if (Mathf.Abs(psCv.x) <= 610 && Mathf.Abs(psCv.y) <= 1050)
            {
                if (DirImage.activeSelf)
                {
                    DirImage.SetActive(false);
                }
            }
            else
            {
                // Example: on a 1080x1920 screen, a point at (1540, 960) gives an offset of (1000,
                // 0). That lies outside the box, so angle is 0 and the z rotation becomes -180. A
                // negative z means the point is behind the camera, and its angle is turned by a
                // further 180 degrees.
                var angle = Mathf.Atan2(psCv.y, psCv.x) * Mathf.Rad2Deg;
                if (ps.z < 0)
                {
                    angle -= 180;
                }

                var vct = gameObject.transform.localEulerAngles;
                vct.z = angle - 180;
                gameObject.transform.localEulerAngles = vct;
                DirImage.SetActive(true);
            }
        }

        void DirVideo2()
        {
            if (_pos == null || !_pos.gameObject.activeSelf || CarCamera == null)
            {
                return;
            }

            // Same steps as DirVideo, but projected with CarCamera, which must be set or the
            // method returns early.
            Vector3 ps = CarCamera.WorldToScreenPoint(_pos.position);
            var psCv = new Vector2(ps.x - Screen.width / 2f, ps.y - Screen.height / 2f);

            if (Mathf.Abs(psCv.x) <= 610 && Mathf.Abs(psCv.y) <= 1050)
            {
                if (DirImage.activeSelf)
                {
                    DirImage.SetActive(false);
                }
            }
            else
            {

                var angle = Mathf.Atan2(psCv.y, psCv.x) * Mathf.Rad2Deg;
                if (ps.z < 0)
                {
                    angle -= 180;
                }

                var vct = gameObject.transform.localEulerAngles;
                vct.z = angle - 180;
                gameObject.transform.localEulerAngles = vct;
                DirImage.SetActive(true);
            }
        }

        void DirFrontCamera()
        {
            if (_pos == null || !_pos.gameObject.activeSelf || CarCamera == null)
            {
                return;
            }

            if ((Mathf.Abs(_pos.localPosition.x) <= 10) && (Mathf.Abs(_pos.localPosition.y) <= 18))
            {
                if (DirImage.activeSelf)
                {
                    DirImage.SetActive(false);
                }
            }
            else
            {
                var angle = Mathf.Atan2(_pos.localPosition.y, _pos.localPosition.x) * Mathf.Rad2Deg;

                angle -= 180;

                var vct = gameObject.transform.localEulerAngles;
                vct.z = angle;
                gameObject.transform.localEulerAngles = vct;
                DirImage.SetActive(true);
            }
        }
    }
}
