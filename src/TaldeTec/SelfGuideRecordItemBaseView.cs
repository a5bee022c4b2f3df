/*
 * Base for the views shown inside a self-guide record entry. Subclasses override Open, Close and
 * GetViewSize, and the defaults only run the callback and report the RectTransform's sizeDelta.
 */
using System;
using UnityEngine;

namespace TaldeTec
{
    public class SelfGuideRecordItemBaseView : uFrame.Kernel.uFrameComponent
    {
        public RectTransform sharePanel;
        public SelfGuideSureViewType ViewType;

        protected RectTransform rectTransform;

        private void Awake()
        {
            rectTransform = GetComponent<RectTransform>();
        }

        public enum SelfGuideSureViewType
        {
            Present,  // view  页面为 领取
            CodeView // view  页面为卡密
        }

        public virtual void Open(UserPackageItem data, Action callback = null)
        {
            // The default opens nothing and runs the callback at once.
            callback?.Invoke();
        }

        public virtual  void Close()
        {
              
        }

        public virtual Vector2 GetViewSize()
        {
            return rectTransform.sizeDelta;
        }
    }
}
