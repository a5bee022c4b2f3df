/*
 * One clickable package entry in the search results. SetData shows the name and loads the image
 * from the server, and a click publishes SearchHistoryEvent and opens the package's detail screen
 * by id.
 */
using DG.Tweening;
using FensaBex.Common;
using FensaBex.UFrameComponent;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using UniRx;
using uFrame.Kernel;
using FensaBex.TaldeTec.View;

namespace TaldeTec
{
    public class SearchPackageItem : uFrameComponent,IPointerClickHandler
    {
        public Image   image;
        public Text    nameText;

        private SearchResultItemDto dto;
       
        public async void SetData(SearchResultItemDto itemDto)
        {
            dto = itemDto;
            nameText.text = itemDto.name;
            var a = await  AssetCacheService.Instance.LoadTexture2DFromServer(itemDto.image);
            // If loading returns null, the image keeps its previous sprite.
            if (a!=null)
            {
                UnityUtils.ChangeImageSprite(image,a);
            }
        }

        public void OnPointerClick(PointerEventData eventData)
        {
            Publish(new SearchHistoryEvent());
            // Needs SetData to have run first, since dto is set only there.
            GuiManager.Instance.Open<SelfGuideDetailGui>(dto.id);
        }
    }
}
