/*
 * Lets this GameObject be dragged with the mouse while EnableDrag is true, using the camera taken
 * from CameraHelper in Start. On a primary-button press, a ray from the cursor picks the hit
 * collider. If its name equals this GameObject's name, the drag starts and StartPressCallBack
 * fires. While dragging, each frame moves the picked object to the cursor at its original screen
 * depth plus the grab offset and fires PressCallBack. Releasing the button ends the drag and fires
 * EndPressCallBack.
 */
using UnityEngine;
using UnityEngine.UI;
using UniRx;

namespace FensaBex.Common
{
    /// <summary>
    /// 可拖拽物体
    /// </summary>
    public class DragObject : MonoBehaviour {

        private Camera cam;
        private GameObject obj;
        public string dragName;//可拖拽物体的名字
        private Vector3 screenSpace;
        private Vector3 offset;

        public Delegates.NotifierString StartPressCallBack; //开始按压
        public Delegates.NotifierString PressCallBack; //按压中
        public Delegates.NotifierString EndPressCallBack; //结束按压
        private bool isDrage = false;

        private bool enableDrag = false;
        public bool EnableDrag
        {
            get
            {
                return enableDrag;
            }
            set
            {
                enableDrag = value;
            }
        }

        void Start()
        {
            cam = CameraHelper.Instance.ArCamera;
        }

        void Update()
        {
            if (!enableDrag)
            {
                return;
            }

            Ray ray = cam.ScreenPointToRay(UnityEngine.Input.mousePosition);

            //拖拽
            RaycastHit hit;
            // The move runs before the press check, so an object grabbed this frame first moves on
            // the next frame.
            if (isDrage)
            {
                // Reuses the screen depth recorded at the press, so the object moves in a plane
                // parallel to the screen.
                Vector3 curScreenSpace = new Vector3(UnityEngine.Input.mousePosition.x, UnityEngine.Input.mousePosition.y, screenSpace.z);
                Vector3 curPosition = cam.ScreenToWorldPoint(curScreenSpace) + offset;
                if (dragName != null)
                {
                    obj.transform.position = curPosition;
                    if (PressCallBack != null)
                    {
                        PressCallBack(dragName);
                    }
                } 
            }

            //控制拖拽
            if (Input.GetMouseButtonDown(0))
            {
                if (Physics.Raycast(ray, out hit))
                {
                    obj = hit.collider.gameObject;
                    screenSpace = cam.WorldToScreenPoint(obj.transform.position);
                    // Offset from the cursor's world point to the object's position, so the pivot
                    // does not jump to the cursor. Example: pivot (2,0,5) and cursor point
                    // (1.5,0,5) give an offset of (0.5,0,0).
                    offset = obj.transform.position - cam.ScreenToWorldPoint(new Vector3(UnityEngine.Input.mousePosition.x, UnityEngine.Input.mousePosition.y, screenSpace.z));
                    dragName = obj.name;
                    // A hit on an object with any other name clears dragName and leaves isDrage
                    // unchanged.
                    if (dragName != gameObject.name)
                    {
                        dragName = null;
                    }
                    else
                    {
                        isDrage = true;
                        if (StartPressCallBack != null)
                        {
                            StartPressCallBack(dragName);
                        }
                    }
                }
                else
                {
                    dragName = null;
                }
            }
            // Release fires EndPressCallBack even when no drag started, and dragName can then be
            // null.
            if (Input.GetMouseButtonUp(0))
            {
                isDrage = false;
                if (EndPressCallBack != null)
                {
                    EndPressCallBack(dragName);
                }
            }
        }
    }
}
