/*
 * Grade info controller that only runs the base initialization, which adds each view model to its
 * manager.
 */
namespace TaldeTec
{
    using uFrame.Kernel;
    using uFrame.Attributes;
    using uFrame.IOC;
    using uFrame.Kernel;
    using UniRx;
    using UnityEngine;

    public class UserGradeInfoController : UserGradeInfoControllerBase
    {
        public override void InitializeUserGradeInfo(UserGradeInfoViewModel viewModel)
        {
            base.InitializeUserGradeInfo(viewModel);
        }
    }
}
