/*
 * Slides an introduction panel down or up with DOTween when its toggle changes, and turns an arrow
 * to match. Disabling the component snaps everything back to the collapsed state. A flag records a
 * running animation, so a new one can kill the running tween and start from the panel's current
 * position rather than jumping to a fixed start.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

namespace FensaBex.TaldeTec.View
{
    [ExecuteInEditMode]
    public class PathDetailAnim : MonoBehaviour
    {
        private GameObject mArrow;

        [Header("Introduction")]
        private GameObject mIntroduction;
        private Toggle mIntroductionBtn;
        private RectTransform mIntroductionRect;
        private GameObject mIntroductionToggle;

        /// <summary>
        /// Set by both show and hide. Only the show tween clears it on completion, so after a hide
        /// the next show kills tweens and starts from the current position.
        /// </summary>
        private bool mIsPlayingIntroductionAnim = false;

        [Range(0.0f, 5.0f)]
        public float IntroductionAnimDuration = 0.8f;

        private void Awake()
        {
            var cacheRefs = GetComponent<FensaBex.Common.GameObjectRef>();
            mIntroduction = cacheRefs["Introduction"];
            mArrow = cacheRefs["Arrow"];
            mIntroductionRect = mIntroduction.GetComponent<RectTransform>();
            mIntroductionBtn = cacheRefs["IntroductionBtn"].GetComponent<Toggle>();
            mIntroductionBtn.onValueChanged.AddListener(Introduction_OnClick);
        }

        private void OnDisable()
        {
            // Zero-duration tweens place the panel at the collapsed y of 140 at once. Setting isOn
            // from true to false fires onValueChanged, which also starts HideIntroduction.
            mIntroductionRect.DOAnchorPosY(140, 0); //合并
            mArrow.transform.eulerAngles = Vector3.forward * 0;
            mIntroductionRect.gameObject.SetActive(false);
            mIntroductionBtn.isOn = false;
        }

        private void ShowIntroduction()
        {
            // If a tween is running, it is killed and the drop starts from where the panel is.
            // Otherwise the panel first jumps to y 110.
            if (mIsPlayingIntroductionAnim) {
                mIntroductionRect.DOKill();
            } else {
                mIntroductionRect.DOAnchorPosY(110 , 0);
            }
            mIsPlayingIntroductionAnim = true;
            mIntroduction.SetActive(true);
            // The panel bounces down to y -376 over IntroductionAnimDuration while the arrow turns
            // from 0 to -179 degrees in 0.3 s.
            mIntroductionRect.DOAnchorPosY(-376, IntroductionAnimDuration).SetEase(Ease.OutBounce).OnComplete(() => { mIsPlayingIntroductionAnim = false; });
            mArrow.transform.localEulerAngles = Vector3.zero;
            mArrow.transform.DOLocalRotate(new Vector3(0, 0, -179), 0.3f);
        }

        private void HideIntroduction()
        {
            if (mIsPlayingIntroductionAnim) {
                mIntroductionRect.DOKill();
            } else {
                mIntroductionRect.DOAnchorPosY(-377, 0);
            }
            mIsPlayingIntroductionAnim = true;
            // The panel is deactivated only when the upward tween reaches y 140, so it stays
            // visible while it slides.
            mIntroductionRect.DOAnchorPosY(140, IntroductionAnimDuration).SetEase(Ease.OutBounce).OnComplete(() =>
            {
                mIntroduction.SetActive(false);
            });
            mArrow.transform.localEulerAngles = new Vector3(0, 0, -179);
            mArrow.transform.DOLocalRotate(Vector3.zero, 0.3f);
        }

        private void Introduction_OnClick(bool isOn)
        {
            if (isOn)
            {
                ShowIntroduction();
            }
            else
            {
                HideIntroduction();
            }
        }
    }
}
