/*
 * Fills the top section of a package detail page: sales count, first gallery image, comment count
 * and supplier name. Init must run first to find the widgets, and SetData can be awaited until the
 * image has loaded.
 */
using System.Threading.Tasks;
using FensaBex.Common;
using UnityEngine;
using UnityEngine.UI;

// 上面部分
namespace TaldeTec
{
    public class SelfGuideTopView : MonoBehaviour
    {
        Text buySum;
        RawImage introduceImage;
        public DuideTourSelect DuideTourSelect;
        Text supplierText;

        public void Init()
        {
            GameObjectRef gameObjectRef = GetComponent<GameObjectRef>();
            buySum = gameObjectRef["BuySum"].GetComponent<Text>();
            supplierText = gameObjectRef["SupplierText"].GetComponent<Text>();
            introduceImage = gameObjectRef["IntroduceImage"].GetComponent<RawImage>();
        }

        public async Task SetData(PackageTourInfoDto dto)
        {
            buySum.text = dto.sale_num.ToString();
            // A missing, empty or blank first gallery entry keeps the current image and logs a
            // warning instead.
            if (dto.gallery != null && dto.gallery.Length > 0 && !string.IsNullOrEmpty(dto.gallery[0]))
            {
                introduceImage.texture = await AssetCacheService.Instance.LoadTexture2DFromServer(dto.gallery[0]);
            }
            else
            {
                Debugger.LogWarning("未配置套餐詳情gallery");
            }

            // The comment count goes to the tour select widget rather than to a text field here.
            DuideTourSelect.SetCommentNum(dto.comment_count);
            // The supplier row is hidden when there is no supplier name.
            supplierText.transform.parent.gameObject.SetActive(!string.IsNullOrEmpty(dto.supplier_name));
            supplierText.text = dto.supplier_name;
        }
    }
}
