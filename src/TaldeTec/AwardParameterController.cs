/*
 * Fills an award parameter view model from its DTO by copying Title and Content;
 * AwardDetailController calls it for each parameter when it redraws the list.
 */
namespace TaldeTec
{
    using uFrame.Kernel;
    using uFrame.Attributes;
    using uFrame.IOC;
    using uFrame.Kernel;
    using UniRx;
    using UnityEngine;

    public class AwardParameterController : AwardParameterControllerBase
    {

        public void SetData(AwardParameterViewModel viewModel, AwardParameterDto awardParameterDto) {
            viewModel.Title = awardParameterDto.Title;
            viewModel.Content = awardParameterDto.Content;
        }

    }
}
