/*
 * Base component for a table cell whose size may differ per cell. GetSize reports the size,
 * defaulting to the RectTransform's sizeDelta, and subclasses override GetSize and Init, which
 * Awake calls, for their own layout and setup.
 */
using uFrame.Kernel;
using UnityEngine;

namespace FensaBex.Common
{
    /// <summary>
    /// 不规则TableViewCell，支持变长
    /// </summary>
    public class IrregularTableViewCell : uFrameComponent
    {
        public int Id;
        public int DataIndex;
        public int Column;

        private RectTransform selfRectTransform;
        public RectTransform RectTransform
        {
            get
            {
                // Fetched on first access, then reused.
                if (selfRectTransform == null)
                {
                    selfRectTransform = GetComponent<RectTransform>();
                }
                
                return selfRectTransform;
            }
        }

        public void IsShow(bool isShow)
        {
            transform.IntheScreen(isShow);
        }
        protected void Awake()
        {
            Init();
        }
        public virtual void Init()
        {

        }
        public virtual Vector2 GetSize()
        {
            return RectTransform.sizeDelta;
        }
    }
}
