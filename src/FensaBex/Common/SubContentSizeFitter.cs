/*
 * Sets this RectTransform's height to fit its active children each time the object is enabled or
 * ResetPos is called, keeping the width read in Awake. SetChildMaxSize takes, over active
 * children, the largest height minus anchoredPosition.y and adds AddHeight. A child carrying
 * SubContentSizeChange with isChange true is first resized in the same way from its own children,
 * recursively. For example, a child 100 high at y -20 counts as 120 and one 50 high at y 0 as 50,
 * so with AddHeight 10 the result is 130.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using Object = UnityEngine.Object;

namespace FensaBex.Common
{
    [ExecuteInEditMode]
    public class SubContentSizeFitter : MonoBehaviour
    {
        public int MinHeight;
        public int AddHeight;
        private RectTransform selfRectTransform;

        private void Awake()
        {
            selfRectTransform = GetComponent<RectTransform>();
            curSize = selfRectTransform.sizeDelta;
        }

        private void OnEnable()
        {
            ResetPos();
        }

        public void ResetPos()
        {
            selfRectTransform.sizeDelta = new Vector2(curSize.x, SetChildMaxSize(transform));
        }

        //寻找transform最高的子节点，并把transform.height设置为最高
        public float SetChildMaxSize(Transform trans)
        {
            // Starting at 0 means no active children gives just AddHeight.
            var max = 0f;
            for (int i = 0, count = trans.childCount; i < count; i++)
            {
                Transform child = trans.GetChild(i).transform;

                if (child.gameObject.activeSelf)
                {
                    SubContentSizeChange subState = child.GetComponent<SubContentSizeChange>();
                    Vector2 pos = Vector2.zero;
                    Vector2 size = Vector2.zero;

                    if (subState != null && subState.isChange == true)
                    {
                        //得到最高的子节点
                        var childHeightDelt = SetChildMaxSize(child);
                        //获取当前节点的位置 从子节点重新设置最高高度
                        pos = child.GetComponent<RectTransform>().anchoredPosition;
                        size = child.GetComponent<RectTransform>().sizeDelta;

                        // The marked child gets its fitted height here, so nested levels are
                        // resized from the inside out.
                        child.GetComponent<RectTransform>().sizeDelta = new Vector2(size.x, childHeightDelt);

                        if (max < childHeightDelt - pos.y)
                        {
                            max = childHeightDelt - pos.y;
                        }
                    }
                    else
                    {
                        pos = child.GetComponent<RectTransform>().anchoredPosition;
                        size = child.GetComponent<RectTransform>().sizeDelta;
                        if (max < size.y - pos.y)
                        {
                            max = size.y - pos.y;
                        }
                    }
                }
            }

            // The recursive calls use this component's AddHeight too, so it is added once per
            // nesting level: one marked child inside gives 2 × AddHeight on top.
            max += AddHeight;
            return max;
        }

        /// <summary>
        /// Only x is used; it pins the width to the size read in Awake.
        /// </summary>
        private Vector2 curSize = Vector2.zero;
    }
}
