/*
 * Lets the user drag an object across the screen with the mouse or primary touch while keeping it
 * at a fixed depth from the camera. A press that hits a collider on Layer starts a drag and stores
 * the offset between the pointer and the object's screen position. While the button is held, the
 * object follows the pointer, clamped to the screen. When not dragging, the object is pulled back
 * inside the screen bounds every frame.
 */
using UnityEngine;

namespace FensaBex.Common
{
    public class MoveGesture : MonoBehaviour
    {
        [HideInInspector] public bool Unable = false;

        [HideInInspector] public Camera MainCamera;

        public System.Action OnObjClickStart;

        private Vector3 _touchObjPosOffset = Vector2.zero;

        private bool _isSelect = false;

        private Vector3 _startPos;

        public void Awake()
        {
            _startPos = transform.position;
        }
        public int Layer { get; set; }

        private void Update()
        {
            // Nothing runs unless Unable is true and MainCamera is set.
            if (!Unable || MainCamera == null)
            {
                return;
            }
            if (Input.GetMouseButton(0))
            {
                Ray ray = MainCamera.ScreenPointToRay(Input.mousePosition);
                RaycastHit hit;
                // 1 << Layer builds a mask for that single layer, so Layer 8 gives 256.
                if (Physics.Raycast(ray.origin, ray.direction, out hit, 2.147483647E+09f, 1 << Layer))
                {
                    if (hit.collider == null)
                    {
                        return;
                    }
                    if (!this._isSelect)
                    {
                        _isSelect = true;
                        Vector3 vector = MainCamera.WorldToScreenPoint(hit.transform.position);
                        // Keeping this offset stops the object from jumping so that its center
                        // sits under the pointer.
                        _touchObjPosOffset = vector - Input.mousePosition;
                        OnObjClickStart?.Invoke();
                    }

                }
                if (_isSelect)
                {
                    Vector3 pos_ = Input.mousePosition + _touchObjPosOffset;
                    if (pos_.x < 0)
                    {
                        pos_.x = 0;
                    }
                    if (pos_.x > Screen.width)
                    {
                        pos_.x = Screen.width;
                    }
                    if (pos_.y < 0)
                    {
                        pos_.y = 0;
                    }
                    if (pos_.y > Screen.height)
                    {
                        pos_.y = Screen.height;
                    }
                    // The negated starting z is used as the depth for ScreenToWorldPoint, so the
                    // object stays at one distance from the camera throughout the drag.
                    pos_.z = -_startPos.z;
                    // Copying the camera's rotation keeps the object facing the same way as the
                    // camera.
                    transform.eulerAngles = MainCamera.transform.eulerAngles;
                    transform.position = MainCamera.ScreenToWorldPoint(pos_);
                }
            }
            if (Input.GetMouseButtonUp(0))
            {
                _touchObjPosOffset = Vector2.zero;
                _isSelect = false;
            }

            if (!_isSelect && !Input.GetMouseButton(0))
            {
                UpdateModelPos();
            }
        }

        void UpdateModelPos()
        {
            // The screen position comes from CameraHelper's ArCamera, while the world position is
            // rebuilt from MainCamera.
            Vector3 pos_ = CameraHelper.Instance.ArCamera.WorldToScreenPoint(transform.position);

            if (pos_.x < 0)
            {
                pos_.x = 0;
            }
            else if (pos_.x > Screen.width)
            {
                pos_.x = Screen.width;
            }
            if (pos_.y < 0)
            {
                pos_.y = 0;
            }
            else if (pos_.y > Screen.height)
            {
                pos_.y = Screen.height;
            }
            pos_.z = -_startPos.z;
            transform.eulerAngles = MainCamera.transform.eulerAngles;
            transform.position = MainCamera.ScreenToWorldPoint(pos_);
        }

        public void ResetPos()
        {
            transform.position = _startPos;
        }
    }
}
