/*
 * Answers the get-administrator command by setting IsAdministrator to true when UserService
 * reports a logged-in user; otherwise the view model's value is left as it was.
 */
namespace TaldeTec
{
    using uFrame.Kernel;
    using uFrame.Attributes;
    using uFrame.IOC;
    using uFrame.Kernel;
    using UniRx;
    using UnityEngine;

    public class IsAdministratorController : IsAdministratorControllerBase
    {
        [Inject]
        public UserService UserService;

        public override void InitializeIsAdministrator(IsAdministratorViewModel viewModel)
        {
            base.InitializeIsAdministrator(viewModel);
        }

        public override void GetAdministrator(IsAdministratorViewModel viewModel)
        {
            base.GetAdministrator(viewModel);
            if (UserService.IsLogin()) {
                viewModel.IsAdministrator = true;
            }
        }
    }
}
