/*
 * Each activity action runs the base behaviour and then records the chosen section in the view
 * model's index: 1 for invite, 2 for share, 3 for task and 4 for reward.
 */
using System.Threading.Tasks;
using UnityEngine;

namespace TaldeTec
{
    public class ActivityController : ActivityControllerBase
    {
        public override void InitializeActivity(ActivityViewModel viewModel)
        {
            base.InitializeActivity(viewModel);
        }

        public override void Invite(ActivityViewModel viewModel)
        {
            base.Invite(viewModel);
            // The index is set after the base call, so it overrides any value the base sets.
            viewModel.index = 1;
        }
        public override void Share(ActivityViewModel viewModel)
        {
            base.Share(viewModel);
            viewModel.index = 2;
        }
        public override void Task(ActivityViewModel viewModel)
        {
            base.Task(viewModel);
            viewModel.index = 3;
        }
        public override void Reward(ActivityViewModel viewModel)
        {
            base.Reward(viewModel);
            viewModel.index = 4;
        }
    }
}
