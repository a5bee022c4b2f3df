/*
 * Lays out the item rows of one package record in a pooled ItemList and sets its own height to the
 * sum of the rows' heights.
 */
using UnityEngine;
using uFrame.Kernel;
using FensaBex.TaldeTec.View;

namespace TaldeTec
{
    public class SelfGuideTourRecordContentView : uFrameComponent
    {
        private RectTransform selfRectTransform;
        [SerializeField]
        private ItemList contents;

        private int itemIndex;
        public Vector2 CurSize
        {
            get
            {
                return selfRectTransform.sizeDelta;
            }
        }

        void Awake()
        {
            selfRectTransform = GetComponent<RectTransform>();
        }

        public void Show(UserPackageItem[] items, int userLineId, int packageId)
        {
            // Pooled entries beyond the item count are hidden; for example, 3 items in a pool of 5
            // hides entries 3 and 4.
            for (int i = items.Length; i < contents.Count; i++)
            {
                contents[i].SetActive(false);
            }
            var size = selfRectTransform.sizeDelta;
            size.y = 0;
            for (int i = 0; i < items.Length; i++)
            {
                itemIndex = i;
                contents.Refresh (i, items[i], (s, o) =>
                {
                    var item = o.GetComponent<SelfGuideTourContenItem>();
                    item.SetData(s, userLineId, packageId);
                    // The closure reads the itemIndex field, not i, so the separator is hidden on
                    // the last row only if Refresh runs this callback before the loop moves on.
                    // size is a captured local, so the heights add up into it.
                    item.LineGo.SetActive(itemIndex < items.Length - 1);
                    size.y += item.SelfRectTransform.sizeDelta.y;
                });
            }

            // size.y starts at 0 on every call, so the height is rebuilt rather than added to the
            // previous one.
            selfRectTransform.sizeDelta = size;

        }
    }
}
