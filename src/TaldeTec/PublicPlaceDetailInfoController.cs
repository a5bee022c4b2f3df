/*
 * Fills the public-place detail panel from the cached public-place list. The view model is stored
 * during initialization, and IdChange reads its PublicPlaceId, so initialization must come before
 * IdChange.
 */
using System.Threading.Tasks;
using FensaBex.Common;
using UnityEngine;
using uFrame.IOC;

namespace TaldeTec
{
    public class PublicPlaceDetailInfoController : PublicPlaceDetailInfoControllerBase
    {
        [Inject] public PublicPlaceService PublicPlaceService;

        private PublicPlaceDetailInfoViewModel _viewModel;

        public override void InitializePublicPlaceDetailInfo(PublicPlaceDetailInfoViewModel viewModel)
        {
            base.InitializePublicPlaceDetailInfo(viewModel);
            _viewModel = viewModel;
        }

        public async Task IdChange()
        {
            var dto = await PublicPlaceService.GetPublicPlacesById(_viewModel.PublicPlaceId);
            // An unknown id leaves the previous texts on screen.
            if (dto == null)
                return;
            _viewModel.Title = dto.name;
            _viewModel.TimeStr = dto.open_time;
            _viewModel.TipStr = dto.tips;
            _viewModel.Intro = dto.intro;
        }

        public override void BackBtn(PublicPlaceDetailInfoViewModel viewModel)
        {
            base.BackBtn(viewModel);
            // Besides the base behaviour, the back button closes the GUI registered as
            // PublicPlaceInfoGui.
            GuiManager.Instance.Close("PublicPlaceInfoGui");
        }
    }
}
