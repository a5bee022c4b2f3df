/*
 * Slides a toast onto the screen, fades it in, and fades it out 1.5 seconds later. It parks the
 * toast at x 1000 when hidden and clears its text once the fade-out completes.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;
using uFrame.Kernel;

namespace FensaBex.UFrameComponent
{
    public class Toast : uFrameComponent
    {
        [SerializeField] private Text displayText;
        [SerializeField] private GameObject mGuideGo;

        public readonly string ConnectFailHint = "网络异常，请检查网络";
        private const float HidePosX = 1000F;
        private RectTransform _rectTransform;

        private void Awake()
        {
            _rectTransform = GetComponent<RectTransform>();
            _rectTransform.DOAnchorPosX(HidePosX, 0);
        }

        public void ShowMessage(string message)
        {
            // Cancelling the pending hide and killing running fades lets a new message restart its
            // full display time instead of being cut short by the previous message's fade-out.
            CancelInvoke("HideMessage");
            gameObject.GetComponent<Image>().DOKill();
            displayText.DOKill();
            _rectTransform.DOAnchorPosX(0, 0);
            displayText.text = message;
            gameObject.GetComponent<Image>().DOFade(1, 0.5F).SetEase(Ease.InOutSine);
            displayText.DOFade(1, 0.5F).SetEase(Ease.InOutSine);
            Invoke("HideMessage", 1.5f);
        }

        public void HideMessage()
        {
            gameObject.GetComponent<Image>().DOFade(0, 0.5F).SetEase(Ease.InOutSine);
            displayText.DOFade(0, 0.5F).SetEase(Ease.InOutSine).OnComplete(() =>
            {
                _rectTransform.DOAnchorPosX(HidePosX, 0);
                displayText.text = null;
            });
        }

        public void ConnectFail()
        {
            ShowMessage(ConnectFailHint);
        }

        public void EnableGuide(bool active)
        {
            mGuideGo.SetActive(active);
        }
    }
}
