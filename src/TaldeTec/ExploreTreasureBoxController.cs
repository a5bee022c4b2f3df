/*
 * Treasure-box controller whose open action asks the injected award service to use a box, and logs
 * a message when the returned award id is 0.
 */
using UnityEngine;

namespace TaldeTec
{
    public class ExploreTreasureBoxController : ExploreTreasureBoxControllerBase
    {
        [uFrame.IOC.Inject]
        public AwardService AwardService { get; set; }

        [uFrame.IOC.Inject]
        public AssetCacheService ImageCacheService { get; set; }

        public override void InitializeExploreTreasureBox(ExploreTreasureBoxViewModel viewModel)
        {
            base.InitializeExploreTreasureBox(viewModel);
        }

        public override async void OpenBox(ExploreTreasureBoxViewModel viewModel)
        {
            base.OpenBox(viewModel);
            // The method is async void, so the caller resumes at this await, before the award id
            // is known.
            var awardId = await AwardService.UseTreasureBox(1);
            if (awardId == 0)
            {
                Debugger.Log("未添加奖励");
            }
        }
    }
}
