/*
 * Lays out coupon goods as name labels in two columns, where each row's right item follows the
 * width of its left item. Show hides spare item slots, fills each slot with the coupon and the ids
 * its click handler needs, and positions it. The left item of each row records its text width in
 * xList, and the right item of that row reads it, so left items must be laid out before right
 * ones. The container height is then set from the row count.
 */
using System.Collections.Generic;
using FensaBex.TaldeTec.View;
using UnityEngine;
using UnityEngine.UI;

namespace TaldeTec
{
    public class SelfGuideStoreView : uFrame.Kernel.uFrameComponent
    {
        public RectTransform SelfRectTransform { get; set; }
        ItemList items;
        public Vector2 Spacing;

        void Awake()
        {
            items = GetComponent<ItemList>();
            SelfRectTransform = GetComponent<RectTransform>();
        }

        List<float> xList = new List<float>();
        int index;

        //内部展示item
        public void Show(UserPackageItemCouponGood[] goods, int userLineId, int packageId, int userPackageItemId)
        {
            // xList holds one width per row and is rebuilt on each call.
            xList.Clear();
            for (int i = goods.Length; i < items.Count; i++)
            {
                items[i].SetActive(false);
            }

            for (int i = 0; i < goods.Length; i++)
            {
                index = i;
                items.Refresh(i, goods[i], (coupon, o) =>
                {
                    SelfGuideStoreItem selfGuideStoreItem = o.GetComponent<SelfGuideStoreItem>();
                    selfGuideStoreItem.UserLineId = userLineId;
                    selfGuideStoreItem.PackageId = packageId;
                    selfGuideStoreItem.UserPackageItemId = userPackageItemId;
                    selfGuideStoreItem.NameText.text = coupon.name;
                    if (coupon.store != null)
                    {
                        // Without store data, the item keeps whatever PublicPlaceId it had before.
                        selfGuideStoreItem.PublicPlaceId = coupon.store.public_place_id;
                    }
                    else
                    {
                        Debugger.LogWarning("未配置商户数据！！优惠券->" + coupon.name);
                    }

                    selfGuideStoreItem.isUse.SetActive(coupon.isUse);
                    //重设视图位置
                    LayoutRebuilder.ForceRebuildLayoutImmediate(selfGuideStoreItem.NameText.rectTransform);
                    // Example: index 3 gives column 1 and row 1, so its x is xList[1] + Spacing.x
                    // and its y is -1 × (item height + Spacing.y).
                    int xIndex = index % 2;
                    int yIndex = index / 2;

                    Vector2 anchoredPosition = Vector2.zero;

                    if (xIndex == 0)
                    {
                        xList.Add(selfGuideStoreItem.NameText.rectTransform.sizeDelta.x);
                    }
                    else
                    {
                        anchoredPosition.x = xIndex == 0 ? 0 : xList[yIndex] + Spacing.x;
                    }

                    anchoredPosition.y = -yIndex * (selfGuideStoreItem.SelfRectTransform.sizeDelta.y + Spacing.y);
                    selfGuideStoreItem.SelfRectTransform.anchoredPosition = anchoredPosition;
                });
            }

            // Height assumes 45-high rows with two items per row; the row count rounds up,
            // so 3 goods with spacing 10 give 110.
            SelfRectTransform.sizeDelta = new Vector2(500, (45 + Spacing.y) * ((goods.Length + 1) / 2));
        }
    }
}
