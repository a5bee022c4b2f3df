using System;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace FensaBex.Common
{
    /// <summary>
    /// 滚动组件：a ScrollRect that tells when a drag is released, so a wheel list (DateScrollList) can snap
    /// to its item.
    /// </summary>
    public class ScrollRectMe : ScrollRect
    {
        public event Action stopDrag;

        public override void OnEndDrag(PointerEventData eventData)
        {
            base.OnEndDrag(eventData);
            stopDrag?.Invoke();
        }
    }
}
