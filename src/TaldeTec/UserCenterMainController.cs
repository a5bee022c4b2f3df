/*
 * Handles the user center screen's count commands by overriding the generated base controller:
 * RouteService and UserService arrive by injection, and each count is written back to the view
 * model as a string.
 */
namespace TaldeTec
{
    using UnityEngine;
    using uFrame.MVVM;
    using uFrame.Kernel;
    using uFrame.Attributes;
    using uFrame.IOC;

    public class UserCenterMainController : UserCenterMainControllerBase
    {
		[Inject]
		public RouteService RouteService;

		[Inject]
		public UserService UserService;

		public override void InitializeUserCenterMain(UserCenterMainViewModel viewModel)
		{
			base.InitializeUserCenterMain(viewModel);
		}

		public override void GetRouteCount(UserCenterMainViewModel viewModel)
		{
			base.GetRouteCount(viewModel);

			int count =0;
			UserService.IsLogin();
			viewModel.RouteCount = count.ToString();
		}

		public override void GetPlaceCount(UserCenterMainViewModel viewModel)
		{
			base.GetPlaceCount(viewModel);
		}

        public override void GetUserSignetCount(UserCenterMainViewModel viewModel)
        {
            base.GetUserSignetCount(viewModel);

			// Place count is copied from the signet count, so both fields show "0" after this
			// command.
			viewModel.UserSignetCount = "0";
			viewModel.PlaceCount=viewModel.UserSignetCount;
        }
    }
}
