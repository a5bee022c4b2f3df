/*
 * Shows one sprite full screen and lets the user pinch-zoom it from 1x to 4x on top of a
 * width-based base scale. Tapping the background closes the screen, and each disappearance resets
 * the zoom and offset so the next image opens unscaled.
 */
using FensaBex.Common;
using FensaBex.UFrameComponent;
using UnityEngine;
using UnityEngine.UI;
using UniRx;

namespace TaldeTec
{
    public class ImageShowGui : BaseGui
    {
        private Image image;

        private float lastDetalPinch;

        private RectTransform mRectTransform;

        private const float MaxScale = 4;
        private const float MinScale = 1;
        private float curScale = 1;

        /// <summary>
        /// Converts design units to the real canvas: a canvas 1125 wide gives 1.5.
        /// </summary>
        float BaseScale => ScreenManager.MainCanvasSize.x / 750f;

        public override void Init()
        {
            base.Init();
            var refs = GetComponent<GameObjectRef>();
            image = refs["Image"].GetComponent<Image>();

            image.transform.localScale = Vector3.one * BaseScale;

            mRectTransform = image.GetComponent<RectTransform>();

            image.GetComponent<QtPinch>().onScaleChange += OnScaleChange;
            CreateUi(refs);
            EventTriggerListener.Get(refs["Bg"]).OnClick += o =>
            {
                GuiManager.Instance.Close(this);
            };
        }
        async void CreateUi(GameObjectRef refs)
        {
            var header =await GuiManager.Instance.CreateUIGameObject<GuiHeader>(refs["Header"].transform);
            header.Init(this, "", GuiHeader.BackType.Gray);
            header.IsTransparentBackground = true;
        }

        public override void OnDisappearStart()
        {
            base.OnDisappearStart();
            if (image != null)
            {
                image.transform.localScale = Vector3.one * BaseScale;
            }
            curScale = MinScale;
            if (mRectTransform != null)
            {
                mRectTransform.anchoredPosition = Vector2.zero;
            }
        }

        public override void Close()
        {
            base.Close();
        }

        public override void OnInitDataStart()
        {
            // A non-Sprite argument yields null, so the Image falls back to its own sprite.
            image.overrideSprite = args[0] as Sprite;
            base.OnInitDataStart();
        }


        private void OnScaleChange(HedgehogTeam.EasyTouch.Gesture gesture)
        {
            // Scaled by frame time: a deltaPinch of 100 at 0.02 s adds 0.8, taking 2 to 2.8 before
            // the clamp.
            var deltatPinch = gesture.deltaPinch * Time.deltaTime * 0.4f;

            var l = curScale;
            curScale = Mathf.Clamp(curScale += deltatPinch, MinScale, MaxScale);

            // Skipped when the clamp held the scale at a bound. Dividing by l is safe because the
            // scale never drops below 1.
            if (Mathf.Abs(l - curScale) > 0.000001f)
            {
                // Keeps the offset proportional to the zoom: an offset of (100, 0) at 2 becomes
                // (140, 0) at 2.8.
                mRectTransform.anchoredPosition = mRectTransform.anchoredPosition / l * curScale;
            }

            image.transform.localScale = curScale * BaseScale * Vector3.one;
        }
    }
}
