using uFrame.Kernel;
using uFrame.MVVM;
using uFrame.MVVM.Services;
using UnityEngine;

namespace TaldeTec
{
    public class MapControlLoader : MapControlLoaderBase
    {
        public override void Load()
        {
            // Base registrations run first, so the controllers exist before the services are
            // added.
            base.Load();

            Container.RegisterService(new MapInfoService());
            Container.RegisterService(new PlaceService());
            Container.RegisterService(new PublicPlaceService());

            // 评论面板（详情页内的评论列表）
            Container.RegisterViewModelManager<PublicCommentViewModel>(new uFrame.MVVM.ViewModels.ViewModelManager<PublicCommentViewModel>());
            Container.RegisterController(Container.CreateInstance<PublicCommentController>());
        }

    }
}
