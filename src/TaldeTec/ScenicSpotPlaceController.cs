/*
 * Controller for scenic spot place view models; initialization does only the base setup.
 */
namespace TaldeTec
{
    public class ScenicSpotPlaceController : ScenicSpotPlaceControllerBase
    {
        public override void InitializeScenicSpotPlace(ScenicSpotPlaceViewModel viewModel)
        {
            base.InitializeScenicSpotPlace(viewModel);
        }
    }
}
