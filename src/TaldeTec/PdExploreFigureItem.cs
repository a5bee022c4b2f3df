/*
 * Shows one figure icon, grayed out while it is not yet obtained. It is filled either from a
 * FigureResultDto through SetData or from a view model through SetViewModel. Unless the user is a
 * visitor, clicking opens the figure detail screen with the id, exploration id and obtained flag
 * of the source that is set.
 */
using FensaBex.Common;
using uFrame.Kernel;
using UnityEngine;
using UnityEngine.UI;

namespace TaldeTec
{
    public class PdExploreFigureItem : uFrameComponent
    {
        [SerializeField] private Material _grayMat;
        [SerializeField] private Image _icon;
        [SerializeField] private Image _bg;

        private FigureResultDto _data;
        private ExploreFigureItemViewModel _viewModel;

        private void OnDisable()
        {
            // Clears the loaded sprite so that a reused item does not show a stale icon.
            _icon.overrideSprite = null;
        }

        private void Awake()
        {
            EventTriggerListener.Get(gameObject).OnClick += o =>
            {
                if (VisitorService.Instance.IsVisitor(true))
                {
                    return;
                }
                // _data takes precedence, and SetViewModel does not clear it, so once SetData has
                // set it, clicks use the dto.
                if (_data != null)
                {
                    GuiManager.Instance.Open<FigureDetailGui>(_data.id, _data.explore_id, _data.is_obtain);
                    return;
                }
                GuiManager.Instance.Open<FigureDetailGui>(_viewModel.FigureId, _viewModel.ExploreId, _viewModel.IsGot);
            };
        }

        public override async void SetData(object[] parameter)
        {
            base.SetData(parameter);
            _data = (FigureResultDto)parameter[0];
            // A null material restores the default UI material. The gray material marks figures
            // that are not obtained.
            _bg.material = _data.is_obtain ? null : _grayMat;
            _icon.material = _data.is_obtain ? null : _grayMat;
            if (!string.IsNullOrEmpty(_data.figure_picture))
            {
                var texture = await AssetCacheService.Instance.LoadTexture2DFromServer(_data.figure_picture);
                UnityUtils.ChangeImageSprite(_icon, texture);
                // Only this path resizes the image to the texture's native size.
                _icon.SetNativeSize();
            }
        }

        public async void SetViewModel(ExploreFigureItemViewModel vm)
        {
            _viewModel = vm;
            _bg.material = _viewModel.IsGot ? null : _grayMat;
            _icon.material = _viewModel.IsGot ? null : _grayMat;
            if (!string.IsNullOrEmpty(_viewModel.IconName))
            {
                var texture = await AssetCacheService.Instance.LoadTexture2DFromServer(_viewModel.IconName);
                UnityUtils.ChangeImageSprite(_icon, texture);
            }
        }
    }
}
