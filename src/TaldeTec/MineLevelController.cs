/*
 * Extends MineLevelControllerBase with an injected AssetCacheService and remembers the view model
 * last passed to InitializeMineLevel.
 */
using UniRx;
using UnityEngine;

namespace TaldeTec
{
    public class MineLevelController : MineLevelControllerBase
    {
        [uFrame.IOC.Inject]
        public AssetCacheService ImageCacheService;

        private MineLevelViewModel _mineLevelViewModel;

        public override void Setup()
        {
            base.Setup();
        }

        public override void InitializeMineLevel(MineLevelViewModel viewModel)
        {
            base.InitializeMineLevel(viewModel);
            // Set after base registration, so a later initialization overwrites it with the newer
            // view model.
            _mineLevelViewModel = viewModel;
        }

        public void GetLevel(MineLevelViewModel model)
        {
        }

        void Refresh(RefreshMineLevelEvent evt)
        {
        }
    }
}
