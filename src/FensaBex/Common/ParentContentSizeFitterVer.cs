/*
 * Every frame, including in the editor, sets this RectTransform's height to HeightDelt plus the
 * heights of the listed children whose own active flag is set, while keeping the width read in
 * Awake. For example, HeightDelt 0 with active children of heights 80 and 40 gives 120.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using Object = UnityEngine.Object;

namespace FensaBex.Common
{
    [ExecuteInEditMode]
    public class ParentContentSizeFitterVer : MonoBehaviour
    {
        public float  HeightDelt;
        public List<RectTransform> _rectChilds;
        private RectTransform _selfRectTransform;

        private Vector2 _curSize = Vector2.zero;
        private float time;

        private void Awake()
        {
            _selfRectTransform = GetComponent<RectTransform>();
            _curSize = _selfRectTransform.sizeDelta;
        }

        private void Update()
        {
            time += Time.deltaTime;
            // Each frame starts again from HeightDelt, so a hidden child drops out at once.
            _curSize.y = HeightDelt;
            for (int i = 0; i < _rectChilds.Count; i++)
            {
                if (_rectChilds[i].gameObject.activeSelf)
                {
                    _curSize.y += _rectChilds[i].sizeDelta.y;
                }
            }

            _selfRectTransform.sizeDelta = _curSize;
        }
    }
}
