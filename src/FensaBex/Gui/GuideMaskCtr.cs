/*
 * Drives a guide mask shader on this object's Image material so that a hole frames a target UI
 * element. Awake caches the material and the camera named "UICamera". Start then writes
 * screen-normalized positions into shader properties: either a circle centre with radius, edge and
 * alpha, or four rectangle edges taken from mRects. Update calls Start each frame, so the hole
 * follows the target as it or the screen changes. In circle mode the radius can instead shrink
 * through a coroutine.
 */
namespace FensaBex.Gui
{
    using UnityEngine;
    using System.Collections;
    using UnityEngine.UI;
    using System;
    public class GuideMaskCtr : MonoBehaviour
    {

        /// <summary>
        /// 遮罩类型
        /// </summary>
        private enum MaskType
        {
            Circle,
            Rect
        }

        /// <summary>
        /// 遮罩类型
        /// </summary>
        [SerializeField]
        MaskType mMaskType;

        /// <summary>
        /// 遮罩的材质
        /// </summary>
        [SerializeField]
        private Material mMaterial;

        /// <summary>
        /// 环形遮罩时，外形透明度
        /// </summary>
        [Range(0, 1), SerializeField]
        private float mAlpha;

        /// <summary>
        /// 新手引导的目标
        /// </summary>
        [SerializeField]
        private RectTransform mTarget;



        #region 属性   
        /// <summary>
        /// 新手引导时的圆的大小
        /// </summary>
        [Range(0, 1), Header("Circle :")]
        [SerializeField]
        private float mCircleRange;

        /// <summary>
        /// 边缘过度系数
        /// </summary>
        [Range(0, 1), SerializeField]
        private float mSilder;

        /// <summary>
        /// 矩形大小
        /// </summary>
        [SerializeField, Header("Rect :")]
        private Transform[] mRects;

        /// <summary>
        /// UI相机
        /// </summary>
        private Camera mUICam;


        /// <summary>
        /// 缩放动画
        /// </summary>
        [SerializeField]
        private bool mPlayAni;

        /// <summary>
        /// 引导缩放结束大小
        /// </summary>
        private const float End = 0.066f;
        /// <summary>
        /// 开始大小
        /// </summary>
        private float mStart = 0.3f;
        /// <summary>
        /// 遮罩图片上的材质
        /// </summary>
        private Material mMakMat;
        /// <summary>
        /// 正在播放的缩放动画
        /// </summary>
        private Coroutine mAniCoroutine;
        #endregion

        private void Awake()
        {
            mMakMat = transform.GetComponent<Image>().material;
            mUICam = GameObject.Find("UICamera").GetComponent<Camera>();
            // 3000 is Unity's Transparent render queue, so the mask draws with transparent
            // geometry.
            mMakMat.renderQueue = 3000;
        }

        /// <summary>
        /// 播放缩放动画
        /// </summary>
        /// <returns>The circle mask ani.</returns>
        IEnumerator PlayCircleMaskAni()
        {
            // Shrinks at 0.5 per second, so going from 0.3 to 0.066 takes about 0.47 s; mStart is
            // never reset, so a later run that starts at or below End stops at once.
            while (mStart > End)
            {
                mStart -= Time.deltaTime * 0.5f;
                mMakMat.SetFloat("_CircleRange", mStart);
                yield return null;
            }
        }

        void Start()
        {
            switch (this.mMaskType)
            {
                case MaskType.Circle:
                    if (mUICam == null)
                    {
                        return;
                    }

                    //得到UI元素在屏幕上的相对位置
                    Vector3 tUIItemRelScrPos = mUICam.WorldToScreenPoint(mTarget.transform.position);

                    // Divides pixels into 0–1 screen fractions: a target at (540, 960) on a
                    // 1080×1920 screen gives (0.5, 0.5).
                    tUIItemRelScrPos.x /= (float)Screen.width;
                    tUIItemRelScrPos.y /= (float)Screen.height;

                    mMakMat.SetFloat("_CenterX", tUIItemRelScrPos.x);
                    mMakMat.SetFloat("_CenterY", tUIItemRelScrPos.y);
                    if (mPlayAni)
                    {
                        // Start runs every frame via Update, so this check keeps just one shrink
                        // coroutine running.
                        if (mAniCoroutine == null)
                        {
                            mAniCoroutine = StartCoroutine(PlayCircleMaskAni());
                        }
                    }
                    else
                    {
                        mMakMat.SetFloat("_CircleRange", mCircleRange);
                    }

                    mMakMat.SetFloat("_EdgeRange", mSilder);
                    // Height over width, e.g. 1920 / 1080 ≈ 1.78 on a portrait 1080×1920 screen.
                    mMakMat.SetFloat("_ScreenRatio", Screen.height * 1.0f / Screen.width);

                    mMakMat.SetFloat("_Alpha", mAlpha);

                    break;
                case MaskType.Rect:
                    // mRects is read by index as bottom, left, top, right, so it needs at least
                    // four entries in that order.
                    Vector3 center = mUICam.WorldToScreenPoint(mTarget.transform.position);
                    Vector3 bottom = mUICam.WorldToScreenPoint(mRects[0].transform.position);
                    Vector3 Left = mUICam.WorldToScreenPoint(mRects[1].transform.position);
                    Vector3 top = mUICam.WorldToScreenPoint(mRects[2].transform.position);
                    Vector3 right = mUICam.WorldToScreenPoint(mRects[3].transform.position);


                    // Whole vectors are divided, but only y of bottom and top and x of left and
                    // right reach the shader.
                    center.y /= (float)Screen.height;
                    bottom /= (float)Screen.height;
                    top /= (float)Screen.height;

                    Left /= (float)Screen.width;
                    right /= (float)Screen.width;

                    mMakMat.SetFloat("_Bottom", bottom.y);
                    mMakMat.SetFloat("_Top", top.y);
                    mMakMat.SetFloat("_Left", Left.x);
                    mMakMat.SetFloat("_Right", right.x);

                    break;
                default:
                    break;
            }
        }

        private void OnDisable()
        {
            // Clearing the handle lets Start start a new coroutine after the object is enabled
            // again.
            mAniCoroutine = null;
        }

        void Update()
        {
            // Re-runs all positioning each frame rather than once.
            Start();
        }
    }
}
