/*
 * Each frame, in edit mode too, sets this RectTransform's height to HeightDelt plus the height of
 * each listed child that is activeSelf. The width stays as it was read in Awake. For example,
 * HeightDelt 20 with active children of heights 100 and 50 gives 170.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using Object = UnityEngine.Object;

namespace FensaBex.Common
{
    [ExecuteInEditMode]
    public class ParentContentSizeFitterHor : MonoBehaviour
    {
        public float HeightDelt;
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
            // The height is rebuilt from HeightDelt every frame, so it follows children being
            // shown or hidden.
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
