/*
 * Displays one figure tile in an explore's figure list. SetViewModel stores the figure and explore
 * ids, greys the background and icon with the _gray material when the figure is not yet got, and
 * loads the icon from the server. A click plays the click sound and opens FigureDetailGui for that
 * figure, passing an extra false when it is not got.
 */
using FensaBex.Common;
using uFrame.Kernel;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.Serialization;
using UnityEngine.UI;

namespace TaldeTec { 
 
    public class ExploreFigureItem : uFrameComponent, IPointerClickHandler
    {
        [SerializeField]
        private Image _bg;
        [SerializeField]
        private Image _icon;

        [SerializeField]
        private Material _gray;

        private bool _isGot;

        private int _exploreId;

        private int _figureId;

        public void OnPointerClick(PointerEventData eventData)
        {
            AudioManager.Instance.PlayAudio("click");
            if (_isGot)
            {
                GuiManager.Instance.Open<FigureDetailGui>(_figureId, _exploreId);
                return;
            }
            GuiManager.Instance.Open<FigureDetailGui>(_figureId, _exploreId, false);
        }

        public async void SetViewModel(ExploreFigureItemViewModel vm)
        {
            _isGot = vm.IsGot;
            _bg.material = vm.IsGot ? null : _gray;
            _icon.material = vm.IsGot ? null : _gray;
            _exploreId = vm.ExploreId;
            _figureId = vm.FigureId;
            // The sprite is swapped only after the async load, so the tint and ids are already set
            // when it appears.
            UnityUtils.ChangeImageSprite(_icon, await AssetCacheService.Instance.LoadTexture2DFromServer(vm.IconName));
        }
    }
}
