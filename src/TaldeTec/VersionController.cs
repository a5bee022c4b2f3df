/*
 * Version controller that receives a VersionService by injection and keeps the base initialization
 * and GetVersion behavior.
 */
using UnityEngine;

namespace TaldeTec
{
    public class VersionController : VersionControllerBase
    {
        [uFrame.IOC.Inject]
        public VersionService VersionService;

        public override void InitializeVersion(VersionViewModel viewModel)
        {
            base.InitializeVersion(viewModel);
        }

        public override void GetVersion(VersionViewModel viewModel)
        {
            base.GetVersion(viewModel);
        }
    }
}
