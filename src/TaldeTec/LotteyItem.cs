/*
 * Fills one wheel slot from a prize DTO and returns its icon texture. An id of 0 or less gets a
 * fixed no-prize label, and a count above 1 appends "*num". A texture is loaded from the server
 * only for a positive id with an image path; otherwise null is returned and LotteryGui substitutes
 * its placeholder.
 */
using UnityEngine;
using UnityEngine.UI;
using FensaBex.Common;
using System.Threading.Tasks;

namespace TaldeTec
{
    public class LotteyItem : MonoBehaviour
    {
        public Text ItemName;

        public Image ItemImage;

        public async Task<Texture2D> SetData(LotteryItemDto dto)
        {
            ItemName.text = dto.id <= 0 ? "谢谢惠顾" : dto.name;

            if (dto.num > 1)
            {
                ItemName.text += string.Format("*{0}", dto.num);
            }
            if (dto.id > 0 && !string.IsNullOrEmpty(dto.image))
            {
                Texture2D tex = await AssetCacheService.Instance.LoadTexture2DFromServer(dto.image);
                UnityUtils.ChangeImageSprite(ItemImage, tex);

                return tex;
            }
            return null;
        }
    }
}
