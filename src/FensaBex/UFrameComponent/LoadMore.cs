/*
 * Footer for paged lists that shows either a loading view or a no-data view. It is hidden and
 * shown by scaling, with IsShow reading that scale.
 */
using FensaBex.Common;
using uFrame.Kernel;
using UnityEngine;
using UnityEngine.UI;

namespace FensaBex.UFrameComponent
{
    public class LoadMore : uFrameComponent
    {
        public GameObject loadingView;
        public GameObject nullView;

        /// <summary>
        /// True shows the no-data view and hides loading; false does the reverse.
        /// </summary>
        public bool NullData
        {
            set
            {
                loadingView.SetActive(!value);
                nullView.SetActive(value);
            }
        }
        
        /// <summary>
        /// 是否显示等待View，主要用于不等待时点击就能返回
        /// </summary>
        public bool IsShow => transform.localScale == Vector3.one;

        private void Awake()
        {
            // Sized to screenWidth by 100 and hidden until SetShow or Show is called.
            GetComponent<RectTransform>().sizeDelta = new Vector2(ScreenManager.screenWidth, 100);
            SetShow(false);
        }

        public void SetShow(bool isShow)
        {
            transform.localScale = isShow ? Vector3.one : Vector3.zero;
        }

        public void Show()
        {
            transform.localScale = Vector3.one;
        }

        public void Hide()
        {
            transform.localScale = Vector3.zero;
        }
    }
}
