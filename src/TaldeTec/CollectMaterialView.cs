/*
 * Shows one material. When the icon name changes it loads the texture from the server, it colors
 * the count text by whether the material is owned, and a click opens the figure detail screen for
 * the material's id and explore id.
 */
using FensaBex.Common;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace TaldeTec
{
    using System;

    public class CollectMaterialView : CollectMaterialViewBase, IPointerClickHandler
    {
        [SerializeField]
        private Image _icon;

        [SerializeField]
        private Image _frame;

        [SerializeField]
        private Material _gray;

        [SerializeField]
        private Color _gotColor;

        [SerializeField]
        private Color _unGotColor;

        public override async void IconNameChanged(string arg1)
        {
            base.IconNameChanged(arg1);
            // A null or empty name skips the load and leaves the current sprite in place.
            if (!string.IsNullOrEmpty(arg1))
            {
                // Because the method is async void, the load finishes after the binding call
                // returns, and any exception is not seen by the caller.
                var texture2d =await AssetCacheService.Instance.LoadTexture2DFromServer(arg1);
                _icon.ChangeImageSprite( texture2d);
            }
        }

        public override void IsGotChanged(bool arg1)
        {
            base.IsGotChanged(arg1);
            _NumInput.color = arg1 ? _gotColor : _unGotColor;
        }


        public void OnPointerClick(PointerEventData eventData)
        {
            AudioManager.Instance.PlayAudio("click");
            // Owned and unowned materials open the same screen; the unowned case passes an extra
            // false argument.
            if (CollectMaterial.IsGot)
            {
                GuiManager.Instance.Open<FigureDetailGui>(CollectMaterial.Id, CollectMaterial.ExploreId);
            }
            else
            {
                GuiManager.Instance.Open<FigureDetailGui>(CollectMaterial.Id, CollectMaterial.ExploreId,false);
            }
        }
    }
}
