/*
 * Sets this RectTransform's height every frame, in edit mode too, to HeightDelt plus the heights
 * of the listed children that are active themselves. The width read in OnEnable is kept.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;

namespace FensaBex.Common
{
    [ExecuteInEditMode]
    public class ParentContentSizeFitter : MonoBehaviour
    {
        public float HeightDelt;
        public List<RectTransform> rectChilds;

        Vector2 curSize = Vector2.zero;
        void Awake()
        {
        }

        private RectTransform selfRectTransform;
        void OnEnable()
        {
            selfRectTransform = GetComponent<RectTransform>();
            curSize = selfRectTransform.sizeDelta;
        }

        void Update()
        {
            // Example: HeightDelt 20, active children of 100 and 50, and an inactive one of 80
            // give 170.
            curSize.y = HeightDelt;
            for (int i = 0; i < rectChilds.Count; i++)
            {
                if (rectChilds[i].gameObject.activeSelf)
                    curSize.y += rectChilds[i].sizeDelta.y;
            }

            selfRectTransform.sizeDelta = curSize;
        }
    }
}
