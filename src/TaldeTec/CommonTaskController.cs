/*
 * Initializes a common task view model through the base controller only.
 */
using UnityEngine;

namespace TaldeTec
{
    public class CommonTaskController : CommonTaskControllerBase
    {
        public override void InitializeCommonTask(CommonTaskViewModel viewModel)
        {
            base.InitializeCommonTask(viewModel);
        }
    }
}
