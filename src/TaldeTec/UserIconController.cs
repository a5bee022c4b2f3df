/*
 * User-icon controller whose overrides only call the base versions, so initialization, setup and
 * SetUserIcon keep their base behavior.
 */
using UnityEngine;

namespace TaldeTec
{
    public class UserIconController : UserIconControllerBase
    {
        public override void InitializeUserIcon(UserIconViewModel viewModel)
        {
            base.InitializeUserIcon(viewModel);
        }

        public override void Setup()
        {
            base.Setup();
        }
        
        public override void SetUserIcon(UserIconViewModel viewModel)
        {
            base.SetUserIcon(viewModel);
        }
    }
}
