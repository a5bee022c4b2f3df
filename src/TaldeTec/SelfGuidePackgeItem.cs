/*
 * A table cell that displays one self-guide entry, built either from tour data or from a member
 * package, with the tour taking priority when both are set. SetData fills the texts, badges and
 * label chips and loads the image. It sizes the image to the mask's width at the image's own
 * aspect ratio, rebuilds the layout and then invokes the callback. The callback runs after the
 * image load completes, so the caller can measure the finished cell.
 */
using System;
using DG.Tweening;
using FensaBex.Common;
using FensaBex.TaldeTec.View;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace TaldeTec
{
    public class SelfGuidePackgeItem : IrregularTableViewCell, IPointerClickHandler
    {
        [SerializeField] Image iconMask;
        [SerializeField] Image icon;
        [SerializeField] GameObject recommendGo;
        [SerializeField] GameObject hotGo;
        [SerializeField] GameObject supplierGo;
        [SerializeField] Text title;
        [SerializeField] Text supplierText;
        [SerializeField] Text intro;
        [SerializeField] Text price;
        [SerializeField] Text saleNum;
        [SerializeField] ItemList labelList;
        [SerializeField] AutoArrangeUi autoArrangeUi;

        /// <summary>
        /// Set by the owner and raised by OnPointerClick.
        /// </summary>
        public Action OnClick;

        private void Awake()
        {
            
        }

        public async void SetData(SelfGuidePackageCtrl.SelfGuideData data, Action callback)
        {
            // The member package is used only when the tour data is null. With neither set, only
            // the layout rebuild and the callback run.
            if (data.PackageTourData != null)
            {
                var tour = data.PackageTourData;
                
                // The intro hides when formula is empty. Each text's layout is rebuilt at once so
                // its size is current for autoArrangeUi.
                intro.gameObject.SetActive(!string.IsNullOrEmpty(tour.formula));
                intro.text = tour.formula;
                LayoutRebuilder.ForceRebuildLayoutImmediate(intro.rectTransform);

                title.text = tour.name;
                LayoutRebuilder.ForceRebuildLayoutImmediate(title.rectTransform);
                
                // Rich text renders the currency sign at a smaller size than the amount.
                price.text = $"<size=30>¥</size>{tour.price}";
                saleNum.text = string.Format(GeneralText.SaleFormat, tour.sale_num);
                recommendGo.SetActive(tour.is_recom);
                hotGo.SetActive(tour.is_hot);
                // The supplier name is read only when a supplier exists.
                supplierGo.SetActive(tour.supplier != null);
                if (supplierGo.activeSelf)
                {
                    supplierText.text = tour.supplier.name;
                }
                
                // Labels show only when the tag array has entries and the first one is non-empty.
                labelList.gameObject.SetActive(tour?.tag.Length > 0 && !string.IsNullOrEmpty(tour?.tag[0]));
                labelList.Reset();
                if (labelList.gameObject.activeSelf)
                {
                    for (int i = 0; i < tour.tag.Length; i++)
                    {
                        labelList.Refresh(i, tour.tag[i], (label,go) =>
                        {
                            var item = go.GetComponent<PackageLabelItem>();
                            item.TextContent = label;
                            UnityEngine.UI.LayoutRebuilder.ForceRebuildLayoutImmediate(item.RectTransform);
                        }, true);
                    }
                }
                
                // Arranging runs after every text and label has its size.
                autoArrangeUi.ReseLayout();
                
                
                
                var url = tour.image;
                if (!string.IsNullOrEmpty(url))
                {
                    var texture = await AssetCacheService.Instance.LoadTexture2DFromServer(url);
                    UnityUtils.ChangeImageSprite(icon, texture);
                    icon.SetNativeSize();
                    // Width is fixed to the mask's width and height follows the image's own ratio.
                    // For example, a 400x200 texture and a 300-wide mask give 0.5, so both become
                    // 300x150.
                    var maskSize = iconMask.rectTransform.sizeDelta;
                    var newSize = icon.rectTransform.sizeDelta;
                    var precent = newSize.y / newSize.x;
                    newSize.x = maskSize.x;
                    newSize.y = maskSize.x * precent;
                    iconMask.rectTransform.sizeDelta = newSize;
                    icon.rectTransform.sizeDelta = newSize;
                    UnityEngine.UI.LayoutRebuilder.ForceRebuildLayoutImmediate(icon.rectTransform);
                }
            }
            else if(data.MemberPackageDto != null)
            {
                MemberPackageDto package = data.MemberPackageDto;
                // Member packages have no intro, supplier, recommend or hot badge, so those are
                // hidden.
                intro.gameObject.SetActive(false);
                supplierGo.SetActive(false);

                title.text = package.name;
                LayoutRebuilder.ForceRebuildLayoutImmediate(title.rectTransform);

                
                
                price.text = $"<size=30>¥</size>{package.price}";
                saleNum.text = string.Format(GeneralText.SaleFormat, package.sale_num);
                
                
                var url = package.image;
                if (!string.IsNullOrEmpty(url))
                {
                    var texture = await AssetCacheService.Instance.LoadTexture2DFromServer(url);
                    UnityUtils.ChangeImageSprite(icon, texture);
                    icon.SetNativeSize();
                    var maskSize = iconMask.rectTransform.sizeDelta;
                    var newSize = icon.rectTransform.sizeDelta;
                    var precent = newSize.y / newSize.x;
                    newSize.x = maskSize.x;
                    newSize.y = maskSize.x * precent;
                    iconMask.rectTransform.sizeDelta = newSize;
                    icon.rectTransform.sizeDelta = newSize;
                    UnityEngine.UI.LayoutRebuilder.ForceRebuildLayoutImmediate(icon.rectTransform);
                }
                recommendGo.SetActive(false);
                hotGo.SetActive(false);
                // The same label rule applies as for tours.
                labelList.gameObject.SetActive(package?.tag.Length > 0 && !string.IsNullOrEmpty(package?.tag[0]));
                labelList.Reset();
                if (labelList.gameObject.activeSelf)
                {
                    for (int i = 0; i < package.tag.Length; i++)
                    {
                        labelList.Refresh(i, package.tag[i], (label, go) =>
                        {
                            var item = go.GetComponent<PackageLabelItem>();
                            item.TextContent = label;
                            UnityEngine.UI.LayoutRebuilder.ForceRebuildLayoutImmediate(item.RectTransform);
                        }, true);
                    }
                }
                autoArrangeUi.ReseLayout();
            }


            // The whole cell is rebuilt last so its size includes the image and labels before the
            // callback reports it.
            UnityEngine.UI.LayoutRebuilder.ForceRebuildLayoutImmediate(RectTransform);
            callback?.Invoke();
        }

        public void OnPointerClick(PointerEventData eventData)
        {
            this.OnClick?.Invoke();
        }
    }
}
