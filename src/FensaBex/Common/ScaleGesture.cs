/*
 * Pinch-zooms this transform while Unable is true. The first two touches are compared with their
 * positions from the previous frame, and the change in their distance adjusts a uniform scale kept
 * between _minSize and _maxSize.
 */
using UnityEngine;

namespace FensaBex.Common
{
    public class ScaleGesture : MonoBehaviour
    {
        [HideInInspector]public bool Unable;
        [SerializeField] private float _minSize=0.5f;//最小缩小尺寸
        [SerializeField] private float _maxSize=5f;//最大放大尺寸

        private Touch _oldTouch1;  //上次触摸点1(手指1)
        private Touch _oldTouch2;  //上次触摸点2(手指2)
        

        void Update()
        {
            if (Input.touchCount < 2||!Unable) { return; } //当有两个手指触摸时执行

            Touch newTouch1 = Input.GetTouch(0);
            Touch newTouch2 = Input.GetTouch(1);

            //第2点刚开始接触屏幕, 只记录，不做处理
            if (newTouch2.phase == TouchPhase.Began)
            {
                _oldTouch2 = newTouch2;
                _oldTouch1 = newTouch1;
                return;
            }

      
            float oldDistance = Vector2.Distance(_oldTouch1.position, _oldTouch2.position);//计算老的两点距离
            float newDistance = Vector2.Distance(newTouch1.position, newTouch2.position);//计算新的两点距离
            
            // Every 100 pixels of change is one unit of scale, so fingers moving 50 pixels further
            // apart add 0.5.
            float offset = (newDistance - oldDistance)/100;//两个距离之差，为正表示放大手势， 为负表示缩小手势

     
            // Only the x scale is read, and all three axes are set to the result.
            float scale = transform.localScale.x + offset;
            scale = Mathf.Clamp(scale, _minSize, _maxSize);
            transform.localScale = scale*Vector3.one;                    

     
            //记住最新的触摸点，下次使用
            _oldTouch1 = newTouch1;
            _oldTouch2 = newTouch2;
        }

        public void ResetScale()
        {
            transform.localScale=Vector3.one;
        }
    }
}
