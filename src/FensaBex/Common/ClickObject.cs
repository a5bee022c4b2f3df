/*
 * Raises ClickDownCallBack when the primary mouse button goes down over a collider whose
 * GameObject name equals dragName. Each frame it casts a ray through the cursor from the camera
 * fetched in Start.
 */
using UnityEngine;
using UnityEngine.UI;
using UniRx;

namespace FensaBex.Common
{
    /// <summary>
    /// 可点击物体
    /// </summary>
    public class ClickObject : MonoBehaviour {

        private Camera cam;
        private GameObject obj;
        public string dragName;//可点击物体的名字

        public Delegates.NotifierString ClickDownCallBack; //按钮按下

        void Start()
        {
            cam = CameraHelper.Instance.LoginEffectCamera;
        }


        void Update()
        {
            //控制点击
            if (Input.GetMouseButtonDown(0))
            {
                RaycastHit hit;
                Ray ray = cam.ScreenPointToRay(UnityEngine.Input.mousePosition);
                if (Physics.Raycast(ray, out hit))
                {
                    obj = hit.collider.gameObject;
                    // Only the hit object's name is compared, so any collider whose object has
                    // that name triggers the callback, not only this GameObject.
                    if (dragName == obj.name && ClickDownCallBack!=null)
                    {
                        ClickDownCallBack(dragName);
                    }
                }
            }
        }
    }
}
