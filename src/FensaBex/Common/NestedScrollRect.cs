/*
 * Makes an outer ScrollRect follow an inner one. Init stores the offset between their contents and
 * a vertical range, and each later LateUpdate moves the outer content to the inner content's
 * position plus that offset, clamped to the range. Nothing happens until Init has been called.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;// UGUI中的事件系统  

namespace FensaBex.Common
{
    public class NestedScrollRect : MonoBehaviour
    {
        [SerializeField] private ScrollRect _childScrollRect;

        [SerializeField] private Transform _mainViewBottom;

        [SerializeField] private Transform _mainScrollTop;

        [SerializeField] private Transform _mainScrollBottom;

        private ScrollRect _mainScrollRect;

        private Vector3 _scrollPosOffset;

        private Vector3 _mainScrollRange;

        private bool _isInit = false;

        private const float ChildTopSpace = 100f;

        public void Init()
        {
            _mainScrollRect = GetComponent<ScrollRect>();
            _scrollPosOffset = _mainScrollRect.content.position - _childScrollRect.content.position;
            _mainScrollRange.x = _mainScrollTop.position.y;
            // The upper limit is the view's bottom plus the distance between the top and bottom
            // markers.
            _mainScrollRange.y = _mainViewBottom.position.y + (_mainScrollTop.position.y - _mainScrollBottom.position.y);
            _isInit = true;
        }

        void LateUpdate()
        {
            if (!_isInit)
            {
                return;
            }
            Vector3 content = _childScrollRect.content.position + _scrollPosOffset;
            // The lower limit lets the outer content go up to ChildTopSpace (100) units below the
            // top marker.
            content.y = Mathf.Clamp(content.y, _mainScrollRange.x - ChildTopSpace, _mainScrollRange.y);
            _mainScrollRect.content.position = content;
            Vector2 notePos = _childScrollRect.content.anchoredPosition;
            notePos.y = Mathf.Clamp(notePos.y, 0, notePos.y);
            _childScrollRect.content.anchoredPosition = notePos;
            if (_mainScrollRect.content.anchoredPosition.y < 741)
            {
                _childScrollRect.content.anchoredPosition = Vector3.zero;
            }
        }
    }
}
