/*
 * Shows the hint object and grows its rect vertically from 5% to full height over AnimDuration
 * seconds with a sine ease-out.
 */
using DG.Tweening;
using UnityEngine;

namespace FensaBex.TaldeTec.View
{
    public class FigureHintAnim : MonoBehaviour
    {
        public RectTransform _rectTransform;
        public GameObject _hint;

        [Range(0f,5f)]
        public float AnimDuration = 0.2f;

        public void OpenFigureHint()
        {
            _rectTransform.DOScaleY(0.05f, 0);
            _hint.SetActive(true);
            _rectTransform.DOScaleY(1, AnimDuration).SetEase(Ease.OutSine);
        }
    }
}
