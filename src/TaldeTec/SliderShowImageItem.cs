/*
 * Shows one slideshow image loaded from the server and, when tapped, opens the package detail or
 * ticket screen for the item's linked id, according to its jump type.
 */
using FensaBex.Common;
using FensaBex.TaldeTec.View;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace TaldeTec
{
    /// <summary>
    /// 幻灯片项
    /// </summary>
    public class SliderShowImageItem : MonoBehaviour, IPointerClickHandler
    {
        /// <summary>
        /// 跳转类型
        /// </summary>
        public enum SlideJumpType
        {
            /// <summary>
            /// Values are cast from the integer type of the slideshow data, so the member order
            /// fixes the mapping: 0 for package, 1 for ticket.
            /// </summary>
            SetMeal, //玩法套餐
            Ticket, //门票
            Member, //会员
            Other //其他
        }

        private SlideShowDto slideShowDto;

        [SerializeField] private Image itemImage; //项图片

        //初始化幻灯片项
        public async void InitItem(SlideShowDto dto)
        {
            itemImage.ChangeImageSprite(await AssetCacheService.Instance.LoadTexture2DFromServer(dto.image));


            // The data is stored only after the image finishes loading, so taps before then do
            // nothing.
            slideShowDto = dto;
        }

        //幻灯片项的点击响应函数
        public void OnPointerClick(PointerEventData eventData)
        {
            if (slideShowDto != null)
            {
                // Member, Other and any other values have no case, so tapping those items does
                // nothing.
                switch ((SlideJumpType) slideShowDto.type)
                {
                    case SlideJumpType.SetMeal:
                        GuiManager.Instance.Open<SelfGuideDetailGui>(slideShowDto.type_id);
                        break;
                    case SlideJumpType.Ticket:
                        GuiManager.Instance.Open<TicketInfoGui>(slideShowDto.type_id);
                        break;
                }
            }
        }
    }
}
