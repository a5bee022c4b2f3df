/*
 * Feeds a mask material with the position of a target RectTransform, given as fractions of this
 * object's rect, so it can draw a circle, a rectangle or a full-width band. The reference width
 * and height are static and shared by every instance, so all masks use the size captured by an
 * earlier Awake. All the work happens once in Awake; moving the target later does not update the
 * material.
 */
using UnityEngine;
using UnityEngine.UI;

namespace FensaBex.Common
{
    public class CircleRectCtr : MonoBehaviour
    {
        /// <summary>
        /// These start at 0, so the first Awake always captures a size; later Awakes keep it unless
        /// the stored width is 100 or less.
        /// </summary>
        static float _rectX, _rectY;
        //矩形坐标系最左最右大小上下坐标值仅使用0,1,2,3
        public Vector4 RectPos;
        public bool IsBigCircle = false;
        //遮罩类型
        public MaskType MyType = MaskType.Circle;
        [SerializeField] private Material _material;
        [SerializeField] private RectTransform _maskRect;

        void Awake()
        {
            if (CircleRectCtr._rectX <= 100)
            {
                CircleRectCtr._rectX = transform.GetComponent<RectTransform>().rect.width;
                CircleRectCtr._rectY = transform.GetComponent<RectTransform>().rect.height;
            }
            RectTransform _rectTransform = _maskRect.GetComponent<RectTransform>();
            Vector3 maskOffsetPostion = _rectTransform.anchoredPosition3D;
            // Height over width, for example 1920 / 1080 ≈ 1.78, passed on as _Rate or
            // _ScreenRatio.
            float screenRatio = CircleRectCtr._rectY / CircleRectCtr._rectX;
            GetComponent<Image>().material = _material;
            if (MyType == MaskType.CircleRect)
            {
                //矩形坐标系
                Vector3[] maskCorners = new Vector3[4];
                _maskRect.GetComponent<RectTransform>().GetLocalCorners(maskCorners);
                Vector3[] rectPos = new Vector3[4];
                // Adding anchorMin times the reference size turns the anchored offset into a
                // position measured from the lower-left of the reference rect.
                maskOffsetPostion.x += _rectTransform.anchorMin.x * CircleRectCtr._rectX;
                maskOffsetPostion.y += _rectTransform.anchorMin.y * CircleRectCtr._rectY;
                for (int i = 0; i < maskCorners.Length; i++)
                {
                    maskCorners[i] += maskOffsetPostion;
                    // Corners are divided by the reference size, and a negative fraction gets 1
                    // added: x = -108 on a width of 1080 gives -0.1, which becomes 0.9.
                    rectPos[i].x = (maskCorners[i].x) / CircleRectCtr._rectX;
                    rectPos[i].y = (maskCorners[i].y) / CircleRectCtr._rectY;
                    rectPos[i].x = rectPos[i].x + ((rectPos[i].x) < 0 ? 1 : 0);
                    rectPos[i].y = rectPos[i].y + ((rectPos[i].y) < 0 ? 1 : 0);
                }
                _material.SetFloat("_Rate", screenRatio);
                // GetLocalCorners fills bottom-left, top-left, top-right, bottom-right, so index 0
                // gives left and bottom, index 2 gives right and index 1 gives top.
                _material.SetFloat("_Left", rectPos[0].x);
                _material.SetFloat("_Right", rectPos[2].x);
                _material.SetFloat("_Top", rectPos[1].y);
                _material.SetFloat("_Bottom", rectPos[0].y);
                _material.SetFloat("_CircleRange", 0.01f);
            }
            else if (MyType == MaskType.Circle)
            {
                // The center is a fraction of the reference rect: anchorMin 0.5 with
                // anchoredPosition.x 0 on a 1080-wide rect gives 540 / 1080 = 0.5.
                float x_ = (maskOffsetPostion.x + CircleRectCtr._rectX * _rectTransform.anchorMin.x) / CircleRectCtr._rectX;
                float y_ = (maskOffsetPostion.y + CircleRectCtr._rectY * _rectTransform.anchorMin.y) / CircleRectCtr._rectY;
                if (IsBigCircle)
                {
                    // IsBigCircle only changes _CircleRange, from 0.01 to 0.02.
                    _material.SetFloat("_CircleRange", 0.02f);
                }
                else
                {
                    _material.SetFloat("_CircleRange", 0.01f);
                }
                _material.SetFloat("_ScreenRatio", screenRatio);
                _material.SetFloat("_CenterX", x_);
                _material.SetFloat("_CenterY", y_);
            }
            else
            {
                //矩形坐标系
                Vector3[] maskCorners = new Vector3[4];
                _maskRect.GetComponent<RectTransform>().GetLocalCorners(maskCorners);
                Vector3[] rectPos = new Vector3[4];
                maskOffsetPostion.x += _rectTransform.anchorMin.x * CircleRectCtr._rectX;
                maskOffsetPostion.y += _rectTransform.anchorMin.y * CircleRectCtr._rectY;
                for (int i = 0; i < maskCorners.Length; i++)
                {
                    maskCorners[i] += maskOffsetPostion;
                    rectPos[i].x = (maskCorners[i].x) / CircleRectCtr._rectX;
                    rectPos[i].y = (maskCorners[i].y) / CircleRectCtr._rectY;
                    rectPos[i].x = rectPos[i].x + ((rectPos[i].x) < 0 ? 1 : 0);
                    rectPos[i].y = rectPos[i].y + ((rectPos[i].y) < 0 ? 1 : 0);
                }
                _material.SetFloat("_Rate", screenRatio);
                // This third type keeps the full width and takes only the top and bottom from the
                // target.
                _material.SetFloat("_Left", 0);
                _material.SetFloat("_Right", 1);
                _material.SetFloat("_Top", rectPos[1].y);
                _material.SetFloat("_Bottom", rectPos[0].y);
                _material.SetFloat("_CircleRange", 0.01f);
            }
        }
        public enum MaskType
        {
            Circle,
            CircleRect,
            CircleRectPos,
        }
    }
}
