/*
 * Implements a wheel-style vertical picker. SetBounds fills the list with numbered items. Each
 * item reports itself through SetObj when it reaches the center marker, and the picker stores its
 * number in Value and raises OnChangeValue. When a drag stops, or shortly after isInit is set, the
 * content is tweened so the current item lines up with mTarget.
 */
using System;
using DG.Tweening;
using FensaBex.TaldeTec.View;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace FensaBex.Common
{
    /// <summary>
    /// 纵向滚动列表2（适用于滚轮选择器等）
    /// </summary>
    public class DateScrollList : MonoBehaviour
    {

        public event Action OnChangeValue;

        private bool isBacking;
        private bool isRefreshing;
        public bool isInit;
        // 气泡内容
        public RectTransform mContent;
        // 当前吸附气泡
        [SerializeField] private GameObject mCurrentObject;
        // 气泡列表
        public ItemList mItemList;
        // 滚动组件
        public ScrollRectMe mScrollRectMe;
        // 吸附目标（中心参考点）
        public Transform mTarget;
        // 后辍
        public string Postfix;

        public int Value;

        void Awake()
        {
            // Snapping is hooked to the scroll component's stopDrag event.
            mScrollRectMe.stopDrag += BackToObj;
        }

        void Update()
        {
            if (isInit)
            {
                // The flag is consumed once, and the snap waits 0.1 s so items can report which
                // one is centered.
                Invoke("BackToObj", 0.1f);
                isInit = false;
            }
        }

        public void SetBounds(int min, int max)
        {
            mItemList.Reset();
            // Index i shows value min + i, so SetBounds(1, 12) gives twelve entries reading 1 to
            // 12.
            for (int i = 0; i < (max - min + 1); i++)
            {
                mItemList.Refresh(i, min + i, Draw, true);
            }
        }
        /// <summary>
        /// 切换当前吸附对象
        /// </summary>
        /// <param name="obj">新吸附目标对象</param>
        public void SetObj(GameObject obj, int value)
        {
            if (isRefreshing) return;

            if (obj == null) return;

            // Reporting the same object again changes nothing, so OnChangeValue fires only when
            // the centered item changes.
            if (mCurrentObject == null || mCurrentObject != obj)
            {
                mCurrentObject = obj;

                Value = value;

                OnChangeValue?.Invoke();
            }
        }

        public void ScrollTo(int index)
        {
            index = Mathf.Clamp(index, 0, mItemList.Count - 1);
            Vector2 anchoredPosition = mContent.anchoredPosition;
            // The shift is relative to the current position at 58 units per index: index 3 moves
            // the content up 174 units, and a second call adds to the first.
            anchoredPosition += new Vector2(0, 58 * index);
            mContent.anchoredPosition = anchoredPosition;
        }

        #region private Function
        /// <summary>
        /// 滚动列表回到吸附对象位置
        /// </summary>
        private void BackToObj()
        {
            if (isBacking)
            {
                // A snap still running is stopped first so two tweens never move the content at
                // once.
                mContent.DOKill();
            }
            isBacking = true;

            GameObject targetObj = mCurrentObject;

            ToTargetObj(targetObj, .1f);
        }

        /// <summary>
        /// 滚动列表移到目标列表项
        /// </summary>
        /// <param name="targetObj">目标对象</param>
        /// <param name="time">所用时间</param>
        private void ToTargetObj(GameObject targetObj, float time)
        {
            if (targetObj == null) return;

            // 选中列表项与目标参考点的位置差
            float delta = (mTarget.position - targetObj.transform.position).y;

            // 用DOTween插值做移动动画
            mContent.DOMoveY(mContent.position.y + delta, time).OnComplete(() =>
            {
                isBacking = false;
                if (isRefreshing) isRefreshing = false;
            });
        }

        void Draw(int n, GameObject obj)
        {
            obj.GetComponent<Text>().text = n + Postfix;
            obj.GetComponent<DateScrollListItem>().mValue = n;
        }
        #endregion
    }
}
