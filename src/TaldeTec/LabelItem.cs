/*
 * Sizes a label background to fit its text and forwards clicks to the OnClick action.
 */
using System;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace TaldeTec
{
    public class LabelItem : MonoBehaviour, IPointerClickHandler
    {
        [SerializeField] private Text _numText;
        [SerializeField] private RectTransform _bgRect;
        [SerializeField] private int _intervalWidth = 30;

        public Action OnClick;

        public float SetNum(string label)
        {
            _numText.text = label;
            var size = _bgRect.sizeDelta;
            // The width is the text's preferred width plus _intervalWidth of padding. The returned
            // width lets callers lay items out side by side.
            size.x = _numText.preferredWidth + _intervalWidth;
            _bgRect.sizeDelta = size;
            return size.x;
        }

        public void OnPointerClick(PointerEventData eventData)
        {
            OnClick?.Invoke();
        }
    }
}
